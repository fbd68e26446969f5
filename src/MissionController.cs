using UnityEngine;

/// <summary>
/// The mission and level the player picked. Mission 1 holds levels Lion_1 to Lion_15 and mission 2
/// the most-wanted levels 16 to 30. Both start at 1, as for a level played straight from its scene,
/// and outlive scene loads.
/// </summary>
public class MissionController : Singleton<MissionController> {

	public int selectedMission = 1;
	public int selectedLevel = 1;

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Raises the unlocked level count of the selected mission by one; it starts at 1.
	/// </summary>
	public void UnLockedNextLevel () {
		string key = "unlockedLevelsOfMission" + selectedMission;
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 1) + 1);
	}

	/// <summary>
	/// Mission 1 is always open; mission 2 opens once level 15 of mission 1 is cleared.
	/// </summary>
	public int GetTotalUnlockedMissions () {
		return PlayerPrefs.GetInt("unlockedLevelsOfMission1", 1) > 15 ? 2 : 1;
	}
}
