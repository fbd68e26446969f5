/*
 * Puts each enemy script into a mission 2, level 20 scene and runs simulated seconds with
 * Host.Play. At set times it checks animator flags, NavMeshAgent speeds, positions and whether a
 * GameOverClick panel has appeared. Each test calls Level() before adding characters. The helpers
 * put the enemy at the origin and its EnemyTarget point at a chosen x, so arrival is tested by
 * distance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests {

	static void Level () {
		LionLevel.Open(2, 20);
		LionLevel.BuildCommon(GameModeHandler.GameMode.Single);
	}

	/// <summary>
	/// The EnemyTarget point is created before the enemy, at (targetX, 0), and the enemy itself
	/// sits at the origin.
	/// </summary>
	static GameObject Enemy (string tag, float targetX) {
		LionLevel.Point("EnemyTarget", targetX, 0);
		GameObject enemy = Given.Obj("Enemy");
		enemy.tag = tag;
		enemy.AddComponent<Animator>();
		enemy.AddComponent<NavMeshAgent>();
		return enemy;
	}

	static GameObject Vip () {
		GameObject vip = Given.Obj("VIP", 0, 3);
		vip.AddComponent<Animator>();
		vip.AddComponent<CivilBehavior>();
		return vip;
	}

	static bool Anim (GameObject character, string parameter) {
		return character.GetComponent<Animator>().GetBool(parameter);
	}

	[Fact]
	public void RunawayReachingItsTargetBringsTheGameOverPanel () {
		Level();
		GameObject enemy = Enemy("Enemy", 2f);
		enemy.AddComponent<EnemyLookAndRun>();
		// By 5.5 s the runaway only looks. By 6.5 s it runs at speed 0.7. By 13 s it stands within
		// 0.01 of (2, 0, 0) and the game is over.
		Host.Play(5.5f);
		Assert.True(Anim(enemy, "canLook"));
		Assert.False(Anim(enemy, "canRun"));
		Host.Play(1f);
		Assert.True(Anim(enemy, "canRun"));
		Assert.Equal(0.7f, enemy.GetComponent<NavMeshAgent>().speed);
		Host.Play(6.5f);
		Assert.True(Vector3.Distance(new Vector3(2, 0, 0), enemy.transform.position) < 0.01f);
		Assert.True(Given.Shows<GameOverClick>());
	}

	[Fact]
	public void UntaggedRunawayOrOneUnderAGoldenBulletNeverRuns () {
		Level();
		GameObject enemy = Enemy("Untagged", 2f);
		enemy.AddComponent<EnemyLookAndRun>();
		Host.Play(20f);
		Assert.False(Anim(enemy, "canRun"));
		Assert.False(Given.Shows<GameOverClick>());

		Level();
		enemy = Enemy("Enemy", 2f);
		enemy.AddComponent<EnemyLookAndRun>();
		// Setting the static flag mid-scene is expected to freeze the runaway at the origin and
		// slow its animator to 0.1.
		golden_bullet_mover.is_golden_bullet = true;
		Host.Play(20f);
		Assert.Equal(Vector3.zero, enemy.transform.position);
		Assert.Equal(0.1f, enemy.GetComponent<Animator>().speed);
		Assert.False(Given.Shows<GameOverClick>());
	}

	[Fact]
	public void AssassinWalksTalksShootsTheVipAndRunsToHide () {
		Level();
		GameObject vip = Vip();
		GameObject enemy = Enemy("Enemy", 0.5f);
		EnemySingleShootHitVIP assassin = enemy.AddComponent<EnemySingleShootHitVIP>();
		assassin.vipMan = vip;
		assassin.pistol = Given.Obj("Pistol");
		assassin.hide = LionLevel.Point("Hide", -3, 0);
		// Timeline: by 6 s the assassin walks and talks at x = 0.5 with the pistol hidden. By 20 s
		// it shows the pistol and hits. The VIP dies between 20 and 22 s. By 26.5 s it hides
		// toward x = -3 and the game is over.
		Host.Play(6f);
		Assert.True(Anim(enemy, "canWalk") && Anim(enemy, "canTalk"));
		Assert.True(Vector3.Distance(new Vector3(0.5f, 0, 0), enemy.transform.position) < 0.01f);
		Assert.False(assassin.pistol.activeSelf);

		Host.Play(14f);
		Assert.True(assassin.pistol.activeSelf && Anim(enemy, "canHit"));
		Assert.False(Anim(vip, "canDie"));
		Host.Play(2f);
		Assert.True(Anim(vip, "canDie"));

		Host.Play(4.5f);
		Assert.True(Anim(enemy, "canHide"));
		Assert.True(enemy.transform.position.x < 0f);
		Assert.True(Given.Shows<GameOverClick>());
	}

	[Fact]
	public void MostWantedAssassinFiresTheVipDiesThenItDiesAndTheGameIsOver () {
		Level();
		GameObject vip = Vip();
		GameObject enemy = Enemy("Enemy", 0.5f);
		MostWantedEnemyHitVIP assassin = enemy.AddComponent<MostWantedEnemyHitVIP>();
		assassin.vipMan = vip;
		assassin.vipPOs = vip;
		assassin.pistol = Given.Obj("Pistol");
		// A second EnemyTarget at x = -0.5 joins the one at 0.5. Instantiate remaps only
		// references inside the enemy, so the five clones share the same VIP and pistol.
		LionLevel.Point("EnemyTarget", -0.5f, 0);
		GameObject[] others = Enumerable.Range(0, 5).Select(i => (GameObject)Object.Instantiate(enemy)).ToArray();
		Host.Play(16.5f);
		Assert.False(Anim(enemy, "canWalk"));
		Host.Play(4.5f);
		Assert.True(Anim(enemy, "canLook"));
		// The assassin ends at one of the two targets, so |x| is about 0.5, while at least one
		// clone heads to the negative one.
		Assert.InRange(System.Math.Abs(enemy.transform.position.x), 0.49f, 0.5f);
		Assert.Contains(others, other => other.transform.position.x < 0f);
		Assert.False(assassin.pistol.activeSelf);

		// At 29 s the pistol fires and the VIP is dead. The assassin dies after another 6 s and
		// the game ends.
		Host.Play(8f);
		Assert.True(assassin.pistol.activeSelf && Anim(enemy, "canFire"));
		Assert.True(Anim(vip, "canDie"));
		Assert.False(Anim(enemy, "canDie"));
		Host.Play(6f);
		Assert.True(Anim(enemy, "canDie"));
		Assert.True(Given.Shows<GameOverClick>());
	}

	[Fact]
	public void MagicianVanishesReappearsAndItsDisguiseEndsTheGame () {
		Level();
		GameObject magician = Given.Obj("Magician");
		magician.tag = "IdleEnemy";
		magician.AddComponent<Animator>();
		Magecican magic = Given.Obj("Magic").AddComponent<Magecican>();
		magic.magecian = magician;
		// The particle templates sit under an inactive holder, so only their "(Clone)" copies can
		// be found by name.
		magic.pos = new[] { Given.Obj("Spot", 4, 4) };
		magic.hideParticles = Given.Template("Smoke");
		magic.appearParticles = Given.Template("Sparks");
		LooKMagecian crowd = Given.Obj("Crowd", 5, 0).AddComponent<LooKMagecian>();
		crowd.magecian = magician;
		Host.Play(5.5f);
		// The crowd at (5, 0) turns to face the magician at the origin, so its forward axis
		// becomes -x.
		Assert.Equal(new Vector3(-1, 0, 0), crowd.transform.rotation * Vector3.forward);
		Assert.False(magician.activeSelf);
		Assert.NotNull(GameObject.Find("Smoke(Clone)"));

		Host.Play(4f);
		Assert.True(magician.activeSelf);
		Assert.Equal(new Vector3(4, 0, 4), magician.transform.position);
		Assert.NotNull(GameObject.Find("Sparks(Clone)"));
		Vector3 last = new Vector3(-4, 0, 4);
		magic.pos = new[] { magic.pos[0], Given.Obj("Last spot", last.x, last.z) };
		// The loop ends once the magician stands on the new spot, and allows up to twelve 9 s
		// rounds for it to reappear there.
		for (int appearance = 0; appearance < 12 && magician.transform.position != last; appearance++)
			Host.Play(9f);
		Assert.Equal(last, magician.transform.position);

		// A disguise hides and untags the magician at once. It stays hidden and the game-over
		// panel follows within 3.5 s.
		magic.disguise();
		Assert.False(magician.activeSelf);
		Assert.Equal("Untagged", magician.tag);
		Host.Play(3.5f);
		Assert.False(magician.activeSelf);
		Assert.True(Given.Shows<GameOverClick>());
	}
}
