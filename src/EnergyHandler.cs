/*
 * Shared static energy state for the other energy classes; the energy count lives in PlayerPrefs
 * under "Energy" and reads as 8 when unset.
 */
using UnityEngine;

public static class EnergyHandler {
	
	public static bool isTimerActive = true;
	public static int TotalTimeInSecond = 10 * 60;
	public static int EachEnergyTimeInMints = 10;
	public static string EnergyRefillPanelTimer = string.Empty;
	
	public static void SetEnergy(int val)
	{
		PlayerPrefs.SetInt("Energy", val);
	}
	
	public static int GetEnergy()
	{
		int value = PlayerPrefs.GetInt("Energy", 8);
		return value;
	}
}
