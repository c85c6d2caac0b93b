using UnityEngine;
using System.Collections;

/// <summary>
/// The game's shared data: the rank of each craft, the craft chosen in the menu and the dollars
/// earned in this mission.
/// </summary>
public class AppLevelData
{
	private static AppLevelData instance;
	/// <summary>
	/// Craft name, which is also its PlayerPrefs key, to rank, in the order of the store.
	/// </summary>
	public static Hashtable HelicoptersRank = new Hashtable { { "Gunship", 1 }, { "BlackHawk", 2 }, { "Mi24", 3 }, { "Tiger", 4 }, { "F16", 5 } };
	public static string PlayerHelicopter = "Gunship";
	public static int doller;
	public static int RocketPosRight;
	public const string MI24_LOCKED_KEY = "Mi24Locked";

	public static AppLevelData GetInstance ()
	{
		if (instance == null)
			instance = new AppLevelData ();
		return instance;
	}

	/// <summary>
	/// Sizes are given for a screen 1280 pixels wide. For example, 40 on a 640-wide screen gives 20.
	/// </summary>
	public static int GetFontSize (int size)
	{
		return size * Screen.width / 1280;
	}
}
