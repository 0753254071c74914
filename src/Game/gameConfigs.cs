using UnityEngine;

public class gameConfigs : MonoBehaviour {

	public static gameConfigs obj;

	public const string MENU_page = "MENU";
	public const string INGAME_page = "INGAME";
	public const string LEVELCOMPLETE_page = "LEVELCOMPLETE";
	public const string LEVELFAIL_page = "LEVELFAIL";

	public static bool ForMobile = true;

	public static string NoAdsDone = "NoAdsDone";

	void Awake () {
		obj = this;
		DontDestroyOnLoad(gameObject);
	}

	// The ad network is not part of this build: a shown ad is a printed line.
	public void runActions(string page) {
		// A missing key reads as empty, so ads print until NoAdsDone is exactly "true".
		if (PlayerPrefs.GetString(NoAdsDone) != "true")
			Debug.Log("ad: " + page + " page");
	}

	public void shareTwitter(string text) {
		// Escaping keeps spaces and links inside the one text parameter: a space becomes %20.
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString(text));
	}

	public void shareWhatsapp(string text) {
		Application.OpenURL("whatsapp://send?text=" + System.Uri.EscapeDataString(text));
	}

	public void shareFBMessenger(string text) {
		Application.OpenURL("fb-messenger://share?text=" + System.Uri.EscapeDataString(text));
	}

	public static void moreGames() {
		Application.OpenURL("market://search?q=pub:YOUR_PUBLISHER_NAME");
	}
}
