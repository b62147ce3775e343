/*
 * Plays the whole game scene through clicks, key presses, typed console commands and simulated
 * time, checking screens, logged calls and saved PlayerPrefs. Relaunch keeps the test's prefs
 * file, so it shows what survives a restart: the News flag, the review reward and the Olympics
 * unlock.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests : GameTest
{
	[Fact]
	public void StartUpShowsHomeAndTakesTypedCommands()
	{
		// The tree is printed, Normal is clicked, and the tree is printed again, which is where
		// Levels shows up.
		Console.SetIn(new StringReader("show\nclick Normal\nshow\n"));
		Program.Main(new string[] { "--server", server });

		string shown = log.ToString();
		Assert.Contains("\n  Home\n    Title 800x200 colour", shown);
		Assert.Contains("\n  Levels\n", shown);
	}

	[Fact]
	public void AdsStartWithThePlatformsKeyThenTestingAndLogging()
	{
		Launch();
		// Under the default LinuxPlayer platform the iOS key is used; confirm comes first, and
		// testing and logging are switched on after initialize.
		Assert.Contains("Appodeal.confirm(128)\nAppodeal.initialize(YOUR_APPODEAL_IOS_APP_KEY, 129)\nAppodeal.setTesting(True)\nAppodeal.setLogging(True)", log.ToString());

		Application.platform = RuntimePlatform.Android;
		Relaunch();
		Assert.Contains("Appodeal.initialize(YOUR_APPODEAL_ANDROID_APP_KEY, 129)", log.ToString());
	}

	[Fact]
	public void NewsShowsOnTheFirstLaunchOnly()
	{
		Launch();
		PlayerLoop.Run(1f);
		Assert.Equal(1f, At<CanvasGroup>("News").alpha);
		Click("ButtonLetsPlay");
		PlayerLoop.Run(1f);
		Assert.Equal(0f, At<CanvasGroup>("News").alpha);

		// The same prefs file now marks News as seen, so it stays at 0.
		Relaunch();
		PlayerLoop.Run(1f);
		Assert.Equal(0f, At<CanvasGroup>("News").alpha);
	}

	[Fact]
	public void NotificationsAreCancelledInTheAppScheduledOutsideAndOpeningOneGrantsItsStars()
	{
		// Pausing schedules notification 20, and the first tap opens the app from it, which
		// cancels pending ones on resume. The second tap finds nothing scheduled, and quitting
		// schedules it again.
		Console.SetIn(new StringReader("pause\ntap 20\ntap 20\nquit\n"));
		Program.Main(new string[] { "--server", server });

		string said = log.ToString();
		Assert.Contains("[NotifSystem] -> Start()\nNotifications cancelled\n", said);
		Assert.Contains("OnApplicationPause(True)\nNotification 20 in 20 s", said);
		Assert.Contains("Opened from notif: 20\n[NotifSystem] -> OnApplicationPause(False)\nNotifications cancelled", said);
		Assert.Contains("No notification 20 is scheduled", said);
		Assert.Contains("[NotifSystem] -> OnDestroy()\nNotification 20 in 20 s", said);
		// Only the first tap pays: the stars total is 20, not 40.
		Assert.Equal(20, PlayerPrefs.GetInt("StarsTotal"));
	}

	[Fact]
	public void ModeButtonsUnlockByStarsAndSelectTheirMode()
	{
		Launch();
		// With 0 stars Pulse is locked and shows 20, and Normal, the starting mode, is underlined.
		Assert.False(At<Button>("Home/ScrollView/Content/Pulse").interactable);
		Assert.Equal("20", At<Text>("Home/ScrollView/Content/Pulse/Text Unlock Nr").text);
		Assert.True(At("Home/ScrollView/Content/Normal/Underline").activeSelf);

		MyUtils.AddExtraStars(65);
		// Back on Home opens the exit panel and No closes it; the round trip through the shop
		// brings Home up again with the 65 stars counted.
		Click("ButtonBack");
		Click("ButtonNo");
		Click("ButtonStar");
		Click("ButtonBack");
		Assert.True(At<Button>("Home/ScrollView/Content/Endurance").interactable);
		Assert.False(At("Home/ScrollView/Content/Endurance/Text Unlock Nr").activeSelf);
		Assert.Equal("15", At<Text>("Home/ScrollView/Content/Arcade/Text Unlock Nr").text);

		// Pulse sets the mode and opens the level list; back on Home the underline has moved from
		// Normal to Pulse.
		Click("Pulse");
		Assert.Equal(GamePlay.GamePlayType.Pulse, GamePlay.Instance.GameType);
		Assert.True(GameManager.Instance.levels.activeSelf);
		Click("ButtonBack");
		Assert.True(At("Home/ScrollView/Content/Pulse/Underline").activeSelf);
		Assert.False(At("Home/ScrollView/Content/Normal/Underline").activeSelf);

		Click("Endurance");
		Assert.Equal(GamePlay.GamePlayType.Endurance, GamePlay.Instance.GameType);
		Assert.True(GameManager.Instance.levelPlay.activeSelf);
	}

	[Fact]
	public void BackHidesTheScreenAndShowsItsTargetOrTogglesTheExitPanel()
	{
		Launch();
		PlayerLoop.Frame(KeyCode.Escape);
		Assert.True(GameManager.Instance.exitPanel.activeSelf);
		PlayerLoop.Frame(KeyCode.Escape);
		Assert.False(GameManager.Instance.exitPanel.activeSelf);

		Click("Normal");
		Click("Level 1-1");
		// The selected-level screen holds for 2 s before play opens, so 2.1 s is enough to be in
		// play.
		PlayerLoop.Run(2.1f);
		MyUtils.AddExtraStars(80);
		PlayerLoop.Frame(KeyCode.Escape);
		// Escape goes back one screen at a time, from play to the level list and then from the
		// list to Home, without opening the exit panel.
		Assert.True(GameManager.Instance.levels.activeSelf);
		Assert.False(GameManager.Instance.levelPlay.activeSelf);
		PlayerLoop.Frame(KeyCode.Escape);
		Assert.True(GameManager.Instance.home.activeSelf);
		Assert.False(GameManager.Instance.exitPanel.activeSelf);

		Click("Arcade");
		PlayerLoop.Frame(KeyCode.Escape);
		Assert.True(GameManager.Instance.home.activeSelf);
		Assert.False(GameManager.Instance.levels.activeSelf);
		Assert.Equal(GamePlay.GamePlayType.Normal, GamePlay.Instance.GameType);

		Click("ButtonBack");
		Click("ButtonYes");
		Assert.False(PlayerLoop.running);
	}

	[Fact]
	public void LevelButtonsShowProgressAndOpenTheLevel()
	{
		Launch();
		MyUtils.SetStars(1, 1, 2);
		MyUtils.SetPerfect50(1, 1);
		Click("Normal");

		// Two stars show Star 2 but not Star 3; 1-2 is open after a starred 1-1, 1-3 stays shut,
		// and pack 2's first level is open.
		Assert.True(At("Levels/Pack 1/Level 1-1/Star 2").activeSelf);
		Assert.False(At("Levels/Pack 1/Level 1-1/Star 3").activeSelf);
		Assert.True(At("Levels/Pack 1/Level 1-1/Perfect").activeSelf);
		Assert.Equal("2", At<Text>("Levels/Pack 1/Level 1-2/Text").text);
		Assert.True(At<Button>("Levels/Pack 1/Level 1-2").interactable);
		Assert.False(At<Button>("Levels/Pack 1/Level 1-3").interactable);
		Assert.True(At<Button>("Levels/Pack 2/Level 2-1").interactable);

		Click("Level 1-2");
		Assert.Contains("(sound: AudioClick)", log.ToString());
		Assert.True(GameManager.Instance.levelSelected.activeSelf);
		Assert.Equal("2", At<Text>("LevelSelected/Text").text);
		// Play is still hidden at 1.9 s and open by 2.1 s, with pack 1, level 2 loaded.
		PlayerLoop.Run(1.9f);
		Assert.False(GameManager.Instance.levelPlay.activeSelf);
		PlayerLoop.Run(0.2f);
		Assert.True(GameManager.Instance.levelPlay.activeSelf);
		Assert.False(GameManager.Instance.levelSelected.activeSelf);
		Assert.Equal(1, GamePlay.Instance.packNr);
		Assert.Equal(2, GamePlay.Instance.details.levelNr);
	}

	[Fact]
	public void TheShopReturnsToTheScreenThatOpenedIt()
	{
		Launch();
		Click("Normal");
		// Opened from the level list, the shop hides PowerUps; opened from play, it sets
		// BackFromShop and shows them. Either way Back returns to the opener.
		Click("ButtonStar");
		Assert.True(GameManager.Instance.inAppPurchase.activeSelf);
		Assert.False(GameManager.Instance.levels.activeSelf);
		Assert.False(At("Shop/PowerUps").activeSelf);
		Click("ButtonBack");
		Assert.True(GameManager.Instance.levels.activeSelf);

		Click("Level 1-1");
		PlayerLoop.Run(2.1f);
		Click("ButtonStar");
		Assert.True(GamePlay.Instance.BackFromShop);
		Assert.True(At("Shop/PowerUps").activeSelf);
		Click("ButtonBack");
		Assert.True(GameManager.Instance.levelPlay.activeSelf);
	}

	[Fact]
	public void TheReviewRewardIsGivenOnce()
	{
		Launch();
		Click("ButtonStar");
		PlayerLoop.Frame();
		Assert.Equal("0", At<Text>("Shop/Stars").text);
		// The first review opens the store page and adds 15 stars; neither a second click nor one
		// after a relaunch adds more.
		Click("ButtonReview");
		Assert.Contains("OpenURL: market://details?id=YOUR_ANDROID_PACKAGE_ID", log.ToString());
		Assert.Equal("15", At<Text>("Shop/Stars").text);
		Click("ButtonReview");
		Relaunch();
		Click("ButtonStar");
		PlayerLoop.Frame();
		Click("ButtonReview");
		Assert.Equal("15", At<Text>("Shop/Stars").text);
	}

	[Fact]
	public void TheOlympicsPackUnlocksOnFBLikeAndIsRestoredOnce()
	{
		Launch();
		Click("ButtonFBLike");
		Assert.Contains("OpenURL: https://www.facebook.com/ExampleGamePage", log.ToString());
		// The Olympics button appears between 0.9 s and 1.1 s after the like, replacing the like
		// button and widening the content to 3768.
		PlayerLoop.Run(0.9f);
		Assert.False(At("Home/ScrollView/Content/Olympics").activeSelf);
		PlayerLoop.Run(0.2f);
		Assert.True(At("Home/ScrollView/Content/Olympics").activeSelf);
		Assert.False(At("Home/ButtonFBLike").activeSelf);
		Assert.Equal(3768f, At<RectTransform>("Home/ScrollView/Content").sizeDelta.x);

		Relaunch();
		Click("Normal");
		Click("ButtonBack");
		Assert.True(At("Home/ScrollView/Content/Olympics").activeSelf);
		Assert.False(At("Home/ButtonFBLike").activeSelf);
		Assert.Equal(3768f, At<RectTransform>("Home/ScrollView/Content").sizeDelta.x);
	}

	[Fact]
	public void HomeAndShopFitAShortCanvas()
	{
		// 1536x2048 is 3:4, wider than the 9:16 used by the other tests, so the sizes below are
		// the ones fitted to that shape.
		Screen.width = 1536;
		Screen.height = 2048;
		Launch();
		Assert.Equal(new Vector2(1080f, 975f), At<RectTransform>("Home/ScrollView").sizeDelta);
		Assert.Equal(-670f, At<RectTransform>("Home/ScrollView").anchoredPosition.y);
		Assert.Equal(2355f, At<RectTransform>("Home/ScrollView/Content").sizeDelta.x);
		Assert.Equal(27, At<Text>("Home/ScrollView/Content/Normal/Text Stars").fontSize);
		Assert.Equal(120f, At<RectTransform>("Home/ScrollView/Content/Spin/Text Unlock Nr").sizeDelta.y);
		Assert.Equal(-45f, At<RectTransform>("Home/ButtonFBLike").anchoredPosition.y);

		Click("ButtonStar");
		PlayerLoop.Frame();
		Assert.Equal(new Vector2(900f, 150f), At<RectTransform>("Shop/ButtonNoAds").sizeDelta);
		Assert.Equal(-225f, At<RectTransform>("Shop/ButtonNoAds").anchoredPosition.y);

		PlayerLoop.End();
		Scene.Build(server);
		// With buttonEnableOlympics cleared before the first frame, the Olympics unlock text still
		// gets the same 120 height as Spin's.
		At<HomeSizeFit>("Home").buttonEnableOlympics = null;
		PlayerLoop.Frame();
		Assert.Equal(120f, At<RectTransform>("Home/ScrollView/Content/Olympics/Text Unlock Nr").sizeDelta.y);
	}

	[Fact]
	public void TheTitleColourPingPongs()
	{
		Launch();
		// Running to exactly 2 s of game time gives the full (1, 0.8, 0); 2 s later it is back to
		// white, so each leg lasts 2 s.
		PlayerLoop.Run(2f - Time.time);
		Assert.Equal(new Color(1f, 0.8f, 0f), At<Image>("Home/Title").color);
		PlayerLoop.Run(2f);
		Assert.Equal(new Color(1f, 1f, 1f), At<Image>("Home/Title").color);
	}
}
