/*
 * Scene-level tests that build objects with Given, open a level with LionLevel, advance time with
 * Host.Frame or Host.Play, then assert on positions, component state, Time.timeScale and Host.log.
 * From the assertions, Given.Obj(name, x, z) places an object at (x, 0, z).
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneHelperTests {

	[Fact]
	public void PlacementHelpersPutEnemiesAndVipsOnTheirPoints () {
		LionLevel.Open(1, 1);
		EnemyPos placed = Given.Obj("Placed").AddComponent<EnemyPos>();
		placed.initialPos = new[] { Given.Obj("Start", 3, 0).transform };
		EnemyShooterPosHandler swap = Given.Obj("Swap").AddComponent<EnemyShooterPosHandler>();
		swap.enemy = Given.Obj("Shooter", 1, 1);
		swap.totalPeople = new[] { Given.Obj("Person", 7, 7) };
		GenerateCharacter generate = Given.Obj("Generate").AddComponent<GenerateCharacter>();
		generate.enemy = Given.Template("Gunman");
		generate.vip = Given.Template("Mayor");
		generate.enemyPos = new[] { Given.Obj("EnemySpot", 2, 2) };
		generate.vipPos = new[] { Given.Obj("VipSpot", 5, 5) };
		// One short frame should be enough for every placement helper to have run.
		Host.Frame(0.05f);

		Assert.Equal(new Vector3(3, 0, 0), placed.transform.position);
		// The shooter at (1,0,1) and the person at (7,0,7) are expected to trade positions.
		Assert.Equal(new Vector3(7, 0, 7), swap.enemy.transform.position);
		Assert.Equal(new Vector3(1, 0, 1), swap.totalPeople[0].transform.position);
		// The spawned characters are found by Unity's "(Clone)" suffix on instantiated templates.
		Assert.Equal(new Vector3(2, 0, 2), GameObject.Find("Gunman(Clone)").transform.position);
		Assert.Equal(new Vector3(5, 0, 5), GameObject.Find("Mayor(Clone)").transform.position);
	}

	[Fact]
	public void PointerFollowsItsCivilIdleRunnerRunsAlongItsHeadingAndBloodPoolGrows () {
		LionLevel.Open(1, 1);
		GameObject civil = Given.Obj("Civil", 0, 5);
		EnemyPointingCivil pointer = Given.Obj("Pointer").AddComponent<EnemyPointingCivil>();
		pointer.civil = civil;
		GameObject runner = Given.Obj("Runner");
		runner.AddComponent<Animator>();
		runner.AddComponent<IdleRun>();
		GameObject blood = Given.Obj("Blood");
		blood.AddComponent<Renderer>();
		blood.AddComponent<blood_pool>();
		// After half a second the runner is still expected to be at the origin while the blood
		// pool is partway grown.
		Host.Play(0.5f);
		Assert.Equal(Vector3.zero, runner.transform.position);
		Assert.InRange(blood.transform.localScale.x, 0.011f, 0.029f);

		// The civil moves from (0,0,5) to (5,0,0), so a pointer at the origin should turn to face
		// +x.
		civil.transform.position = new Vector3(5, 0, 0);
		Host.Play(1f);
		Assert.Equal(new Vector3(1, 0, 0), pointer.transform.rotation * Vector3.forward);
		Assert.True(runner.GetComponent<Animator>().GetBool("canRun"));
		Vector3 ran = runner.transform.position;
		Assert.True(ran.z > 0.05f);
		// The runner's heading fixes the x-to-z ratio of its path, whatever distance it covers.
		Assert.Equal(-0.3839f, ran.x / ran.z, 3);
		// By 1.5 seconds in total the pool is expected to sit exactly at 0.03.
		Assert.Equal(new Vector3(0.03f, 0.03f, 0.03f), blood.transform.localScale);
	}

	[Fact]
	public void FirstDontDestroyOutlivesLoadsLoadingPanelPausesAndGameStartStartsTheMusic () {
		LionLevel.Open(1, 1);
		LionLevel.BuildCommon(GameModeHandler.GameMode.Single);
		Given.Obj("Keeper").AddComponent<DontDestroy>();
		Given.Obj("Keeper copy").AddComponent<DontDestroy>();
		GameObject attention = Given.Obj("AttentionPanel");
		GameObject loading = Given.Obj("LoadingPanel");
		loading.AddComponent<LoadingPanel>();
		Host.Play(0.1f);
		Assert.True(Camera.main.GetComponent<AmbientBackGroundMusic>().enabled);
		Assert.Contains("Sound ambient, looping", Host.log);
		// The second DontDestroy object is expected to be removed, leaving only the first.
		Assert.Null(GameObject.Find("Keeper copy"));

		Host.Play(1.5f);
		// By 1.6 seconds in total the loading panel should have paused the game by setting the
		// time scale to zero.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(loading.activeSelf);
		Assert.True(attention.activeSelf);
		// Loading another level should keep the DontDestroy object and drop ordinary scene objects
		// such as the attention panel.
		Application.LoadLevel("Lion_2");
		Assert.NotNull(GameObject.Find("Keeper"));
		Assert.Null(GameObject.Find("AttentionPanel"));
	}

	[Fact]
	public void EquipScriptsEquipRealItemsWithAQualityAndALevelInRange () {
		LionLevel.Open(1, 1);
		InvDatabase database = Given.Obj("Database").AddComponent<InvDatabase>();
		database.items.Add(new InvBaseItem { minItemLevel = 3, maxItemLevel = 5 });
		database.items.Add(new InvBaseItem { minItemLevel = 10, maxItemLevel = 10 });
		GameObject hero = Given.Obj("Hero");
		// The database holds only two items, so ID 7 cannot resolve and is skipped with a warning.
		hero.AddComponent<EquipItems>().itemIDs = new[] { 0, 1, 7 };
		Host.Play(0.1f);
		InvEquipment equipment = hero.GetComponent<InvEquipment>();
		Assert.Equal(new[] { 0, 1 }, equipment.equippedItems.Select(item => item.id));
		Assert.InRange(equipment.equippedItems[0].itemLevel, 3, 5);
		Assert.Equal(10, equipment.equippedItems[1].itemLevel);
		Assert.Contains("Warning: Can't resolve the item ID of 7", Host.log);
		// EquipItems is expected to remove itself after equipping.
		Assert.Null(hero.GetComponent<EquipItems>());

		EquipRandomItem button = Given.Obj("Button").AddComponent<EquipRandomItem>();
		button.equipment = equipment;
		// The click equips a third item, which must reference a real database entry.
		button.gameObject.SendMessage("OnClick");
		InvGameItem picked = equipment.equippedItems[2];
		Assert.Same(database.items[picked.id], picked.baseItem);
		Assert.InRange(picked.itemLevel, picked.baseItem.minItemLevel, picked.baseItem.maxItemLevel);
	}
}
