using UnityEngine;

public class Tile : MonoBehaviour
{

    public int value;

    public int power;    // Stores the power of two expoent, the tile value 2 to the power of what?

    public void setValue( int _value )    // A method to update tile value
    {
        value = _value;
        // Exponent of two, e.g. 8 gives 3; expects a positive power of two.
        power = (int)( Mathf.Log10( _value ) / Mathf.Log10( 2 ) );    // Compute the power
        // Loads a material named after the value, e.g. "Materials/2048".
        this.gameObject.renderer.material = (Material)Resources.Load( "Materials/" + _value, typeof( Material ) );  // Find the according material in Assets/Resources/Materials and update the material
    }






    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
      
    }
}
