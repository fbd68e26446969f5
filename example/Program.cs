using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Plays Lion_1 of mission 1 on the engine stand-in. With no argument the lion catches its prey;
/// with "shoot" the player's shot kills the lion first.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		bool shoot = args.Length > 0 && args[0] == "shoot";
		LionLevel.Open(1, 1);
		LionHealth lion = LionLevel.Build();
		if (shoot) {
			Host.Play(2f);
			// What the game's fire code calls when the shot hits.
			lion.Damage(100, true);
		}
		Host.Play(40f);
		PrintLog();

		GameOverClick gameOver = UnityEngine.Object.FindObjectOfType<GameOverClick>();
		LevelClearClicks levelClear = UnityEngine.Object.FindObjectOfType<LevelClearClicks>();
		Console.WriteLine();
		if (gameOver != null)
			Console.WriteLine("Game-over panel under " + gameOver.transform.parent.gameObject.name + ", tip: " + gameOver.gameOverTip.text);
		if (levelClear != null)
			Console.WriteLine("LevelClear panel under " + levelClear.transform.parent.gameObject.name + ", reward: " + levelClear.missionReward.text
				+ ", message: " + levelClear.message.text);
		Console.WriteLine("Coins: " + PlayerPrefs.GetInt("TotalCoins") + ", unlocked level of mission 1: "
			+ PlayerPrefs.GetInt("unlockedLevelsOfMission1", 1) + ", time scale: " + Time.timeScale);
	}

	/// <summary>
	/// The log in order, each kind of line once: lines alike but for their numbers are counted.
	/// </summary>
	static void PrintLog () {
		foreach (IGrouping<string, string> kind in Host.log.GroupBy(line => Regex.Replace(line.Split('\n')[0], "[0-9.]+", "#"))) {
			int n = kind.Count();
			Console.WriteLine(kind.First() + (n > 1 ? "   (" + n + " lines like it)" : ""));
		}
	}
}
