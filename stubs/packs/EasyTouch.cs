// Stand-in for the touch joystick and touch area of a touch-input pack: the joystick's static move events with
// the MovingJoystick they carry (Move and MoveEnd are the host's, reporting a drag on a named joystick or its end),
// and TouchScreenVal, a screen Rect that reports how far a touch that began inside it moved since the last frame,
// read from the engine stand-in's touch. Called members only.
using UnityEngine;

public class MovingJoystick
{
	public string joystickName;
	public Vector2 joystickAxis;
}

public static class EasyJoystick
{
	public delegate void JoystickMoveHandler (MovingJoystick move);
	public static event JoystickMoveHandler On_JoystickMove, On_JoystickMoveEnd;

	public static void Move (string name, Vector2 axis) => On_JoystickMove?.Invoke (new MovingJoystick { joystickName = name, joystickAxis = axis });
	public static void MoveEnd (string name) => On_JoystickMoveEnd?.Invoke (new MovingJoystick { joystickName = name });
}

public enum TouchPosition { TopLeft }

public class TouchScreenVal
{
	Rect area;
	bool touched, inside;
	Vector2 last;

	public TouchScreenVal (Rect area, TouchPosition anchor) { this.area = area; }

	// Screen positions count from the top left, as the area's anchor says.
	public Vector2 OnDragDirection (bool dragging)
	{
		var now = new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (!Input.GetMouseButton (0)) {
			touched = false;
			return Vector2.zero;
		}
		if (!touched) {
			touched = true;
			inside = area.Contains (now);
			last = now;
		}
		var moved = inside ? now - last : Vector2.zero;
		last = now;
		return moved;
	}

	public void Draw () { }
}
