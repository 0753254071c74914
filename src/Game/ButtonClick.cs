/*
 * Gives each clickable button object its action by checking the GameObject's name when it is
 * pressed. Actions include sharing, buying the no-ads product, opening store pages, showing the
 * leaderboard, loading scenes, the help pages, sound and multiplayer matchmaking. The static
 * GameController.gameMode is set by the single-player and multiplayer buttons and read by
 * "tryagain" to choose which menu to go back to. Leaderboards and multiplayer need Play Games
 * sign-in, so an unsigned click only starts sign-in and the player has to click again.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour {

	
	/// <summary>
	/// Reset to false in Start and set to true once a no-ads purchase has been requested from this
	/// button.
	/// </summary>
	private bool onTimeclick ; 
	
	// Use this for initialization
	void Start () {
	
		onTimeclick = false;
	}
	
	
	/// <summary>
	/// Unity calls this when the mouse is pressed over this object's collider. The name must match
	/// a case exactly, or the click does nothing.
	/// </summary>
	void OnMouseDown()
	{
	if(name== "facebook")
	               {
						GameConfigs2015.shareNew ();
			
	               }
	  if(name== "twitter")
	               {
			
						gameConfigs.obj.shareTwitter("I am Playing 2048 Multiplayer Game.....http://share.example/2048/tw/");
			
	       }
	  if(name== "whatsapp")
	               {
			
						gameConfigs.obj.shareWhatsapp("I am Playing 2048 Multiplayer.......http://share.example/2048/wa/");
			
	       }
	  
	  if(name== "fbmessenger")
	  {
		  
		  		gameConfigs.obj.shareFBMessenger("I am Playing 2048 Multiplayer.......http://share.example/2048/fm/");
	  }
	  
	  
	  if(name== "moregames")
	               {
			
				gameConfigs.moreGames();
			
	               }
	       
	  if(name== "noads")
	               {
					
					// Only starts the Google Play billing flow. The purchase result does not come
					// back here, and the second string is the developer payload.
					GoogleIAB.purchaseProduct("com.daldalor.multiplayer2048.noads","payload that gets stored and returned");
					onTimeclick = true;
				
				
	               }
	  
	  
	  
	  if(name== "icon_1")
	               {
						Application.OpenURL ("market://details?id=YOUR_PROMOTED_APP_1_ID");
					
			
	               }
	  
	  if(name== "icon_2")
	               {
					Application.OpenURL ("market://details?id=YOUR_PROMOTED_APP_2_ID");
					
			
	               }
	  
	  if(name== "icon_3")
	               {
					Application.OpenURL ("market://details?id=YOUR_PROMOTED_APP_3_ID");
					
			
	               }

	  if (name == "leaderboards") {
			
			// When not signed in, the click only starts authentication, and a second click then
			// opens the leaderboard.
			if(!PlayGameServices.isSignedIn())
			{
				PlayGameServices.authenticate();
			}
			else
			{
				PlayGameServices.showLeaderboard(GSConfig.LB_1);
			}
			
		}
	  
	  if(name== "SPButton")
	               {
			
			
			// Mode 1 makes "tryagain" go back to Menu, and mode 2 makes it go back to MultiMenu.
			GameController.gameMode = 1;
			Application.LoadLevel("SinglePlayer");
			
	               }
	  
	  if(name== "MPButton")
	               {
			
						// Unsigned players stay on this screen while sign-in runs, and gameMode
						// keeps its old value.
						if(PlayGameServices.isSignedIn())
						{
										GameController.gameMode = 2;
							Application.LoadLevel("MultiMenu");
							

						}
						else
						{
							PlayGameServices.authenticate();
						}

			
	               }
	  
	  if(name== "Home")
	               {
			
				
				Application.LoadLevel("Menu");
			
	               }
	  
	  if(name== "keepplaying")
	               {
			
				
				Application.LoadLevel("MultiMenu");
			
	               }
	  
	  if(name== "tryagain")
	               {
			
						if(GameController.gameMode == 1)
						{
							Application.LoadLevel("Menu");
						}
						else
						{
							Application.LoadLevel("MultiMenu");
						}
				
			
	               }
	  
	  if(name== "HelpBtn")
	               {
			
				
				HelpController.obj.ShowHelp();
			
	               }
	  
	  if(name== "SkipHelp")
	               {
			
				
				HelpController.obj.HideHelp();
			
	               }
	  
	  if(name== "MoveNext")
	               {
			
				
				HelpController.obj.MoveNext();
			
	               }
	  
	  // The button's name shows the current state, so pressing "sound_on" turns sound off. Volume
	  // 0 mutes all audio through the global listener.
	  if(name== "sound_on")
	               {
			
				
				MenuController.obj.SoundOff();
			
				AudioListener.volume = 0f;
	               }
	  
	  if(name== "sound_off")
	               {
			
				
				MenuController.obj.SoundOn();
			
				AudioListener.volume = 1f;
	               }
	  
	  if(name== "quickmatch")
	               {
			
			// The match request is sent before the MultiPlayer scene loads.
			GPGMultiplayerUI.obj.StartQuickMatch();
			Application.LoadLevel ("MultiPlayer");
			
	               }
	  
	  if(name== "playwithfriend")
	               {
			
			GPGMultiplayerUI.obj.ShowPlayerSelector();
			
	               }
	  
	  if(name== "invitations")
	               {
			
			GPGMultiplayerUI.obj.ShowInvitationInBox();
			
	               }
	  
	  if(name== "ConnectClose")
	               {
			
						Application.LoadLevel("MultiMenu");
			
	               }
	  }
	}
