using UnityEngine;

public class Joystic_Controller : MonoBehaviour {

	public float minX;
	public float maxX;

	public float minY;
	public float maxY;

	public float run_threshold;

	public InputControl ref_input;
	public FPSRigidBodyWalker FPSWalkerComponent;

	public PlayerWeapons PlayerWeaponsComponent;

	void OnEnable()
	{
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
	}

	void OnDisable()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}

	/// <summary>
	/// Unsubscribe.
	/// </summary>
	void OnDestroy()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}

	void Start () {
	
	}
	
	/// <summary>
	/// The end of a drag on the player's joystick clears all holds; other joysticks are ignored.
	/// </summary>
	void On_JoystickMoveEnd(MovingJoystick move)
	{
		if (move.joystickName != "MovingPlayer") {
			return;
		}
		ref_input.leftHold = false;
		ref_input.rightHold = false;
		ref_input.forwardHold = false;
		ref_input.backHold = false;
		ref_input.sprintHold = false;
	}

	void On_JoystickMove(MovingJoystick move)
	{
		// Drags on other joysticks are ignored.
		if (move.joystickName == "MovingPlayer") {

			// Each drag starts from no hold, so a stick back in the dead zone stops the player.
			On_JoystickMoveEnd (move);
			//---------------------------------------
			//USED FOR FORWARD AND BACK WALK. ONLY Y AXIS
			if (move.joystickAxis.y > minY && move.joystickAxis.y < maxY) {
				ref_input.forwardHold = true;
				ref_input.backHold = false;
			} else if (move.joystickAxis.y > maxY) {
				ref_input.forwardHold = true;
				ref_input.backHold = false;
				ref_input.sprintHold = true;
			}

			if (move.joystickAxis.y < -minY && move.joystickAxis.y > -maxY) {
				ref_input.forwardHold = false;
				ref_input.backHold = true;
			} else if (move.joystickAxis.y < -maxY) {
				ref_input.backHold = true;
				ref_input.forwardHold = false;
				ref_input.sprintHold = true;
			}
			//--------------------------------------------------
			//USED FOR LEFT AND RIGHT AXIS
			if (move.joystickAxis.x > minX && move.joystickAxis.x < maxX) {
				ref_input.rightHold = false;
				ref_input.leftHold = true;
			} else if (move.joystickAxis.x > maxX) {
				ref_input.sprintHold = true;
				ref_input.rightHold = false;
				ref_input.leftHold = true;
			}

			if (move.joystickAxis.x < -minX && move.joystickAxis.x > -maxX) {
				ref_input.rightHold = true;
				ref_input.leftHold = false;
			} else if (move.joystickAxis.x < -maxX) {
				ref_input.sprintHold = true;
				ref_input.rightHold = true;
				ref_input.leftHold = false;
			}
		}
	}

}
