using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MultiPlayerTests : HostTest {
	readonly string signingIn;

	// Signed in by the first click on MPButton, at MultiMenu after the second.
	public MultiPlayerTests() {
		Run("wait 4");
		signingIn = Run("click MPButton");
		Run("click MPButton");
	}

	static string Status => Text("statusmessage");

	/// <summary>
	/// Keys: w holds wins, p games played, and the bare key the rank.
	/// </summary>
	static void SaveRecord(int wins, int played, int rank) {
		PlayerPrefs.SetInt("2048MultiPlayerw", wins);
		PlayerPrefs.SetInt("2048MultiPlayerp", played);
		PlayerPrefs.SetInt("2048MultiPlayer", rank);
	}

	[Fact]
	public void MPButtonSignsInFirstThenOpensMultiMenu() {
		Assert.Contains("Play Games: signed in as", signingIn);
		Assert.DoesNotContain("MultiMenu", signingIn);
		Assert.Equal("MultiMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ProfileShowsRankRecordCountryAndName() {
		SaveRecord(12, 20, 4);
		GPGMultiplayer.createRoomWithAutoMatch(1, 1);
		Run("click Home", "click MPButton");
		Assert.Equal("Mr Brain", Text("rankTitle"));
		// Rank 3 comes at 50 wins, so 12 wins leave 38; looses is played minus wins, 20 - 12 = 8.
		Assert.Equal("(win 38 more to become Chef of Logic)", Text("message"));
		Assert.Equal(("12", "8", "20"), (Text("wins"), Text("looses"), Text("totalplayed")));
		Assert.Equal(CountryDetection.Instance.countryName, Text("country"));
		Assert.Equal("Flags/" + CountryDetection.Instance.countryCode, GameObject.Find("Flag").renderer.material.mainTexture.name);
		Assert.Equal(Environment.UserName, Text("name"));
		// The room made before going Home is gone once MultiMenu shows again.
		Assert.Null(GPGMultiplayer.getRoom());
	}

	[Fact]
	public void EachWayToAMatchSearchesThenConnectsAndSendsBoardCountryAndRank() {
		foreach (var button in new[] { "quickmatch", "playwithfriend", "invitations" }) {
			Run("click " + button);
			Assert.Equal("MultiPlayer", Application.loadedLevelName);
			Assert.Equal("Searching for players\nplease wait..", Status);
			Assert.NotNull(GPGMultiplayer.getRoom());
			// Each search is closed before the next button; the invitations one stays open for
			// join.
			if (button != "invitations") Run("click ConnectClose");
		}
		var sent = Run("join");
		Assert.Equal("Connection successful..", Status);
		Assert.Contains("sent: " + Game.obj.CreateSenderCode(), sent);
		Assert.Contains("sent: $$" + CountryDetection.Instance.countryCode, sent);
		// No rank was saved, so the player sends rank 5.
		Assert.Contains("sent: RANK_5", sent);
	}

	[Fact]
	public void OpponentsMessagesShowFlagTargetAndBoard() {
		Run("click quickmatch", "join");
		GPGMultiplayer.opponentSends("$$DE");   // two messages within one frame
		GPGMultiplayer.opponentSends("RANK_1");
		Assert.Contains("sound: bg_music_clip", Run("wait 0.5"));
		Assert.Equal("Flags/DE", GameObject.Find("OpponentFlag").renderer.material.mainTexture.name);
		Assert.False(Visible("bluebg") || Visible("statusmessage"));
		// Own rank 5 against RANK_1 gives rank 2: the 1024 target and tile.
		Assert.Equal(Game.GameTarget.T_1024, Game.obj.gameTarget);
		Assert.True(Visible("tile_1024") && !Visible("tile_128"));
		// Sixteen values row by row, each followed by an underscore.
		Run("recv 2_0_4_0_0_0_0_0_0_0_0_0_0_0_0_8_");
		Assert.Contains("opponent:\n     2     0     4     0\n     0     0     0     0\n     0     0     0     0\n     0     0     0     8\n", Host.Screen());
		var moved = Run("swipe left", "swipe right");
		Assert.Contains("sent: " + Game.obj.CreateSenderCode(), moved);
	}

	[Fact]
	public void ReachingTheTargetWinsAndCounts() {
		Run("click quickmatch", "join", "recv $$DE");
		string played = "";
		for (int i = 0; i < 500 && !played.Contains("sent: WON"); i++) played += Run("swipe up", "swipe left", "swipe down", "swipe right");
		Assert.Contains("sent: WON", played);
		Assert.True(Visible("playwin") && Visible("opploose"));
		Assert.Contains("Play Games: score " + Text("score") + " to YOUR_LEADERBOARD_ID", played);
		Run("wait 2");
		Assert.True(Visible("win_title") && Visible("keepplaying"));
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("2048MultiPlayerw"), PlayerPrefs.GetInt("2048MultiPlayerp")));
		Run("click keepplaying");
		Assert.Equal("MultiMenu", Application.loadedLevelName);
	}

	[Fact]
	public void WinsMoveTheRankAtItsThresholdsAndUnlockItsAchievements() {
		// Thresholds: 10 wins gives rank 4, 50 rank 3, 75 rank 2, 100 rank 1; 9 wins stays at 5.
		foreach (var (winsBefore, rank, achievement) in new[] { (8, 5, ""), (9, 4, "1"), (49, 3, "2"), (74, 2, "3"), (99, 1, "5") }) {
			SaveRecord(winsBefore, winsBefore, 5);
			// The opponent's LOOSE counts as a win for this player.
			var won = Run("click quickmatch", "join", "recv LOOSE", "wait 2", "click keepplaying");
			Assert.Equal(rank, PlayerPrefs.GetInt("2048MultiPlayer"));
			Assert.Equal(winsBefore + 1, PlayerPrefs.GetInt("2048MultiPlayerw"));
			if (achievement != "") Assert.Contains("achievement YOUR_ACHIEVEMENT_" + achievement + "_ID unlocked", won);
		}
	}

	[Fact]
	public void OpponentWinningOrAStuckBoardLoses() {
		Run("click quickmatch", "join", "recv $$DE", "recv WON");
		Assert.True(Visible("playloose") && Visible("oppwin"));
		Run("wait 2");
		Assert.True(Visible("loose_title") && Visible("tryagain"));
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("2048MultiPlayerw"), PlayerPrefs.GetInt("2048MultiPlayerp")));

		Run("click tryagain", "click quickmatch", "join", "recv $$DE");
		// No two neighbours are equal, so no swipe can move: the board is stuck.
		SetGrid(new[] { 2, 4, 2, 4 }, new[] { 4, 2, 4, 2 }, new[] { 2, 4, 2, 4 }, new[] { 4, 2, 4, 2 });
		var lost = Run("swipe left", "wait 1");
		// LOOSE is sent once, not again during the wait that follows.
		Assert.Single(lost.Split('\n'), line => line == "sent: LOOSE");
		Assert.True(Visible("gameover_title"));
		Assert.Equal(2, PlayerPrefs.GetInt("2048MultiPlayerp"));
	}

	[Fact]
	public void NoOpponentADropOrTheButtonsLeaveForMultiMenu() {
		// The search gives up between 43 and 44 seconds in; MultiMenu follows within 2 seconds.
		Run("click quickmatch", "wait 43");
		Assert.Equal("Searching for players\nplease wait..", Status);
		Run("wait 1");
		Assert.Equal("Unable to connect..\nPlease try again..", Status);
		Run("wait 2");
		Assert.Equal("MultiMenu", Application.loadedLevelName);

		Run("click quickmatch", "join", "recv $$DE", "drop");
		Assert.Equal("User disconnected..\nPlease Try Again", Status);
		Run("wait 1");
		Assert.Equal("MultiMenu", Application.loadedLevelName);

		Run("click quickmatch", "click ConnectClose");
		Assert.Equal("MultiMenu", Application.loadedLevelName);
		// A WON that comes before join still ends the match as a loss.
		Run("click quickmatch", "recv WON", "wait 2", "click tryagain");
		Assert.Equal("MultiMenu", Application.loadedLevelName);
	}

	[Fact]
	public void BothPlayersOfAMatchGetOneTargetFromTheirRanks() {
		// Symmetric: 5 against 3 gives 4 either way, so gameTarget 1 and tile_256 (2048 >> 3).
		int[,] target = { { 1, 2, 2, 2, 2 }, { 2, 2, 3, 3, 3 }, { 2, 3, 3, 3, 4 }, { 2, 3, 3, 4, 5 }, { 2, 3, 4, 5, 5 } };   // [mine - 1, theirs - 1]
		Run("click quickmatch");
		for (int mine = 1; mine <= 5; mine++)
			for (int theirs = 1; theirs <= 5; theirs++) {
				PlayerPrefs.SetInt("2048MultiPlayer", mine);
				GameController.opponentRanker = theirs;
				OppController.obj.SetTarget();
				Assert.Equal(target[mine - 1, theirs - 1], GameController.Rank);
				Assert.Equal(5 - GameController.Rank, (int)Game.obj.gameTarget);
				Assert.True(Visible("tile_" + (2048 >> (GameController.Rank - 1))));
			}
	}

	[Fact]
	public void BoardCodeGoesBothWays() {
		Run("click quickmatch");
		SetGrid(new[] { 2, 0, 0, 4 }, new[] { 0, 8, 0, 0 }, new[] { 0, 0, 16, 0 }, new[] { 2048, 0, 0, 0 });
		// Row by row with y outer: the 2048 at row 3, column 0 is the 13th value, index 12 below.
		Assert.Equal("2_0_0_4_0_8_0_0_0_0_16_0_2048_0_0_0_", Game.obj.CreateSenderCode());
		Game.obj.UpdateMultiBoard("2_0_0_4_0_8_0_0_0_0_16_0_2048_0_0_0_");
		Assert.Equal(new[] { "m_2", "m_none", "m_none", "m_4", "m_none", "m_8" }, OppController.obj.tiles.Take(6).Select(t => t.renderer.material.name));
		Assert.Equal("m_2048", OppController.obj.tiles[12].renderer.material.name);
	}
}
