/*
 * Turns this transform from joystick input. Joystick events store the current axis, and
 * FixedUpdate adds it to the pitch and yaw angles, clamps them and eases the local rotation toward
 * them.
 */
using UnityEngine;

public class HunterRotationControll : MonoBehaviour {
	
	public float MinTForceToMove = 10.0f;
	public float rotationX = 100;
	public float rotationY = 100;
	public float sensitivity = 2;
	
	private bool tweakedLastFrame;
	private float Y_Right_ROT;
	private float Y_Left_ROT;
	private float X_Right_ROT;
	private float X_Left_ROT;
	
	private Vector2 direction;
	private float speed;
	
	private Vector2 joystickMovement;
	private Transform thisTransform;
	
	void Awake()
	{
		thisTransform = GetComponent<Transform>();
		tweakedLastFrame = false;
	}
	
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
	
	private void On_JoystickMove(MovingJoystick move){
		joystickMovement = move.joystickAxis;
	}
	
	/// <summary>
	/// The axis is zeroed when the stick is released; otherwise the rotation would keep drifting.
	/// </summary>
	private void On_JoystickMoveEnd(MovingJoystick move){
		joystickMovement = Vector2.zero;
	}		
	
	private void FixedUpdate () {
		
		// The rate scales with Time.maximumDeltaTime rather than the fixed step. Yaw is clamped to
		// 45–135 degrees and pitch to -70–30.
		rotationY += joystickMovement.x * Time.maximumDeltaTime * 4;
		rotationY = Mathf.Clamp( rotationY , 45 , 135);
		
		rotationX -= joystickMovement.y * Time.maximumDeltaTime * 4;
		rotationX = Mathf.Clamp( rotationX , -70 , 30);
		
		Vector3 targetAngles = new Vector3( rotationX , rotationY , thisTransform.localEulerAngles.z);
		// When 100 * maximumDeltaTime is 1 or more, Slerp clamps t to 1, so the angles jump
		// straight to the target.
		thisTransform.localEulerAngles = Vector3.Slerp(thisTransform.localEulerAngles , targetAngles , 100 * Time.maximumDeltaTime);
		
		tweakedLastFrame = false;
	}
	
}
