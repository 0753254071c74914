/*
 * Keeps match state in static fields and persists rank, wins and total plays to PlayerPrefs under
 * separate keys. The Get methods load the stored values into the statics. The ones for wins and
 * plays first store zero when their key is missing; GetSavedRank stores 5 instead and copies its
 * result into HighestRankPlayed.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public static bool pause;
	public static int wins;
	public static int totalplays;

	public static int opponentRanker;
	
	public static int gameMode = 1;
	public static int Rank = 5;
	
	
	public static int HighestRankPlayed = 5;
	
	
	public static bool FirstRun = true;
	public static bool firsthelp = true;
	
	public static string winstatus = string.Empty;

	void Start () 
	{

	}
	
	


	public static void SaveRank(int no)
	{
		PlayerPrefs.SetInt("2048MultiPlayer",no);		
	}
	
	/// <summary>
	/// There is no key check here, so a missing key gives PlayerPrefs' default of 0, not the 5 that
	/// GetSavedRank uses.
	/// </summary>
	public static void GetRank()
	{
		Rank = PlayerPrefs.GetInt("2048MultiPlayer");
	} 


	public static void SaveWins()
	{
		PlayerPrefs.SetInt("2048MultiPlayerw",wins);		
	}
	
	public static void GetWins()
	{
		if(!PlayerPrefs.HasKey("2048MultiPlayerw"))
		{
			wins = 0;
			SaveWins()	;
		}
		wins = PlayerPrefs.GetInt("2048MultiPlayerw");
	}


	public static void SaveTotalPlays()
	{
		PlayerPrefs.SetInt("2048MultiPlayerp",totalplays);		
	}
	
	public static void GetTotalPlays()
	{
		if(!PlayerPrefs.HasKey("2048MultiPlayerp"))
		{
			totalplays = 0;
			SaveTotalPlays()	;
		}
		totalplays = PlayerPrefs.GetInt("2048MultiPlayerp");
	}

	public static int GetSavedRank()
	{
		int rank = 5;
		
		if(!PlayerPrefs.HasKey("2048MultiPlayer"))
		{
			rank = 5;
			PlayerPrefs.SetInt("2048MultiPlayer",rank);
		}
		else
		{
			rank = PlayerPrefs.GetInt("2048MultiPlayer");
		}
		
		HighestRankPlayed = rank;
		
		
		return rank;
	}
}
