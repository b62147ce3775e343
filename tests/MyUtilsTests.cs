/*
 * Drives MyUtils' star and flag bookkeeping on a fresh PlayerPrefs file for each test, switching
 * GamePlay.Instance.GameType to show which values are kept per mode.
 */
using UnityEngine;
using Xunit;

public class MyUtilsTests : GameTest
{
	public MyUtilsTests()
	{
		// MyUtils reads GamePlay and GameManager, so each test first builds a LevelPlay with two
		// level packs and a GameManager pointing at it.
		GameObject levelPlay = new GameObject("LevelPlay");
		levelPlay.AddComponent<GamePlay>().levelsPacks = new GameObject[2];
		new GameObject("GameManager").AddComponent<GameManager>().levelPlay = levelPlay;
	}

	[Fact]
	public void StarsAreKeptPerLevelAndModeAndCountedUpToTheFirstLevelWithout()
	{
		// SetStars returns the gain over the stored best: 1 from nothing, then 2 more for 3, then
		// 0 for 2, which keeps the 3.
		Assert.Equal(1, MyUtils.SetStars(1, 1, 1));
		Assert.Equal(2, MyUtils.SetStars(1, 1, 3));
		Assert.Equal(0, MyUtils.SetStars(1, 1, 2));
		MyUtils.SetStars(1, 2, 2);
		MyUtils.SetStars(2, 1, 1);
		Assert.Equal(6, MyUtils.TotalStars);

		GamePlay.Instance.GameType = GamePlay.GamePlayType.Pulse;
		Assert.Equal(0, MyUtils.GetStars(1, 1));
		Assert.Equal(2, MyUtils.SetStars(1, 1, 2));
		MyUtils.SetStars(1, 3, 3);
		// In Pulse, 1-3's 3 stars are left out of TotalStars because 1-2 has none there, giving 2;
		// the all-levels sum is 6 + 2 = 8.
		Assert.Equal(2, MyUtils.TotalStars);
		Assert.Equal(8, MyUtils.TotalStarsAllLevels);

		GamePlay.Instance.GameType = GamePlay.GamePlayType.Normal;
		Assert.Equal(3, MyUtils.GetStars(1, 1));
		MyUtils.SetStars(1, 4, 3);
		Assert.Equal(9, MyUtils.TotalStars);
	}

	[Fact]
	public void ExtraStarsAddAndPowerUpStarsAreSpentDownToZero()
	{
		MyUtils.AddExtraStars(15);
		Assert.Equal(15, MyUtils.TotalStars);
		MyUtils.AddPowerUpsStars(10);
		// Spending 10 of 15 leaves 5; spending 10 more stops at 0 rather than going negative.
		Assert.Equal(5, MyUtils.TotalStars);
		MyUtils.AddPowerUpsStars(10);
		Assert.Equal(0, MyUtils.TotalStars);
		Assert.Equal(0, MyUtils.TotalStarsAllLevels);
	}

	[Fact]
	public void EnduranceAndSpeedKeepTheirBest()
	{
		// Each setter keeps the higher value, so 5 and 4 stay, and together they make 9.
		MyUtils.EnduranceStars = 5;
		MyUtils.EnduranceStars = 3;
		MyUtils.SpeedStars = 4;
		MyUtils.SpeedStars = 2;
		GamePlay.Instance.GameType = GamePlay.GamePlayType.Endurance;
		Assert.Equal(5, MyUtils.TotalStars);
		GamePlay.Instance.GameType = GamePlay.GamePlayType.Arcade;
		Assert.Equal(4, MyUtils.TotalStars);
		Assert.Equal(9, MyUtils.TotalStarsAllLevels);
	}

	[Fact]
	public void FlagsAreKeptInPlayerPrefs()
	{
		MyUtils.SetPerfect50(1, 2);
		Assert.True(MyUtils.SoundOn);
		MyUtils.SetSound(false);
		MyUtils.DisableAds();
		MyUtils.OlympicsEnabled = true;

		PlayerPrefs.FilePath = PlayerPrefs.FilePath;
		Assert.True(MyUtils.IsPerfect50(1, 2));
		GamePlay.Instance.GameType = GamePlay.GamePlayType.Spin;
		Assert.False(MyUtils.IsPerfect50(1, 2));
		Assert.False(MyUtils.SoundOn);
		Assert.True(MyUtils.AdsDisabled);
		Assert.True(MyUtils.OlympicsEnabled);
	}
}
