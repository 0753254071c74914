/*
 * Fills the player's profile page: rank title, games played, wins, losses, country and flag, and
 * the signed-in player's name. Start stores the instance in obj, draws the profile, and leaves any
 * GPGMultiplayer room that is still open. SetTitlesForRank replaces the numeric rank with a title
 * and a count of the wins still needed for the next rank.
 */
using UnityEngine;

public class RMultiPageController : MonoBehaviour {
	public TextMesh status;
	public static RMultiPageController obj;
	public TextMesh name;
	public TextMesh country;
	public TextMesh wins;
	public TextMesh looses;
	public TextMesh totalplayed;
	public TextMesh rank;
	public TextMesh rankTitle;
	public TextMesh message;
	public Renderer Flag;
	// Use this for initialization
	void Start () {
		obj=this;
		ShowProfile();

		if(GPGMultiplayer.getRoom()!=null)
		    GPGMultiplayer.leaveRoom();

	}
	public void ShowProfile(){
		// Each GameController Get call is made just before the static field it goes with is read
		// here.
		GameController.GetSavedRank();
		rank.text=GameController.HighestRankPlayed.ToString();
		GameController.GetTotalPlays();
		totalplayed.text=GameController.totalplays.ToString();
		GameController.GetWins();
		// Losses are games played minus wins; for example, 12 played with 7 wins shows 5.
		looses.text=(GameController.totalplays-GameController.wins).ToString();

		GameController.GetRank();
		// This text is set again here, and SetTitlesForRank clears it for ranks 1 to 5, so for
		// those ranks only the title is shown.
		rank.text=GameController.GetSavedRank().ToString();
		wins.text=GameController.wins.ToString();
		country.text=CountryDetection.Instance.countryName;
		SetTitlesForRank(GameController.GetSavedRank());
		Flag.material.mainTexture=CountryDetection.Instance.LoadFlag(CountryDetection.Instance.countryCode);
		// With no signed-in player the name field is cleared rather than left with old text.
		if(PlayGameServices.isSignedIn()){
			name.text=PlayGameServices.getLocalPlayerInfo().name;
		}
		else{
			name.text=string.Empty;
		}
	}
	public void SetTitlesForRank(int no){
		if(no==5){
			rank.text=string.Empty;
			rankTitle.text="Lil Einstein";
			GameController.GetWins();
			// Wins needed equal the next threshold minus current wins; the thresholds are 10, 50,
			// 75 and 100 for ranks 5 to 2. For example, 4 wins at rank 5 gives "win 6 more".
			int requiredWins=10-GameController.wins;
			message.text="(win "+requiredWins+ " more to become Mr Brain)";
		}
		if(no==4){
			rank.text=string.Empty;
			rankTitle.text="Mr Brain";
			GameController.GetWins();
			int requiredWins=50-GameController.wins;
			message.text="(win "+requiredWins+ " more to become Chef of Logic)";
		}
		if(no==3){
			rank.text=string.Empty;
			rankTitle.text="Chef of Logic";
			GameController.GetWins();
			int requiredWins=75-GameController.wins;
			message.text="(win "+requiredWins+ " more to become Quick Flick King)";
		}
		if(no==2){
			rank.text=string.Empty;
			rankTitle.text="Quick Flick King";
			GameController.GetWins();
			int requiredWins=100-GameController.wins;
			message.text="(win "+requiredWins+ " more to become Mighty Grandmaster)";
		}
		if(no==1){
			rank.text=string.Empty;
			rankTitle.text="Mighty Grandmaster";
			message.text="(Congratulations.. you achieved Highest Rank)";
		}
	}

	public void ShowStatus(string st){
		status.text=st;
	}

	// Update is called once per frame
	void Update () {
	}
}
