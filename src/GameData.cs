/*
 * Keeps the player's saved settings and progress in memory as a SinglentonMonoBehaviour component
 * and mirrors each value to PlayerPrefs. Awake reads every value once with its default, each
 * property setter writes straight through to PlayerPrefs, and OnDestroy writes all values again
 * and saves them to disk. Stunt data is built from DataString constants by reflection the first
 * time it is asked for.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameData : SinglentonMonoBehaviour<GameData>
{
	/// <summary>
	/// The mode that GameManager.PlayNextMode is asked to start; otp is the other mode than the one
	/// just played.
	/// </summary>
	public enum Mode
	{
		otp
	}

	public int money
	{
		get
		{
			return this._money;
		}
		set
		{
			this._money = value;
			// Every setter follows this pattern: the value is written to PlayerPrefs at once but
			// not flushed, and PlayerPrefs.Save in OnDestroy persists it.
			PlayerPrefs.SetInt(DataString.MONEY, value);
		}
	}

	public int removeAds
	{
		get
		{
			return this._removeAds;
		}
		set
		{
			this._removeAds = value;
			PlayerPrefs.SetInt(DataString.REMOVE_ADS, value);
		}
	}

	public int giftBox
	{
		get
		{
			return this._giftBox;
		}
		set
		{
			this._giftBox = value;
			PlayerPrefs.SetInt(DataString.GIFT_BOX, value);
		}
	}

	public int turnGift
	{
		get
		{
			return this._turnGift;
		}
		set
		{
			this._turnGift = value;
			PlayerPrefs.SetInt(DataString.TURN_GIFT, value);
		}
	}

	public int sound
	{
		get
		{
			return this._sound;
		}
		set
		{
			this._sound = value;
			PlayerPrefs.SetInt(DataString.SOUND, value);
		}
	}

	public int music
	{
		get
		{
			return this._music;
		}
		set
		{
			this._music = value;
			PlayerPrefs.SetInt(DataString.MUSIC, value);
		}
	}

	public int vibrate
	{
		get
		{
			return this._vibrate;
		}
		set
		{
			this._vibrate = value;
			PlayerPrefs.SetInt(DataString.VIBRATE, value);
		}
	}

	public DateTime dateTime
	{
		get
		{
			return this._dateTime;
		}
		set
		{
			this._dateTime = value;
			// Stored as the ToBinary long in string form because PlayerPrefs has no long or date
			// type; Awake reverses this with FromBinary.
			PlayerPrefs.SetString(DataString.TIME_REWARD, value.ToBinary().ToString());
		}
	}

	public int dailyReward
	{
		get
		{
			return this._dailyReward;
		}
		set
		{
			this._dailyReward = value;
			PlayerPrefs.SetInt(DataString.DAILY_REWARD, value);
		}
	}

	public int dailyRewardCollected
	{
		get
		{
			return this._dailyRewardCollected;
		}
		set
		{
			this._dailyRewardCollected = value;
			PlayerPrefs.SetInt(DataString.DAILY_REWARD_COLLECTED, value);
		}
	}

	public int slowMotionSpeed
	{
		get
		{
			return this._slowMotionSpeed;
		}
		set
		{
			this._slowMotionSpeed = value;
			PlayerPrefs.SetInt(DataString.SLOW_MOTION_SPEED, value);
		}
	}

	private int _money;

	private int _sound;

	private int _music;

	private int _vibrate;

	private DateTime _dateTime;

	private int _dailyReward;

	private int _dailyRewardCollected;

	private int _removeAds;

	private int _giftBox;

	private int _turnGift;

	private int _slowMotionSpeed;

	public const int outfitItemsPropertiesCount = 4;

	public string[] outfitItemsPropertiesNames;

	/// <summary>
	/// This flag belongs to each instance, while the list below is static and shared, so a new
	/// instance rebuilds the list on its first request.
	/// </summary>
	private bool stuntsInfoLoaded;

	private static List<StuntInfo> stuntsInfo;

	public string GetFormatedMoneyText()
	{
		// Groups the thousands: 12500 shows as "12,500".
		return this.money.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
	}

	public void AddMoney(int value)
	{
		// A negative value lowers the balance, and the change goes through the money setter so it
		// is saved.
		this.money += value;
	}

	public bool CanUseMoney(int value)
	{
		// An equal amount counts as enough: with 100 money, CanUseMoney(100) is true.
		return this.money >= value;
	}

	public void RemoveMoney(int value)
	{
		// Does no balance check, so money can go below zero unless CanUseMoney is tested first.
		this.money -= value;
	}

	public List<StuntInfo> GetStuntsInfo()
	{
		// The list is built once per instance; later calls return the same list.
		if (!this.stuntsInfoLoaded)
		{
			this.LoadStuntsInfo();
		}
		return GameData.stuntsInfo;
	}

	/// <summary>
	/// The stunts DataString names (key POSE_n, shown name POSE_NAME_n, n from 1 on), each with
	/// its purchase state as saved under its key.
	/// </summary>
	private void LoadStuntsInfo()
	{
		GameData.stuntsInfo = new List<StuntInfo>();
		// Counts up from POSE_1 and stops at the first missing index, so with POSE_1 and POSE_3
		// but no POSE_2 only one stunt loads. Each POSE_n needs a POSE_NAME_n, or GetValue is
		// called on null.
		for (int i = 1; typeof(DataString).GetField("POSE_" + i) != null; i++)
		{
			// GetValue(null) works because the fields are static; the value serves as both the
			// stunt's keyName and its PlayerPrefs key.
			string key = (string)typeof(DataString).GetField("POSE_" + i).GetValue(null);
			GameData.stuntsInfo.Add(new StuntInfo
			{
				keyName = key,
				userStuntName = (string)typeof(DataString).GetField("POSE_NAME_" + i).GetValue(null),
				purchaseState = (StuntPurchaseState)PlayerPrefs.GetInt(key, (int)StuntPurchaseState.none)
			});
		}
		this.stuntsInfoLoaded = true;
	}

	public StuntInfo GetStunt(string technicalName)
	{
		// Returns the first stunt whose keyName equals technicalName exactly, loading the list
		// first if needed.
		return this.GetStuntsInfo().Find((StuntInfo stunt) => stunt.keyName == technicalName);
	}

	protected override void Awake()
	{
		// Fields are read directly rather than through the setters, so loading writes nothing
		// back. Sound, music and vibrate default to 1 and everything else defaults to 0.
		base.Awake();
		this._money = PlayerPrefs.GetInt(DataString.MONEY, 0);
		this._removeAds = PlayerPrefs.GetInt(DataString.REMOVE_ADS, 0);
		this._giftBox = PlayerPrefs.GetInt(DataString.GIFT_BOX, 0);
		this._turnGift = PlayerPrefs.GetInt(DataString.TURN_GIFT, 0);
		this._sound = PlayerPrefs.GetInt(DataString.SOUND, 1);
		this._music = PlayerPrefs.GetInt(DataString.MUSIC, 1);
		this._vibrate = PlayerPrefs.GetInt(DataString.VIBRATE, 1);
		// When no time was saved, the "0" default parses to 0, which FromBinary turns into a
		// zero-tick DateTime.
		this._dateTime = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(DataString.TIME_REWARD, "0")));
		this._dailyReward = PlayerPrefs.GetInt(DataString.DAILY_REWARD, 0);
		this._dailyRewardCollected = PlayerPrefs.GetInt(DataString.DAILY_REWARD_COLLECTED, 0);
		this._slowMotionSpeed = PlayerPrefs.GetInt(DataString.SLOW_MOTION_SPEED, 0);
	}

	protected override void OnDestroy()
	{
		// Assigning each field to its own property runs every setter, rewriting all values to
		// PlayerPrefs before the single Save call below.
		this.money = this._money;
		this.removeAds = this._removeAds;
		this.giftBox = this._giftBox;
		this.turnGift = this._turnGift;
		this.sound = this._sound;
		this.music = this._music;
		this.vibrate = this._vibrate;
		this.dateTime = this._dateTime;
		this.dailyReward = this._dailyReward;
		this.dailyRewardCollected = this._dailyRewardCollected;
		this.slowMotionSpeed = this._slowMotionSpeed;
		PlayerPrefs.Save();
		base.OnDestroy();
	}

	static GameData()
	{
	}
}
