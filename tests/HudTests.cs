/*
 * These tests call the HUD's public methods through "call HUD ..." and check the Health image's
 * fill and colour, the Pain splash, the medkit count under the PlayerPrefs key "Madikit", the
 * InputControl flags, the bullet text and pausing. Health looks up the image again on each access.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : SceneTest
{
	Image Health => Get<Image> ("Health");

	[Fact]
	public void HitsLowerTheBarWithItsColoursAndThePainSplash ()
	{
		// 35 damage gives a 0.65 fill and yellow. Pressing D then costs 0.10, leaves the player 90
		// hit points and shows Pain again. Another 20 gives 0.35 and turns the bar red.
		Do ("call HUD damage_HealthBAR 35");
		Assert.Equal ((0.65f, Color.yellow), (Health.fillAmount, Health.color));
		Assert.True (Active ("Pain"));
		Do ("wait 2.1");
		Assert.False (Active ("Pain"));
		Do ("key D");
		Assert.Equal (0.55f, Health.fillAmount, 3);
		Assert.Equal (90, Get<FPSPlayer> ("Player").hitPoints);
		Assert.True (Active ("Pain"));
		Do ("call HUD damage_HealthBAR 20");
		Assert.Equal (0.35f, Health.fillAmount, 3);
		Assert.Equal (Color.red, Health.color);
	}

	[Fact]
	public void MedkitHealsAQuarterWhileAnyAreLeft ()
	{
		// At full health a medkit is not used: the fill stays 1 and the count stays at its default
		// of 1. After 50 damage it heals 0.25, to 0.75 green, and the count drops to 0. With none
		// left, the next 50 damage leaves 0.25.
		Do ("call HUD consume_Health");
		Assert.Equal ((1f, 1), (Health.fillAmount, PlayerPrefs.GetInt ("Madikit", 1)));
		Do ("call HUD damage_HealthBAR 50", "call HUD consume_Health");
		Assert.Equal ((0.75f, Color.green), (Health.fillAmount, Health.color));
		Assert.Equal ((0, "0"), (PlayerPrefs.GetInt ("Madikit", 1), Get<Text> ("Medkit").text));
		Do ("call HUD damage_HealthBAR 50", "call HUD consume_Health");
		Assert.Equal (0.25f, Health.fillAmount, 3);
	}

	[Fact]
	public void ButtonsSetTheControllerInputUntilTheNextFrame ()
	{
		var input = Get<InputControl> ("Game_Controls");
		var crosshair = Get<FPSPlayer> ("Player").CrosshairGuiTexture;
		// The button handlers set the input flags and enable the crosshair. One 0.02 s wait later
		// every flag is cleared again and PickUp is not active.
		Do ("call HUD weapon_Fire_Down", "call HUD weapon_Zoom_Down", "call HUD Jump_Pressed",
			"call HUD weapon_Switch_Down", "call HUD switch_Player_Down", "call HUD invenotry_Pick_Down");
		Assert.True (input.fireHold && input.firePress && input.zoomHold && input.zoomPress && input.jumpHold && input.jumpPress);
		Assert.True (input.toggleCameraDown && input.useHold && input.mouseWheel > 0 && crosshair.enabled);
		Do ("wait 0.02");
		Assert.False (input.fireHold || input.firePress || input.zoomHold || input.zoomPress || input.jumpHold || input.jumpPress);
		Assert.False (input.toggleCameraDown || input.useHold || input.mouseWheel > 0 || Active ("PickUp"));

		// Pressing zoom again after releasing it turns the crosshair off, so zoom presses toggle
		// it.
		Do ("call HUD weapon_Zoom_UP", "call HUD Jump_UP", "call HUD weapon_Fire_UP", "wait 0.02", "call HUD weapon_Zoom_Down");
		Assert.False (crosshair.enabled);
	}

	[Fact]
	public void BulletsTextShowsLeftOfTotal ()
	{
		// The first argument is the total and the second the bullets left, so 60 and 12 show as
		// "12/60".
		Do ("call HUD ref_remaimaningBullets 60 12");
		Assert.Equal ("12/60", Get<Text> ("Bullets").text);
	}

	[Fact]
	public void PauseResumeAndRestart ()
	{
		Do ("call HUD ButtonClicked Pause", "wait 0.2");
		Assert.Equal (0, Time.timeScale);
		Do ("call HUD ButtonClicked Resume", "wait 0.2");
		Assert.Equal (1, Time.timeScale);
		var wolf = Program.Find ("Wolf");
		// A restart while paused sets the time scale back to 1 and reloads the scene. The old Wolf
		// reference then compares equal to null, a new Wolf exists, and health starts full again,
		// as the 0.9 after one press of D shows.
		Do ("call HUD ButtonClicked Pause", "wait 0.2", "call HUD ButtonClicked Restart", "wait 0.2");
		Assert.Equal (1, Time.timeScale);
		Assert.True (wolf == null);
		Assert.NotNull (Program.Find ("Wolf"));
		Do ("key D");
		Assert.Equal (0.9f, Health.fillAmount, 3);
	}
}
