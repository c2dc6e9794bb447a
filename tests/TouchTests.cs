/*
 * These tests send joystick and drag commands and check the InputControl hold flags and the
 * camera's local angles.
 */
using UnityEngine;
using Xunit;

public class TouchTests : SceneTest
{
	[Fact]
	public void JoystickWalksAndSprintsThePlayerUntilItsEnd ()
	{
		var input = Get<InputControl> ("Game_Controls");
		// Half the joystick's forward range sets only forward. At 0.9 the move becomes a sprint. A
		// positive x sets left and a negative x sets right, while sprinting stays on at -0.9.
		Do ("joystick MovingPlayer 0 0.5");
		Assert.Equal ((true, false, false), (input.forwardHold, input.backHold, input.sprintHold));
		Do ("joystick MovingPlayer 0 0.9", "joystick MovingPlayer 0.5 0.05");
		Assert.Equal ((false, false, true), (input.forwardHold, input.sprintHold, input.leftHold));
		Do ("joystick MovingPlayer -0.9 -0.5");
		Assert.Equal ((false, true, true, false, true), (input.forwardHold, input.backHold, input.rightHold, input.leftHold, input.sprintHold));
		Do ("joystick-end MovingPlayer");
		Assert.False (input.forwardHold || input.backHold || input.leftHold || input.rightHold || input.sprintHold);
		// Only the MovingPlayer joystick drives movement, so this input leaves every flag clear.
		Do ("joystick Other 0.5 0.5");
		Assert.False (input.forwardHold || input.leftHold);
	}

	[Fact]
	public void DragOnTheLeftOfTheScreenAimsTheCameraWithPitchClamped ()
	{
		var camera = Program.Find ("Camera").transform;
		// A drag of 100 px right and 100 px down turns the camera to 25 degrees pitch and 25 yaw.
		// An 800 px upward drag stops the pitch at -60. A drag starting at x 1500 is ignored.
		Do ("drag 100 500 200 400");
		Assert.Equal (new Vector3 (25, 25, 0), camera.localEulerAngles);
		Do ("drag 100 100 100 900");
		Assert.Equal (new Vector3 (-60, 25, 0), camera.localEulerAngles);
		Do ("drag 1500 500 1800 300");
		Assert.Equal (new Vector3 (-60, 25, 0), camera.localEulerAngles);
	}
}
