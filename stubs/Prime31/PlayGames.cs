// Stand-in for Prime31's Play Game Services plugin: sign-in, leaderboards and achievements are kept
// on this machine, and the real-time room's opponent is played from the host (opponentJoins, opponentSends, opponentLeaves).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class PlayGameServices {
	static string player;
	static Dictionary<string, long> bestScores = new Dictionary<string, long>();
	static HashSet<string> achievements = new HashSet<string>();

	public static void init(string clientId, params bool[] options) => Debug.Log("Play Games: init " + clientId);

	public static bool isSignedIn() => player != null;

	public static void authenticate() {
		// Signs in at once as the machine's user, with no sign-in screen, and fires the success
		// event inside this call.
		player = Environment.UserName;
		Debug.Log("Play Games: signed in as " + player);
		GPGManager.authenticationSucceededEvent?.Invoke(player);
	}

	public static GPGPlayerInfo getLocalPlayerInfo() => new GPGPlayerInfo { name = player };

	/// <summary>
	/// Only logs the best score kept here; no leaderboard screen opens.
	/// </summary>
	public static void showLeaderboard(string leaderboardId) {
		bestScores.TryGetValue(leaderboardId, out var best);
		Debug.Log("Play Games: leaderboard " + leaderboardId + ", best " + best);
	}

	public static void submitScore(string leaderboardId, long score) {
		if (!bestScores.TryGetValue(leaderboardId, out var best) || score > best) bestScores[leaderboardId] = score;
		Debug.Log("Play Games: score " + score + " to " + leaderboardId);
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification) {
		if (achievements.Add(achievementId)) Debug.Log("Play Games: achievement " + achievementId + " unlocked");
	}
}

public class GPGPlayerInfo {
	public string name;
}

public static class GPGManager {
	public static Action<string> authenticationSucceededEvent;
}

public class GPGRoom { }

public enum GPGRoomUpdateStatus { Ok }

public static class GPGMultiplayerManager {
	public static Action<GPGRoom, GPGRoomUpdateStatus> onRoomConnectedEvent;
	public static Action<string, byte[]> onRealTimeMessageReceivedEvent;
	public static Action onDisconnectedFromRoomEvent;
	public static Action<string> onPeerDisconnectedEvent;
}

public static class GPGMultiplayer {
	static GPGRoom room;

	public static GPGRoom getRoom() => room;

	public static void leaveRoom() {
		room = null;
		Debug.Log("Play Games: left the room");
		GPGMultiplayerManager.onDisconnectedFromRoomEvent?.Invoke();
	}

	public static void createRoomWithAutoMatch(int minOpponents, int maxOpponents) => AskForRoom("quick match");

	public static void showPlayerSelector(int minOpponents, int maxOpponents) => AskForRoom("a friend");

	public static void showInvitationInbox() => AskForRoom("an invitation");

	static void AskForRoom(string how) {
		// The room exists at once but stays unconnected until the host calls opponentJoins; no
		// matchmaking or player screen is shown.
		room = new GPGRoom();
		Debug.Log("Play Games: room asked for (" + how + "), waiting for the opponent");
	}

	public static void sendMessageToAll(byte[] message) {
		if (room != null) Debug.Log("sent: " + Encoding.UTF8.GetString(message));
	}

	public static void opponentJoins() {
		if (HasRoom()) GPGMultiplayerManager.onRoomConnectedEvent?.Invoke(room, GPGRoomUpdateStatus.Ok);
	}

	public static void opponentSends(string text) {
		if (HasRoom()) GPGMultiplayerManager.onRealTimeMessageReceivedEvent?.Invoke("opponent", Encoding.UTF8.GetBytes(text));
	}

	public static void opponentLeaves() {
		if (HasRoom()) GPGMultiplayerManager.onPeerDisconnectedEvent?.Invoke("opponent");
	}

	static bool HasRoom() {
		if (room == null) Debug.Log("no room: ask for a match first");
		return room != null;
	}
}
