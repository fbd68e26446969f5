using System.Linq;
using UnityEngine;

/// <summary>
/// Does the host's part for a gameplay level: loads the scene as the menu would and builds the
/// objects that its scene file would hold, with their inspector fields.
/// </summary>
public static class LionLevel {

	/// <summary>
	/// The build's scene list: five menu scenes (placeholder names), then Lion_1 to Lion_30 at
	/// indexes 5 to 34.
	/// </summary>
	public static readonly string[] Scenes = new[] { "Menu_A", "Menu_B", "Menu_C", "Menu_D", "Menu_E" }
		.Concat(Enumerable.Range(1, 30).Select(n => "Lion_" + n)).ToArray();

	/// <summary>
	/// Blank placeholders for the clips that the scripts play by name.
	/// </summary>
	public static readonly string[] Sounds = { "lion_roar", "maleHelp", "civilDie", "missionFailed", "lion_hit",
		"LevelUp", "btnClick", "enemyFire", "femaleDie", "magic" };

	/// <summary>
	/// Clears the engine, loads the level's scene and sets the mission and level, as the menu does.
	/// </summary>
	public static void Open (int mission, int level) {
		Host.Reset();
		golden_bullet_mover.is_golden_bullet = false;
		Host.scenes = Scenes;
		Application.LoadLevel("Lion_" + level);
		MissionController.Instance.selectedMission = mission;
		MissionController.Instance.selectedLevel = level;
	}

	/// <summary>
	/// What every gameplay scene holds: the UI root, the sound handler, the main camera with its
	/// music, the descriptions, the mode handler and the fire interface.
	/// </summary>
	public static void BuildCommon (GameModeHandler.GameMode mode) {
		new GameObject("UI Root").AddComponent<GamePlayClick>();
		GameObject sound = new GameObject("SoundHandler");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<GamePlaySoundHandler>().clips = Sounds.Select(n => new AudioClip { name = n }).ToArray();
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>().clip = new AudioClip { name = "ambient" };
		camera.AddComponent<AmbientBackGroundMusic>().enabled = false;
		camera.AddComponent<GameStartSound>();
		new GameObject("DescriptionController").AddComponent<DescriptionController>();
		new GameObject("GameModeHandler").AddComponent<GameModeHandler>().SelectedMode = mode;
		new GameObject("FireInterface").AddComponent<FireInterface>();
	}

	public static GameObject Point (string tag, float x, float z) {
		GameObject point = new GameObject(tag) { tag = tag };
		point.transform.position = new Vector3(x, 0, z);
		return point;
	}

	/// <summary>
	/// A standing civil; a fake one runs to its own FixedFakeDest point when the lion attacks.
	/// </summary>
	public static GameObject Civil (string name, float x, float z, bool fake) {
		GameObject civil = Point("Civil", x, z);
		civil.name = name;
		civil.AddComponent<Animator>();
		civil.AddComponent<NavMeshAgent>().speed = 0.17f;
		civil.AddComponent<CivillionAI>().fakeCivil = fake;
		if (fake)
			civil.AddComponent<FixedFakeDest>().dest = Point("FakeDest", x - 6, z + 6);
		return civil;
	}

	/// <summary>
	/// A lion or robot: tagged LionEnemy, it spawns at a LionSpawnPoints point and picks its prey
	/// after chooseAfter seconds.
	/// </summary>
	public static GameObject Lion (string name, float chooseAfter) {
		GameObject lion = new GameObject(name) { tag = "LionEnemy" };
		lion.AddComponent<Animator>();
		lion.AddComponent<NavMeshAgent>().speed = 0.2f;
		lion.AddComponent<LionController>().lion_CanChooseTarget = chooseAfter;
		return lion;
	}

	/// <summary>
	/// The lion level: one spawn point, one walk target, one place for civils to run to, a real and a
	/// fake civil, and the lion in Single mode.
	/// </summary>
	public static LionHealth Build () {
		BuildCommon(GameModeHandler.GameMode.Single);
		Point("LionSpawnPoints", 0, 0);
		Point("LionWalkTargets", 5, 0);
		Point("civilRunning", 14, 10);
		Civil("Civil 1", 10, 5, false);
		Civil("Civil 2", -5, 5, true);
		return Lion("Lion", 5f).AddComponent<LionHealth>();
	}
}
