// Stand-in for EasyTouch's joystick, which can't be had here: the host moves the stick with Move,
// which raises the static events that the scripts listen to.
using UnityEngine;

public class MovingJoystick {
	public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour {
	public delegate void JoystickMoveHandler(MovingJoystick move);
	public static event JoystickMoveHandler On_JoystickMove;
	public static event JoystickMoveHandler On_JoystickMoveEnd;

	public Vector2 joystickAxis;

	/// <summary>
	/// Moves the stick to axis; (0, 0) lets it go.
	/// </summary>
	public void Move(Vector2 axis) {
		joystickAxis = axis;
		MovingJoystick move = new MovingJoystick { joystickAxis = axis };
		if (axis.x == 0 && axis.y == 0) {
			if (On_JoystickMoveEnd != null) On_JoystickMoveEnd(move);
		}
		else if (On_JoystickMove != null) On_JoystickMove(move);
	}
}
