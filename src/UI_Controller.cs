/*
 * Connects on-screen buttons to the shared input controller and keeps the health bar, medkit count
 * and ammo text up to date. Each button has a Down method that sets input flags and an Up method
 * that clears them. The bar's fill runs from 0 to 1, and heals and hits set its color from the
 * fill. Menu buttons go through ButtonClicked, which acts after a short real-time delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class UI_Controller : MonoBehaviour {
	
	/// <summary>
	/// Each flag is false between a button's Down and Up calls. While it is false, Update resets
	/// that button's input flags every frame, so they stay set only until the next Update.
	/// </summary>
	private  bool can_pick=true;
	private  bool can_Switch=true;
	private bool can_Fire=true;
	private  bool can_Zoom=true;
	private  bool can_jump=true;
	private bool change_Player=true;

	public GameObject ref_painObj;
	public GameObject ref_pickUP_btn;
	public FPSPlayer ref_FPSPlayer_component;

	public Text ref_bullets;
	public Text ref_painKiller;

	public Image ref_Health;
	private float default_heal_value =25f;// in percentage
	
	void Start () {
		// Registers itself on the shared Game_Controls so other scripts can reach it.
		Singleton<Game_Controls>.Instance.ref_UI_Controller = this;
		ref_Health.color = Color.green;
		update_Health ();
	}
	
	void Update () {

		// Keyboard keys repeat the damage and fire buttons: D deals 10 damage, and F presses and
		// releases fire.
		if (Input.GetKeyDown (KeyCode.D)) {
			ref_FPSPlayer_component.ApplyDamage (10f, null, false);
		}
		if (Input.GetKeyDown (KeyCode.F)) {
			weapon_Fire_Down ();
		}
		if (Input.GetKeyUp (KeyCode.F)) {
			weapon_Fire_UP ();
		}
		if (!can_Switch) {
			// Zeroes the wheel value set by weapon_Switch_Down until the button is released.
			Singleton<Game_Controls>.Instance.ref_input_Controller.mouseWheel=0f;
		}
		if (!can_pick) {
			Singleton<Game_Controls>.Instance.ref_input_Controller.useHold = false;
			ref_pickUP_btn.SetActive (false);
		}
		if (!can_Fire) {
			Singleton<Game_Controls>.Instance.ref_input_Controller.fireHold = false;
			Singleton<Game_Controls>.Instance.ref_input_Controller.firePress = false;
		}
		if (!can_Zoom) {
			Singleton<Game_Controls>.Instance.ref_input_Controller.zoomHold = false;
			Singleton<Game_Controls>.Instance.ref_input_Controller.zoomPress = false;
		}
		if (!can_jump) {
			Singleton<Game_Controls>.Instance.ref_input_Controller.jumpHold = false;
			Singleton<Game_Controls>.Instance.ref_input_Controller.jumpPress = false;
		}
		if (!change_Player) {
			Singleton<Game_Controls>.Instance.ref_input_Controller.toggleCameraDown = false;
		}
	}

	public void reset_HealthBAR()
	{
		// Heals by default_heal_value percent: 25 becomes 0.25, so a fill of 0.5 rises to 0.75 and
		// turns green.
		float val =default_heal_value;
		val /=100;
		ref_Health.fillAmount += val;
		if (ref_Health.fillAmount >= 0.7f) {
			ref_Health.color = Color.green;
		}
		if (ref_Health.fillAmount > 0.4f && ref_Health.fillAmount<0.7f) {
			ref_Health.color = Color.yellow;
		}if (ref_Health.fillAmount <0.4f) {
			ref_Health.color = Color.red;
		}
		ref_FPSPlayer_component.HealPlayer (default_heal_value, false);
	}

	void update_Health()
	{
		// The medkit count is kept in PlayerPrefs and reads as 1 when it was never stored.
		int val = PlayerPrefs.GetInt ("Madikit", 1);
		ref_painKiller.text = val.ToString ();
	}
	public void consume_Health()
	{
		int val = PlayerPrefs.GetInt ("Madikit", 1);
		// A medkit is used only below full health and with at least one left. The stored count
		// then drops by one and the label is refreshed.
		if (ref_Health.fillAmount < 1 && val>0) {
			reset_HealthBAR ();
		PlayerPrefs.SetInt ("Madikit", val - 1);
			update_Health ();
		}
	}

	public void damage_HealthBAR(float damge)
	{
		//one time display if not alreay active
		if (ref_painObj != null) {
			ref_painObj.SetActive (true);
		}
		// Damage is in percent: 10 becomes 0.1, so a fill of 0.75 drops to 0.65 and turns yellow.
		damge /=100;
		ref_Health.fillAmount -= damge;
		// This method has no green branch, so only a heal or Start turns the bar green.
		if (ref_Health.fillAmount > 0.4f && ref_Health.fillAmount<0.7f) {
			ref_Health.color = Color.yellow;
		}if (ref_Health.fillAmount <0.4f) {
			ref_Health.color = Color.red;
		}
		if (ref_Health.fillAmount <=0) {
			Debug.Log ("GAME OVER..");
		}
		// Each hit schedules its own hide, so the overlay can close before a later hit's two
		// seconds are up.
		Invoke ("DeActive_Damage_Splash", 2f);
	}
	void DeActive_Damage_Splash()
	{
		if (ref_painObj != null) {
			ref_painObj.SetActive (false);
		}
		Debug.Log ("Deactiveatedddddddddddddddddddddddddddddddd");
	}

	public void ref_remaimaningBullets(float total_Ammos, float bullets_Left)
	{
		// Written as left/total, so 12 left of 90 shows as 12/90.
		ref_bullets.text = bullets_Left.ToString () + "/" + total_Ammos.ToString ();
	}


	public void weapon_Switch_Down()
	{
		Singleton<Game_Controller>.Instance.ref_FPS_Player.CrosshairGuiTexture.enabled = true;
		// Also shows the crosshair and sets a wheel value that Update clears while can_Switch is
		// false.
		Singleton<Game_Controls>.Instance.ref_input_Controller.mouseWheel=0.1f;
		can_Switch = false;
	}

	public void weapon_Switch_UP()
	{
		Singleton<Game_Controls>.Instance.ref_input_Controller.mouseWheel=0f;
		can_Switch = true;
	}
	public void weapon_Fire_Down()
	{
		Singleton<Game_Controls>.Instance.ref_input_Controller.fireHold = true;
		Singleton<Game_Controls>.Instance.ref_input_Controller.firePress = true;
		can_Fire = false;
	}
	public void weapon_Fire_UP()
	{
		can_Fire = true;
		Singleton<Game_Controls>.Instance.ref_input_Controller.fireHold=false;
		Singleton<Game_Controls>.Instance.ref_input_Controller.firePress=false;
	}
	public void weapon_Zoom_Down()
	{
			// Each zoom press flips the crosshair's visibility.
			if (Singleton<Game_Controller>.Instance.ref_FPS_Player.CrosshairGuiTexture.enabled) {
				Singleton<Game_Controller>.Instance.ref_FPS_Player.CrosshairGuiTexture.enabled=false;
			} else {
				Singleton<Game_Controller>.Instance.ref_FPS_Player.CrosshairGuiTexture.enabled = true;
			}
		Singleton<Game_Controls>.Instance.ref_input_Controller.zoomHold=true;
		Singleton<Game_Controls>.Instance.ref_input_Controller.zoomPress=true;
		can_Zoom = false;
	}
	public void weapon_Zoom_UP()
	{
		can_Zoom = true;
		Singleton<Game_Controls>.Instance.ref_input_Controller.zoomHold=false;
		Singleton<Game_Controls>.Instance.ref_input_Controller.zoomPress=false;
	}
	public void Jump_Pressed()
	{
		Singleton<Game_Controls>.Instance.ref_input_Controller.jumpHold=true;
		Singleton<Game_Controls>.Instance.ref_input_Controller.jumpPress=true;
		can_jump = false;
	}
	public void Jump_UP()
	{
		can_jump = true;
		Singleton<Game_Controls>.Instance.ref_input_Controller.jumpHold=false;
		Singleton<Game_Controls>.Instance.ref_input_Controller.jumpPress=false;
	}

	public void switch_Player_Down()
	{
		Singleton<Game_Controls>.Instance.ref_input_Controller.toggleCameraDown=true;
		change_Player = false;
	}
	public void switch_Player_UP()
	{
		change_Player = true;
		Singleton<Game_Controls>.Instance.ref_input_Controller.toggleCameraDown=false;
	}

	public void invenotry_Pick_Down()
	{
		Singleton<Game_Controls>.Instance.ref_input_Controller.useHold = true;
		can_pick = false;
	}
	public void invenotry_Pick_Up()
	{
		can_pick = true;
		Singleton<Game_Controls>.Instance.ref_input_Controller.useHold=false;
		
		
	}

	public void ButtonClicked(string name)
	{
		StartCoroutine (butttonClick(name));
	}

	IEnumerator butttonClick(string btn_name)
	{
		// WaitForSecondsRealtime ignores timeScale, so buttons still act while the game is paused
		// at timeScale 0.
		yield return new WaitForSecondsRealtime(0.1f);

		switch (btn_name) {
		case "Pause":
			Time.timeScale = 0;
			break;
		case "Resume":
			Time.timeScale =1;
			break;

		case "Home":
			break;

		case "Restart":
			// timeScale carries across scene loads, so it is reset before the current scene is
			// reloaded.
			Time.timeScale =1;
			UnityEngine.SceneManagement.SceneManager.LoadScene (Application.loadedLevelName);
			break;
		case "Next":
			break;
		case "Skip":
			break;

		}
	}
}
