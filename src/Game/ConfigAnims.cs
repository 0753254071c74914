using UnityEngine;

public class ConfigAnims : MonoBehaviour
{
	
	public GameObject playlogo,igelogo;
	
	// Use this for initialization
	void Start () 
	{
		Showplaylogo();
	}
	
	
	void Showplaylogo()
	{
		playlogo.SetActive(true);
		igelogo.SetActive(false);
		Invoke("ShowIGElogo",2.0f);
	}
	
	void ShowIGElogo()
	{
		playlogo.SetActive(false);
		igelogo.SetActive(true);
		Invoke("loadscenee",2.0f);
	}
	void loadscenee()
	{
		Application.LoadLevel("Menu");
	}
}
