/*
 * Plays a splash sequence: the first logo for 2 seconds, then the second logo for 2 seconds, then
 * the Menu scene loads.
 */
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
		// Invoke finds the method by its name, so renaming ShowIGElogo or loadscene silently
		// breaks the chain.
		Invoke("ShowIGElogo",2.0f);
	}
	
	void ShowIGElogo()
	{
		playlogo.SetActive(false);
		igelogo.SetActive(true);
		Invoke("loadscene",2.0f);
	}
	void loadscene()
	{
		Application.LoadLevel("Menu");
	}
}
