/*
 * These tests drive the Wolf and Deer animals with scripted commands ("wait", "player x z", "call
 * Name Method args") and check their Enemy_AI status, mode, animation clip, sounds and the HUD
 * effects of their attacks and deaths. Each test starts from a freshly loaded scene with
 * PlayerPrefs cleared by the SceneTest constructor. Within a test the waits add up, so each
 * assertion depends on the time elapsed since the earlier steps.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Status = Enemy_AI.enemyStatus;
using Mode = Enemy_AI.enemyMode;

public class AnimalTests : SceneTest
{
	[Fact]
	public void FarAnimalPatrolsAndOneWithinThresholdIsAlerted ()
	{
		var wolf = Get<Enemy_AI> ("Wolf");
		var start = wolf.transform.position;
		// With no player nearby for 3 seconds, the wolf must be patrolling calmly and must have
		// moved from where it started.
		Do ("wait 3");
		Assert.Equal ((Status.petroling, Mode.happy, "walk"), (wolf.ref_enemyStatus, wolf.ref_enemyMode, Clip ("Wolf")));
		Assert.NotEqual (start, wolf.transform.position);
		// The player is placed 10 units along x from the wolf, at the same z. Within 0.02 seconds
		// the wolf switches to chasing, while the Deer stays happy, so only the animal in range
		// reacts.
		PlayerNear ("Wolf", 10);
		Do ("wait 0.02");
		Assert.Equal ((Status.chasing, Mode.aggressive), (wolf.ref_enemyStatus, wolf.ref_enemyMode));
		Assert.Equal (Mode.happy, Get<Enemy_AI> ("Deer").ref_enemyMode);
	}

	[Fact]
	public void AttackerChasesAttacksOnceBreaksOffAndChasesAgain ()
	{
		var wolf = Get<Enemy_AI> ("Wolf");
		Do ("wait 1.1");
		PlayerNear ("Wolf", 10);
		// Until advances one frame at a time for up to 3 seconds and returns false if the wolf
		// never starts attacking.
		Assert.True (Until (() => wolf.ref_enemyStatus == Status.attacking, 3));
		Assert.Equal ("attack", Clip ("Wolf"));
		// A single attack takes the health bar from full to 0.9, checked to 3 decimal places.
		Assert.Equal (0.9f, Get<Image> ("Health").fillAmount, 3);
		Do ("wait 0.02");
		// The hit and attack sounds are checked one 0.02 s wait after the attack state appears.
		Assert.Equal ("cage_hit", Get<AudioSource> ("Game_Controller").played.name);
		Assert.Equal ("Wolf_attack", Get<AudioSource> ("Wolf").played.name);
		// Attacking is still true 3.92 s after the check but false at 4.02 s, so the attack phase
		// ends at about 4 seconds.
		Do ("wait 3.9");
		Assert.Equal (Status.attacking, wolf.ref_enemyStatus);
		Do ("wait 0.1");
		Assert.NotEqual (Status.attacking, wolf.ref_enemyStatus);
		Assert.True (Until (() => wolf.ref_enemyStatus == Status.chasing, 30));
		// The bar is still 0.9 after the wolf breaks off and resumes chasing, so that attack phase
		// dealt damage only once.
		Assert.Equal (0.9f, Get<Image> ("Health").fillAmount, 3);
	}

	[Fact]
	public void NonAttackerFleesAndCalmsDownFiveSecondsLater ()
	{
		var deer = Get<Enemy_AI> ("Deer");
		Do ("wait 1.1");
		PlayerNear ("Deer", 10);
		Do ("wait 0.1");
		// A non-attacker responds to the nearby player with fake_petroling, aggressive and the run
		// clip, which is its fleeing behaviour.
		Assert.Equal ((Status.fake_petroling, Mode.aggressive, "run"), (deer.ref_enemyStatus, deer.ref_enemyMode, Clip ("Deer")));
		// The player is moved to (140, -140). Five seconds later the deer is back to a calm walk.
		Do ("player 140 -140", "wait 5");
		Assert.Equal ((Status.petroling, Mode.happy, "walk"), (deer.ref_enemyStatus, deer.ref_enemyMode, Clip ("Deer")));
	}

	[Fact]
	public void ShotTurnsTheAnimalOnThePlayerAndAKillingShotKillsIt ()
	{
		var wolf = Get<Enemy_AI> ("Wolf");
		// 40 damage leaves 60 health, and the 60 applied later brings the total to the 100 that
		// kills it.
		Do ("wait 1.1", "call Wolf ApplyDamage 40", "wait 0.1");
		Assert.Equal ((60f, "hit"), (wolf.health, Clip ("Wolf")));
		Do ("wait 0.5");
		Assert.Equal ((Status.chasing, Mode.aggressive, "run"), (wolf.ref_enemyStatus, wolf.ref_enemyMode, Clip ("Wolf")));

		Do ("call Wolf ApplyDamage 60", "wait 0.1");
		Assert.Equal ((Status.death, "death"), (wolf.ref_enemyStatus, Clip ("Wolf")));
		Assert.True (Active ("Wolf_Blood"));
		Assert.Equal ("Wolf_death", Get<AudioSource> ("Wolf").played.name);
		Assert.Equal (1, Get<Scene_Controller> ("Game_Controller").ref_adding_Die_Enemies);
		Assert.True (Active ("AnimatedScore"));
		// The 50 points first appear only in AnimatedScore. After 0.8 s they move into Score and
		// the animated text is hidden.
		Assert.Equal ("50", Get<Text> ("AnimatedScore").text);
		Assert.Equal ("", Get<Text> ("Score").text);
		Do ("wait 0.8");
		Assert.Equal ("50", Get<Text> ("Score").text);
		Assert.False (Active ("AnimatedScore"));
		// Counting from the killing shot, the corpse still exists at 4.9 s and is gone at 5.1 s.
		Do ("wait 4");
		Assert.NotNull (Program.Find ("Wolf"));
		Do ("wait 0.2");
		Assert.Null (Program.Find ("Wolf"));
	}

	[Fact]
	public void FirstKillOnTheDevicePlaysTheCinematicOnce ()
	{
		// A first kill switches to the Deer camera, hides the fire button and makes the car
		// kinematic. About 4.5 s later the car camera and fire button return.
		Do ("wait 1.1", "call Deer ApplyDamage 100", "wait 0.1");
		Assert.True (Active ("Deer_Camera"));
		Assert.False (Active ("FireButton"));
		Assert.True (Get<Rigidbody> ("Car").isKinematic);
		Assert.True (Get<PlayerWeapons> ("Weapon").enabled);
		Assert.False (Active ("BlackImage") || Active ("CarCamera"));
		Do ("wait 4.5");
		Assert.True (Active ("BlackImage") && Active ("CarCamera") && Active ("FireButton"));

		// PlayerPrefs are not cleared within a test, so this second kill counts as a later kill on
		// the same device and shows no Wolf camera.
		Do ("call Wolf ApplyDamage 100", "wait 0.1");
		Assert.False (Active ("Wolf_Camera"));
		Assert.True (Active ("FireButton"));
	}
}
