using UnityEngine;

public class GPGMultiplayerUI : MonoBehaviour {

	public static GPGMultiplayerUI obj;

	void Awake () {
		obj = this;
		// Built only in Logos; kept across loads so obj still answers in MultiMenu and
		// MultiPlayer.
		DontDestroyOnLoad(gameObject);
	}

	public void StartQuickMatch() {
		GPGMultiplayer.createRoomWithAutoMatch(1, 1);
	}

	// The friend picker and the invitation inbox are Play Games screens; the match plays in MultiPlayer.
	public void ShowPlayerSelector() {
		GPGMultiplayer.showPlayerSelector(1, 1);
		Application.LoadLevel("MultiPlayer");
	}

	public void ShowInvitationInBox() {
		GPGMultiplayer.showInvitationInbox();
		Application.LoadLevel("MultiPlayer");
	}

	public void SendInMessage(string text) {
		GPGMultiplayer.sendMessageToAll(System.Text.Encoding.UTF8.GetBytes(text));
	}
}
