/*
 * Holds shared static game settings; the static constructor sets their defaults, and resets
 * Time.timeScale to 1, on first access to the class.
 */
using UnityEngine;

public static class CGlobals {
	public static int current_lvl;
	public static bool isNextLevel;
	public static bool isStaring;
	public static bool isTilt;
	public static bool eng_sound;
	public static bool isTaxi;
	static CGlobals()
	{
		isTaxi = false;
		Time.timeScale = 1;
		eng_sound = true;
		isStaring = false;
		isTilt = false;
		current_lvl = 11;
		isNextLevel = false;
	}
}
