/*
 * Plays lion and robot levels through LionLevel and the Host clock. It covers a lion hunting the
 * real civil, a lion's death and the level clear, the golden bullet's hold, and a robot wave
 * spawned from an inactive template. Timings are checked in windows, such as nothing at 3.9 s and
 * the panel by 4.2 s, so each check falls after a delayed call.
 */
using UnityEngine;
using Xunit;

public class LionTests {

	[Fact]
	public void LionHuntsARealCivilWhileTheOthersFleeAndItsCatchEndsTheGame () {
		LionLevel.Open(1, 1);
		LionLevel.Build();
		// A second lion reaches the same prey once the fire interface is hidden.
		LionLevel.Lion("Second lion", 5f);
		GameObject lion = GameObject.Find("Lion"), prey = GameObject.Find("Civil 1"), fake = GameObject.Find("Civil 2");
		// Civil 1 is the real prey and Civil 2 the fake one that only flees to FakeDest.
		Host.Frame(0.05f);
		Assert.True(Vector3.Distance(lion.transform.position, Vector3.zero) < 0.02f);
		Assert.True(lion.GetComponent<Animator>().GetBool("canWalk"));

		// By 5.5 s the lion has picked its prey. It runs at speed 1, the prey is slowed to 0.3 and
		// the fake civil runs.
		Host.Play(5.5f);
		Assert.True(lion.GetComponent<Animator>().GetBool("canRun"));
		Assert.Equal(1f, lion.GetComponent<NavMeshAgent>().speed);
		Assert.Equal(0.3f, prey.GetComponent<NavMeshAgent>().speed);
		Assert.True(fake.GetComponent<Animator>().GetBool("canRun"));

		// By 40.5 s the prey is dead and untagged, the fake civil stands on FakeDest, the fire
		// interface is gone and the game is over with no error logged.
		Host.Play(35f);
		Assert.True(prey.GetComponent<Animator>().GetBool("canDie"));
		Assert.Equal("Untagged", prey.tag);
		Assert.False(fake.GetComponent<Animator>().GetBool("canDie"));
		Assert.Equal(GameObject.Find("FakeDest").transform.position, fake.transform.position);
		Assert.Null(GameObject.Find("FireInterface"));
		Assert.True(UniversalController.Instance.gamePlayclick_ref.civillionDown);
		Assert.True(Given.Shows<GameOverClick>());
		Assert.False(Given.Errors());
	}

	[Fact]
	public void LionDiesAtZeroHealthAndOnlyTheLastLionClearsTheLevel () {
		LionLevel.Open(1, 1);
		LionHealth health = LionLevel.Build();
		LionAIHandler events = health.gameObject.AddComponent<LionAIHandler>();
		events.anim = health.GetComponent<Animator>();
		events.anum = health.gameObject.AddComponent<Animation>();
		// The animation starts disabled so the test shows that the canAnimalwalk message turns it
		// on.
		events.anum.enabled = false;
		Host.Play(2f);
		health.gameObject.SendMessage("canAnimalwalk");
		Assert.True(events.anum.enabled);

		// 50 damage leaves the lion tagged and alive. Another 60 takes it to zero health, untags
		// it and starts its death.
		health.Damage(50, true);
		Assert.Equal("LionEnemy", health.tag);
		health.Damage(60, false);
		Assert.Equal("Untagged", health.tag);
		Assert.True(health.GetComponent<Animator>().GetBool("canDie"));
		Host.Play(6f);
		// Six seconds after that death there is still no clear panel, and Civil 1 is no longer
		// held at 0.3.
		Assert.False(Given.Shows<LevelClearClicks>());
		Assert.NotEqual(0.3f, GameObject.Find("Civil 1").GetComponent<NavMeshAgent>().speed);

		health.Damage(10, true);
		// The clear panel is expected after 3.9 s and by 4.2 s from the last hit.
		Host.Play(3.9f);
		Assert.False(Given.Shows<LevelClearClicks>());
		Host.Play(0.3f);
		Assert.True(Given.Shows<LevelClearClicks>());
	}

