/*
 * Keeps player progress and settings in PlayerPrefs. Best stars per level are stored under keys
 * built from pack and level, with a game-mode suffix outside Normal mode. StarsTotal is a running
 * sum raised by Normal-mode SetStars and by AddExtraStars, so any part not covered by Normal level
 * stars counts as extra. Power-up spending is a separate running sum that is subtracted when
 * totals are read. The key builders and totals read GamePlay.Instance, so it must exist before any
 * star method runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class LevelDetails
{
public int levelNr;
public Sprite shape;
public int slices = 2;
public int cutsAllowed = 1;
}

public class MyUtils
{
	private static string PrefTotalStars = "StarsTotal";
	private static string PrefPowerUps = "PowerUpsStarsUsed";
	private static string PrefEnduranceStars = "StarsEndurance";
	private static string PrefSpeedStars = "StarsSpeed";
	private static string PrefLvlStarsPre = "StarsLVL";
	private static string PrefLvlPerfect50Pre = "Perfect50";
	private static string PrefAdsDisabled = "AdsDisabled";
	private static string PrefSound = "Sound";
	private static string PrefOlympicsEnabled = "OlympicsEnabled";

	/// <summary>
	/// Sums the current mode's stars over levels 1 to 20 of each pack, and stops a pack at its
	/// first level with no stars: stars 3, 2, 0, 3 give 5.
	/// </summary>
	private static int TotalLvlsStars()
	{
		int TotalStars = 0;

		for (int lvlPacks = 1; lvlPacks <= GamePlay.Instance.levelsPacks.Length; lvlPacks++)
		{
			for (int lvlNr = 1; lvlNr <= 20; lvlNr++)
			{
				int stars = GetStars(lvlPacks, lvlNr);
				if (stars > 0)
				{
					TotalStars += stars;
				}
				else 
				{
					break;
				}
			}
		}
		return TotalStars;
	}


	//difference between total and all stars on levels
	private static int ExtraStars()
	{
		int LvlStars = 0;

		for (int lvlSequence = 1; lvlSequence <= GamePlay.Instance.levelsPacks.Length; lvlSequence++)
		{
			for (int lvlNr = 1; lvlNr <= 20; lvlNr++)
			{
				int stars = PlayerPrefs.GetInt(PrefLvlStarsPre + "-" + lvlSequence + "-" + lvlNr, 0);
				if (stars > 0)
				{
					LvlStars += stars;
				}
				else 
				{
					break;
				}
			}
		}

		return Mathf.Max(PlayerPrefs.GetInt(PrefTotalStars, 0) - LvlStars, 0);
	}

	/// <summary>
	/// Raises the same StarsTotal that ExtraStars measures against, so stars added here appear as
	/// extra stars.
	/// </summary>
	public static void AddExtraStars(int addStarsNr)
	{
		int totalStars = PlayerPrefs.GetInt(PrefTotalStars, 0);
		totalStars += addStarsNr;
		PlayerPrefs.SetInt(MyUtils.PrefTotalStars, totalStars);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Stars left to spend in the current mode. Endurance and Arcade use their best scores and
	/// other modes use level stars; each adds extra stars, subtracts all power-up spending and is
	/// clamped at 0. In Normal with level stars 5, extra 7 and 12 spent, the result is 0.
	/// </summary>
	public static int TotalStars
	{
		get 
		{
			int TotalStars = 0;

			if (GamePlay.Instance.GameType == GamePlay.GamePlayType.Endurance)
			{
				TotalStars = Mathf.Max(EnduranceStars + ExtraStars(), 0);
			}
			else if (GamePlay.Instance.GameType == GamePlay.GamePlayType.Arcade)
			{
				TotalStars = Mathf.Max(SpeedStars + ExtraStars(), 0);
			}
			else
			{
				TotalStars = Mathf.Max(TotalLvlsStars() + ExtraStars(), 0);
			}
			TotalStars = Mathf.Max(TotalStars - PowerUpsStars, 0);
			return TotalStars;
		}
	}
	public static string TotalStarsText
	{
		get
		{
			return TotalStars.ToString();
		}
	}
	/// <summary>
	/// Adds Normal, Pulse and Spin level stars of every pack, each run stopping at its first empty
	/// level. It then adds endurance, speed and extra stars and subtracts spending, ignoring the
	/// current mode.
	/// </summary>
	public static int TotalStarsAllLevels
	{
		get
		{
			int TotalStars = 0;
			
			for (int lvlSequence = 1; lvlSequence <= GamePlay.Instance.levelsPacks.Length; lvlSequence++)
			{
				//normal game
				for (int lvlNr = 1; lvlNr <= 20; lvlNr++)
				{
					int stars = PlayerPrefs.GetInt(PrefLvlStarsPre + "-" + lvlSequence + "-" + lvlNr, 0);
					if (stars > 0)
					{
						TotalStars += stars;
					}
					else 
					{
						break;
					}
				}

				//pulse
				for (int lvlNr = 1; lvlNr <= 20; lvlNr++)
				{
					// Concatenating the enum gives its name, the same suffix PrefLvlStars writes
					// in that mode.
					int stars = PlayerPrefs.GetInt(PrefLvlStarsPre + "-" + lvlSequence + "-" + lvlNr + "-" + GamePlay.GamePlayType.Pulse, 0);
					if (stars > 0)
					{
						TotalStars += stars;
					}
					else 
					{
						break;
					}
				}

				//spin
				for (int lvlNr = 1; lvlNr <= 20; lvlNr++)
				{
					int stars = PlayerPrefs.GetInt(PrefLvlStarsPre + "-" + lvlSequence + "-" + lvlNr + "-" + GamePlay.GamePlayType.Spin, 0);
					if (stars > 0)
					{
						TotalStars += stars;
					}
					else 
					{
						break;
					}
				}
			}
			//endurance & speed & extra
			return Mathf.Max(TotalStars + EnduranceStars + SpeedStars + ExtraStars() - PowerUpsStars, 0);
		}
	}
	
	/// <summary>
	/// Records stars spent on power-ups; this sum only grows here, and both totals subtract it.
	/// </summary>
	public static void AddPowerUpsStars(int addStarsNr)
	{
		int powerUpStars = PlayerPrefs.GetInt(PrefPowerUps, 0);
		powerUpStars += addStarsNr;
		PlayerPrefs.SetInt(PrefPowerUps, powerUpStars);
		PlayerPrefs.Save();
	}
	private static int PowerUpsStars
	{
		get 
		{
			return PlayerPrefs.GetInt(PrefPowerUps, 0);
		}
	}

	public static int EnduranceStars
	{
		get
		{
			return PlayerPrefs.GetInt(PrefEnduranceStars);
		}
		set
		{
			// Only a higher value is stored, so this keeps the best result; an unset key reads as
			// 0.
			if (value > EnduranceStars)
			{
				PlayerPrefs.SetInt(PrefEnduranceStars, value);
				PlayerPrefs.Save();
			}
		}
	}

	public static int SpeedStars
	{
		get
		{
			return PlayerPrefs.GetInt(PrefSpeedStars);
		}
		set
		{
			if (value > SpeedStars)
			{
				PlayerPrefs.SetInt(PrefSpeedStars, value);
				PlayerPrefs.Save();
			}
		}
	}

	/// <summary>
	/// Pack 2, level 5 gives StarsLVL-2-5 in Normal mode and StarsLVL-2-5-Pulse in Pulse mode.
	/// </summary>
	private static string PrefLvlStars(int lvlPack, int lvl)
	{
		string prefLvlStars = string.Empty;
		if (GamePlay.Instance.GameType == GamePlay.GamePlayType.Normal)
		{
			prefLvlStars = PrefLvlStarsPre + "-" + lvlPack + "-" + lvl;
		} else 
		{
			prefLvlStars = PrefLvlStarsPre + "-" + lvlPack + "-" + lvl + "-" + GamePlay.Instance.GameType.ToString();
		}
		return prefLvlStars;
	}

	public static int GetStars(int lvlPack, int lvl)
	{

		return PlayerPrefs.GetInt(PrefLvlStars(lvlPack, lvl), 0);
	}

	/// <summary>
	/// Stores only an improvement and returns its size. Old 1 and new 3 stores 3, returns 2 and, in
	/// Normal mode, adds 2 to StarsTotal; new stars not above the old return 0 and write nothing.
	/// </summary>
	public static int SetStars(int lvlPack, int lvl, int newStars)
	{
		int oldLvlStars = GetStars(lvlPack, lvl);
		if (newStars > oldLvlStars)
		{
			PlayerPrefs.SetInt(PrefLvlStars(lvlPack, lvl), newStars);
			PlayerPrefs.Save();

			int starDiff = newStars - oldLvlStars;
			if (GamePlay.Instance.GameType == GamePlay.GamePlayType.Normal)
			{
				AddExtraStars(starDiff);
			}
			return starDiff;
		}
		return 0;
	}

	private static string PrefLvlPerfect50(int lvlPack, int lvl)
	{
		string prefLvlPerfect50 = string.Empty;
		if (GamePlay.Instance.GameType == GamePlay.GamePlayType.Normal)
		{
			prefLvlPerfect50 = PrefLvlPerfect50Pre + "-" + lvlPack + "-" + lvl;
		} else 
		{
			prefLvlPerfect50 = PrefLvlPerfect50Pre + "-" + lvlPack + "-" + lvl + "-" + GamePlay.Instance.GameType.ToString();
		}
		return prefLvlPerfect50;
	}
	public static bool IsPerfect50(int lvlPack, int lvl)
	{
		int IsPerfect50 = PlayerPrefs.GetInt (PrefLvlPerfect50(lvlPack, lvl), 0);
		if (IsPerfect50 == 1) {
			return true;
		} else {
			return false;
		}
	}
	public static void SetPerfect50(int lvlPack, int lvl)
	{
		PlayerPrefs.SetInt (PrefLvlPerfect50(lvlPack, lvl), 1);
		PlayerPrefs.Save ();
	}

	public static bool AdsDisabled
	{
		get
		{
			return PlayerPrefs.GetInt(PrefAdsDisabled, 0) == 1;
		}
	}

	public static void DisableAds()
	{
		PlayerPrefs.SetInt(PrefAdsDisabled, 1);
		PlayerPrefs.Save();
	}

	public static bool SoundOn 
	{
		get 
		{
			// An unset key defaults to 1, so sound starts on.
			int sound = PlayerPrefs.GetInt(PrefSound, 1);
			return (sound == 1) ? true : false;
		}
	}

	public static void SetSound(bool soundOn)
	{
		if (soundOn)
		{
			PlayerPrefs.SetInt(PrefSound, 1);
		} else 
		{
			PlayerPrefs.SetInt(PrefSound, 0);
		}
		PlayerPrefs.Save();
	}

	public static bool OlympicsEnabled
	{
		get
		{
			return PlayerPrefs.GetInt(PrefOlympicsEnabled, 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt(PrefOlympicsEnabled, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}
}
