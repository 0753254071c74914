using UnityEngine;
using Xunit;

public class MenuTests : HostTest {
	[Fact]
	public void LogosThenMenuWithItsAdsAndInventory() {
		// The logos take 3 seconds, 1.5 each; later tests wait 4 to reach the Menu.
		Assert.Contains("visible: playlogo\n", Run("show"));
		Assert.Contains("visible: igelogo\n", Run("wait 1.5", "show"));
		var menu = Run("wait 1.5");
		Assert.Contains("-- scene Menu --", menu);
		Assert.Contains("ad: MENU page", menu);
		Assert.Contains("billing: inventory of com.daldalor.multiplayer2048.noads", menu);
	}

	[Fact]
	public void SoundTurnsOffAndOn() {
		// sound_on is the button shown while sound plays; clicking it mutes.
		Run("wait 4", "click sound_on");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Visible("sound_off") && !Visible("sound_on"));
		Run("click sound_off");
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Visible("sound_on") && !Visible("sound_off"));
	}

	[Fact]
	public void SharingAndLinksOpenTheirAddresses() {
		var opened = Run("wait 4", "click facebook", "click twitter", "click whatsapp", "click fbmessenger", "click moregames",
			"click icon_1", "click icon_2", "click icon_3");
		Assert.Contains("OpenURL: https://www.facebook.com/sharer/sharer.php?u=http%3A%2F%2Fshare.example%2F2048%2Ffb%2F", opened);
		Assert.Contains("OpenURL: https://twitter.com/intent/tweet?text=I%20am%20Playing%202048%20Multiplayer%20Game.....http%3A%2F%2Fshare.example%2F2048%2Ftw%2F", opened);
		Assert.Contains("OpenURL: whatsapp://send?text=I%20am%20Playing%202048%20Multiplayer.......http%3A%2F%2Fshare.example%2F2048%2Fwa%2F", opened);
		Assert.Contains("OpenURL: fb-messenger://share?text=I%20am%20Playing%202048%20Multiplayer.......http%3A%2F%2Fshare.example%2F2048%2Ffm%2F", opened);
		Assert.Contains("OpenURL: market://search?q=pub:", opened);
		for (int i = 1; i <= 3; i++) Assert.Contains("OpenURL: market://details?id=YOUR_PROMOTED_APP_" + i + "_ID", opened);
	}

	[Fact]
	public void NoAdsUnpaidKeepsTheButtonAndTheAds() {
		Run("wait 4", "load Menu", "load Menu");   // back at the menu twice: only its live controller answers
		var unpaid = Run("click noads");
		Assert.Contains("not paid", unpaid);
		// One line only: the two destroyed menus took their handlers off in OnDestroy.
		Assert.Single(unpaid.Split('\n'), line => line.StartsWith("queryInventorySucceededEvent"));
		Assert.True(Visible("noads"));
		// A failed purchase saves nothing under NoAdsDone.
		Assert.False(PlayerPrefs.HasKey(gameConfigs.NoAdsDone));
		Assert.Contains("ad: MENU page", Run("load Menu1"));
	}

	[Fact]
	public void NoAdsBoughtHidesTheButtonAndTheAds() {
		Run("wait 4");
		GoogleIAB.testPurchase("com.daldalor.multiplayer2048.noads");
		Run("click noads");
		Assert.False(Visible("noads"));
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Assert.DoesNotContain("ad: ", Run("load Menu1"));
	}

	[Fact]
	public void LeaderboardsSignInFirstThenShow() {
		Assert.Contains("Play Games: signed in as", Run("wait 4", "click leaderboards"));
		// The first click only signs in; the leaderboard shows on the second.
		Assert.True(GSConfig.isSignG);
		Assert.Contains("Play Games: leaderboard YOUR_LEADERBOARD_ID", Run("click leaderboards"));
	}

	[Fact]
	public void Menu1ButtonsShareAndGoToStore() {
		var done = Run("load Menu1", "click Whatsapp", "click Twitter", "click FB Messenger", "click PromoCode", "click FB Share");
		Assert.Contains("OpenURL: whatsapp://send?text=I%20am%20Playing%202048%20Multiplayer%2C%20Try%20Here", done);
		Assert.Contains("OpenURL: https://twitter.com/intent/tweet?text=I%20am%20Playing%202048%20Multiplayer%2C%20Try%20Here", done);
		Assert.Contains("OpenURL: fb-messenger://share?text=I%20am%20Playing%202048%20Multiplayer%2C%20Try%20Here", done);
		Assert.Contains("Android: com.example.passmsg.MainActivity.showPromoCode(", done);
		Assert.Contains("OpenURL: https://www.facebook.com/sharer/sharer.php", done);
		// store is not registered, so Engine loads an empty scene and still records its name.
		Assert.Contains("no scene named store", Run("click Go Store"));
		Assert.Equal("store", Application.loadedLevelName);
	}

	[Fact]
	public void WrongCommandsSayHowAndChangeNothing() {
		Assert.Contains("commands: click NAME", Run("swipe sideways"));
		// wait without a number is refused like an unknown command.
		Assert.Contains("commands: click NAME", Run("wait"));
		Assert.Contains("nothing visible is named igelogo", Run("click igelogo"));
		Assert.Equal("Logos", Application.loadedLevelName);
	}
}
