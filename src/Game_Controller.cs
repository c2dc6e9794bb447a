using UnityEngine;

/// <summary>
/// Holds the scene's controllers and the player, for Enemy_AI, UI_Controller and the store.
/// </summary>
public class Game_Controller : Singleton<Game_Controller>
{
	public Scene_Controller ref_Scene_Controller;
	public GP_Buttons_Handler ref_gpButtonsHandler;
	public UI_Controller ref_UIController;
	public Sound_Controller ref_soundController;
	public Store_Inventory ref_Store_Inventory;
	public GameObject ref_Player;
	public FPSPlayer ref_FPS_Player;
}
