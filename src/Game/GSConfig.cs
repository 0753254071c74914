/*
 * Initializes the PlayGameServices plugin on mobile builds and unlocks achievements based on the
 * rank GameController has stored. Start subscribes to the authentication-succeeded event, whose
 * handler sets isSignG. OnDisable unsubscribes under the same mobile check. checkAchievments is
 * static, so callers need no instance.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour {

	public static string LB_1 = "YOUR_LEADERBOARD_ID";
	public static string ACH_1 = "YOUR_ACHIEVEMENT_1_ID";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_2_ID";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_3_ID";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_4_ID";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_5_ID";

	/// <summary>
	/// Stays true after the first successful sign-in; nothing here clears it.
	/// </summary>
	public static bool isSignG;


	// Use this for initialization
	void Start () 
	{
		if(gameConfigs.ForMobile)
		{
			PlayGameServices.init("YOUR_PLAY_GAMES_APP_ID", true, true, true);
			Debug.Log("kk PlayGame Services init...");
			GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnDisable()
	{
		if(gameConfigs.ForMobile)
			GPGManager.authenticationSucceededEvent-= authenticationSucceededEvent;

	}


	void authenticationSucceededEvent( string param )
	{
		Debug.Log("kk authenticationSucceededEvent: " + param);
		
		isSignG = true;

	}

	public static void checkAchievments()
	{
		if(gameConfigs.ForMobile)
		{
			// Each test is an exact match, not cumulative: saved rank 1 unlocks only ACH_4 and
			// ACH_5, and rank 5 unlocks nothing.
			if (GameController.GetSavedRank() == 4)
			{

				PlayGameServices.unlockAchievement(GSConfig.ACH_1,true);
			}

			if (GameController.GetSavedRank() == 3)
			{

				PlayGameServices.unlockAchievement(GSConfig.ACH_2,true);
			}

			if (GameController.GetSavedRank() == 2)
			{
				
				PlayGameServices.unlockAchievement(GSConfig.ACH_3,true);
			}

			if (GameController.GetSavedRank() == 1)
			{
				
				PlayGameServices.unlockAchievement(GSConfig.ACH_4,true);

				PlayGameServices.unlockAchievement(GSConfig.ACH_5,true);
			}

		}
	}
}
