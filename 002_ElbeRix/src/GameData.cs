using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton component that holds player settings, currency, daily reward, gift box and ad-removal
/// state.
/// </summary>
public class GameData : SinglentonMonoBehaviour<GameData>
{
	public int money
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public int removeAds
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public int giftBox
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public int turnGift
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public int sound
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public int music
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public int vibrate
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public DateTime dateTime
	{
		get
		{
			return default(DateTime);
		}
		set
		{
		}
	}

	public int dailyReward
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public int dailyRewardCollected
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public int slowMotionSpeed
	{
		get
		{
			return 0;
		}
		set
		{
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

	/// <summary>
	/// This is a const, so its value is compiled into every caller; rebuild any dependents after
	/// changing it.
	/// </summary>
	public const int outfitItemsPropertiesCount = 4;

	public string[] outfitItemsPropertiesNames;

	private bool stuntsInfoLoaded;

	/// <summary>
	/// Static, so one list is shared by every GameData instance and lasts for the life of the app
	/// domain.
	/// </summary>
	private static List<StuntInfo> stuntsInfo;

	public string GetFormatedMoneyText()
	{
		return null;
	}

	public List<StuntInfo> GetStuntsInfo()
	{
		return null;
	}

	private void LoadStuntsInfo()
	{
	}

	public StuntInfo GetStunt(string technicalName)
	{
		return null;
	}

	protected override void Awake()
	{
	}

	protected override void OnDestroy()
	{
	}

	/// <summary>
	/// Runs once, before the first static member access or the first instance.
	/// </summary>
	static GameData()
	{
	}
}
