using System.Linq;
using UnityEngine;
using Xunit;

public class BriefingAndPanelTests {

	[Fact]
	public void BriefingReadsItsLevelAndRebasesMissionTwoOntoTheFifteenEntryTables () {
		LionLevel.Open(1, 10);
		DescriptionController briefing = Given.Obj("Briefing").AddComponent<DescriptionController>();
		Host.Frame(0.05f);

		DescriptionModel model = briefing.getDescModel(10);
		Assert.Equal(new object[] { "The Big Fella", "Kill the terrorist", "Take out the terrorist", 1450, 40, 93, 57, 114 },
			new object[] { model.heading, model.title, model.tip, model.first_attempt_score, model.head_shoot_score,
				model.zoom_recommended, model.stability_recommended, model.clipsize_recommended });
		// The normal score is drawn from a range, so any value from 225 to 324 passes.
		Assert.InRange(model.normal_score, 225, 324);
		Assert.Contains(model.motivated_messages, briefing.motivatedMessages);
		// Level 16 lies past the fifteen entries of mission one, so the lookup is expected to
		// index out of the tables.
		Assert.Throws<System.IndexOutOfRangeException>(() => briefing.getDescModel(16));

		// With mission two selected, level 30 is expected to land inside the same fifteen-entry
		// tables instead of throwing as 16 did. Its first-attempt and normal scores read 0 and
		// only the most-wanted score is drawn.
		MissionController.Instance.selectedMission = 2;
		model = briefing.getDescModel(30);
		Assert.Equal(new object[] { "The Mow Down", 0, 0, 124, 76, 114 },
			new object[] { model.heading, model.first_attempt_score, model.normal_score,
				model.zoom_recommended, model.stability_recommended, model.clipsize_recommended });
		Assert.InRange(model.most_wanted_score, 225, 324);
	}

	/// <summary>
	/// The tagged Analytics object with GoogleAnalyticsV3 lets the tests find "Analytics event ..."
	/// lines in Host.log.
	/// </summary>
	static void Level (int mission, int level) {
		LionLevel.Open(mission, level);
		LionLevel.BuildCommon(GameModeHandler.GameMode.Single);
		GameObject analytics = Given.Obj("Analytics");
		analytics.tag = "Analytics";
		analytics.AddComponent<GoogleAnalyticsV3>();
		Host.Frame(0.05f);
	}

	static GameOverClick GameOver (int level) {
		Level(1, level);
		// Set to 3 first so the test can see the game-over panel reset it to 0.
		PlayerPrefs.SetInt("ConsectiveLevel", 3);
		GameObject.Find("UI Root").SendMessage("showGameoverUI");
		Host.Frame(0.05f);
		return Object.FindObjectOfType<GameOverClick>();
	}

	[Fact]
	public void GameOverPanelFreezesTimeShowsItsTipAndItsButtonsLoadTheirScenes () {
		GameOverClick panel = GameOver(4);
		Assert.Equal("UI Root", panel.transform.parent.gameObject.name);
		Assert.True(UniversalController.Instance.gamePlayclick_ref.isGameover);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("Find and kill the Robots before they attacks any one", panel.gameOverTip.text);
		Assert.Equal(0, PlayerPrefs.GetInt("ConsectiveLevel"));
		Assert.True(Camera.main.GetComponent<AudioSource>().mute);
		Assert.Contains("Analytics event LevelStatus / Failed / 4", Host.log);

		panel.restartLevel();
		Assert.Equal(1f, Time.timeScale);
		// Lion_4 is build index 8 and Lion_2 is 6 (see the last test). The expected two lines are
		// the level's opening load plus the restart.
		Assert.Equal(2, Host.log.Count(line => line == "Loaded level 8 Lion_4"));
		// The reload leaves no "UI Root" behind, because Find only sees objects still in the
		// scene.
		Assert.Null(GameObject.Find("UI Root"));

		GameOver(4).QuitToMenu();
		// The game-over menu button expects scene 2, while the level-clear one expects scene 0.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// The unlocked count decides whether a clear is a first clear or a replay. headShot sets both
	/// the 40-coin head-shot score and the flag. Mission one uses the LevelClear prefab and other
	/// missions use LevelClear2.
	/// </summary>
	static LevelClearClicks LevelClear (int mission, int level, int unlocked, bool headShot) {
		Level(mission, level);
		PlayerPrefs.SetInt("unlockedLevelsOfMission" + mission, unlocked);
		BasicScoreHandler.Instance.headShoot = headShot ? 40 : 0;
		UniversalController.Instance.gamePlayclick_ref.is_headShoot = headShot;
		return Given.Panel<LevelClearClicks>(mission == 1 ? "GamePlayUI/LevelClear" : "GamePlayUI/LevelClear2");
	}

	[Fact]
	public void FirstClearPaysTheFirstAttemptBonusUnlocksAndMovesToTheNextLevel () {
		LevelClearClicks panel = LevelClear(1, 3, 3, true);
		// Level 3 with 3 unlocked is a first clear. It pays 1100 plus the 40 head-shot coins, 1140
		// in all, and unlocks level 4.
		Assert.Equal("1100", panel.missionReward.text);
		Assert.Equal(1140, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(4, PlayerPrefs.GetInt("unlockedLevelsOfMission1"));
		Assert.Equal(0, BasicScoreHandler.Instance.headShoot);
		Assert.Equal(1, PlayerPrefs.GetInt("ConsectiveLevel"));
		Assert.Contains("Analytics event LevelStatus / Clear / 3", Host.log);

		panel.nextLevel();
		Assert.Equal(4, MissionController.Instance.selectedLevel);
		Assert.Equal("Lion_4", Application.loadedLevelName);
	}

	[Fact]
	public void ReplaysMostWantedLevelsAndLockedLevelsPayByTheirOwnRules () {
		// With 5 unlocked, level 3 is a replay. It pays a drawn 225 to 324, still adds the 40
		// head-shot coins, and unlocks nothing more.
		LevelClearClicks panel = LevelClear(1, 3, 5, true);
		int reward = int.Parse(panel.missionReward.text);
		Assert.InRange(reward, 225, 324);
		Assert.Equal(reward + 40, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(5, PlayerPrefs.GetInt("unlockedLevelsOfMission1"));

		// Level 17 of mission two with only 1 unlocked is expected to record random_level_2 as 1.
		panel = LevelClear(2, 17, 1, true);
		Assert.Equal(int.Parse(panel.missionReward.text) + 40, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("random_level_2"));

		// Level 6 with 2 unlocked and no head shot is expected to pay nothing.
		LevelClear(1, 6, 2, false);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void NextLevelStopsAtTheLastLionLevelAndTheOtherButtonsLoadTheirScenes () {
		// Level 15 is the last Lion level, so nextLevel stays on it rather than moving to 16.
		LevelClear(1, 15, 15, false).nextLevel();
		Assert.Equal(15, MissionController.Instance.selectedLevel);
		Assert.Equal("Lion_15", Application.loadedLevelName);

		LevelClear(1, 2, 1, false).QuitToMenu();
		Assert.Equal(0, Application.loadedLevel);

		LevelClearClicks panel = LevelClear(1, 2, 1, false);
		// Time is frozen first so the test shows that restartLevel sets timeScale back to 1.
		Time.timeScale = 0;
		panel.restartLevel();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(2, Host.log.Count(line => line == "Loaded level 6 Lion_2"));
		Assert.Null(GameObject.Find("UI Root"));
	}
}
