// Stand-in for the FPS controller pack: the input holder that the HUD and the joystick set, the player whose hit
// points the HUD shows, and the walker and weapons components that the scene wires. Called members only.
using System;
using UnityEngine;

public class InputControl : MonoBehaviour
{
	public bool fireHold, firePress, zoomHold, zoomPress, jumpHold, jumpPress, useHold, toggleCameraDown;
	public bool forwardHold, backHold, leftHold, rightHold, sprintHold;
	public float mouseWheel;
}

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100, maximumHitPoints = 100;
	public GUITexture CrosshairGuiTexture;

	// The hit shows on the HUD, which others reach through Game_Controls (UI_Controller's Start).
	public void ApplyDamage (float damage, Transform attacker, bool melee)
	{
		hitPoints -= damage;
		Singleton<Game_Controls>.Instance.ref_UI_Controller.damage_HealthBAR (damage * 100 / maximumHitPoints);
	}

	public void HealPlayer (float amount, bool silent)
	{
		hitPoints = Math.Min (hitPoints + amount, maximumHitPoints);
	}
}

public class FPSRigidBodyWalker : MonoBehaviour { }
public class PlayerWeapons : MonoBehaviour { }
