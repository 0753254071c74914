/*
 * Opens the browser on a share page for one fixed, escaped address.
 */
using UnityEngine;

public class GameConfigs2015 {

	public static void shareNew() {
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString("http://share.example/2048/fb/"));
	}
}