	[Fact]
	public void GoldenBulletHoldsTheLionBeforeItPicksItsPrey () {
		LionLevel.Open(1, 1);
		LionLevel.Build();
		Host.Play(2f);
		// The bullet comes at 2 s, before the prey is picked, so the lion never runs and it and
		// Civil 1 crawl at 0.001.
		golden_bullet_mover.is_golden_bullet = true;
		Host.Play(10f);
		Assert.Equal(0.001f, GameObject.Find("Lion").GetComponent<NavMeshAgent>().speed);
		Assert.False(GameObject.Find("Lion").GetComponent<Animator>().GetBool("canRun"));
		Assert.Equal(0.001f, GameObject.Find("Civil 1").GetComponent<NavMeshAgent>().speed);
	}

	/// <summary>
	/// The robot prefab: a LionController under another name, with Enemyhealth, its three fires, its
	/// slider and the fake model that replaces it when it dies.
	/// </summary>
	static GameObject Robot () {
		GameObject robot = LionLevel.Lion("Robot", 100f);
		// Under an inactive holder the robot acts as a prefab. Its parts are children, so
		// Instantiate points each clone's Enemyhealth at that clone's own parts, while the fake
		// model stays shared.
		robot.transform.parent = Given.Obj("Assets", active: false).transform;
		Enemyhealth health = robot.AddComponent<Enemyhealth>();
		health.F_chest = Part(robot, "F_chest");
		health.F_left = Part(robot, "F_left");
		health.F_right = Part(robot, "F_right");
		health.centrePos = Part(robot, "Centre");
		health.slider = Part(robot, "Slider").AddComponent<UISlider>();
		health.fakeModel = Given.Template("FakeModel");
		return robot;
	}

	static GameObject Part (GameObject robot, string name) {
		GameObject part = Given.Obj(name);
		part.transform.parent = robot.transform;
		return part;
	}

	[Fact]
	public void RobotWaveComesOnceAndTheLastRobotKilledClearsTheLevel () {
		LionLevel.Open(1, 5);
		LionLevel.BuildCommon(GameModeHandler.GameMode.Multiple);
		LionLevel.Point("LionSpawnPoints", 0, 0);
		LionLevel.Point("civilRunning", 14, 10);
		LionLevel.Civil("Civil 1", 10, 5, false);
		GameModeHandler mode = Object.FindObjectOfType<GameModeHandler>();
		mode.bot2 = Robot();
		Host.Frame(0.05f);
		// Two calls are expected to yield one wave. No robot is tagged at 3.5 s, and eight are
		// tagged by 4.5 s.
		mode.GenerateRobots(5);
		mode.GenerateRobots(5);
		Host.Play(3.5f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("LionEnemy"));
		Host.Play(1f);
		GameObject[] robots = GameObject.FindGameObjectsWithTag("LionEnemy");
		Assert.Equal(8, robots.Length);
		Assert.Equal(8, mode.Lions_limit);

		Enemyhealth first = robots[0].GetComponent<Enemyhealth>();
		// A robot starts at 100. After 40 the slider reads 0.6 and the chest fire shows. After 80
		// the side fires show too. After 100 the slider is at 0, yet the robot stays tagged until
		// one more point kills it.
		first.DamageRobot(40, false);
		Assert.Equal(new[] { true, false, false }, new[] { first.F_chest.activeSelf, first.F_left.activeSelf, first.F_right.activeSelf });
		Assert.Equal(0.6f, first.slider.value, 3);
		first.DamageRobot(40, false);
		Assert.True(first.F_left.activeSelf && first.F_right.activeSelf);
		first.DamageRobot(20, true);
		Assert.Equal(0f, first.slider.value);
		Assert.Equal("LionEnemy", first.tag);
		first.DamageRobot(1, true);
		Host.Frame(0.05f);
		// The == operator is used because a destroyed object compares equal to null.
		Assert.True(robots[0] == null);
		Assert.NotNull(GameObject.Find("FakeModel(Clone)"));
		Assert.Equal(7, mode.Lions_limit);
		Host.Play(5f);
		Assert.False(Given.Shows<LevelClearClicks>());

		for (int i = 1; i < 8; i++)
			robots[i].GetComponent<Enemyhealth>().DamageRobot(101, i == 7);
		Host.Play(3.9f);
		Assert.False(Given.Shows<LevelClearClicks>());
		Host.Play(0.3f);
		Assert.True(Given.Shows<LevelClearClicks>());
		Assert.False(Given.Errors());
	}
}
