/*
 * Draws a menu with immediate-mode GUI buttons at fixed pixel positions for the store, sharing, a
 * promo code and Facebook sharing. On Start, it runs the menu-page actions only when a gameConfigs
 * instance exists.
 */
using UnityEngine;

public class Menu1 : MonoBehaviour {

	public GUIStyle username_style;
	
	void Start () 
	{
		if (gameConfigs.obj)
		   gameConfigs.obj.runActions(gameConfigs.MENU_page);


		print ("this");
	}
	void Update () 
	{

	}
	/// <summary>
	/// OnGUI can run several times per frame. GUI.Button returns true only in the event where the
	/// click happens.
	/// </summary>
	void OnGUI () 
	{
		if (GUI.Button(new Rect(400, 470, 200,100), "Go Store"))
						{
						Application.LoadLevel("store");

		}

		if (GUI.Button(new Rect(200, 600, 200,100), "Whatsapp"))
						{
			
			gameConfigs.obj.shareWhatsapp ("I am Playing 2048 Multiplayer, Try Here http://share.example/2048/wa/");
			
		}

		if (GUI.Button(new Rect(10,600, 150,100), "Twitter"))
						{
			
			gameConfigs.obj.shareTwitter ("I am Playing 2048 Multiplayer, Try Here http://share.example/2048/tw/");
			
		}

		if (GUI.Button(new Rect(10,700, 150,100), "FB Messenger"))
						{
			
			gameConfigs.obj.shareFBMessenger ("I am Playing 2048 Multiplayer, Try Here http://share.example/2048/fm/");
			
		}


		if (GUI.Button(new Rect(100, 470, 200,100), "PromoCode"))
				{
			
					// Calls a static Java method through the Android bridge, so this only works in
					// an Android build.
					AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
					jc.CallStatic("showPromoCode", "Enter Promo code to Unlock All Levels..","2015");
					
					Debug.Log("Dev showPromo clicked.");
					
				}

				 
		if (GUI.Button(new Rect(100, 200, 200,100), "FB Share"))
						{
			
			GameConfigs2015.shareNew ();
			
		}
	}
}
