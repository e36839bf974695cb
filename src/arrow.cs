using UnityEngine;

public class arrow : MonoBehaviour {

	/// <summary>
	/// Leaves the bow and flies forward by power; the wind pushes it sideways.
	/// </summary>
	public void ThrowArrow(float power, int wind) {
		transform.parent = null;
		rigidbody.isKinematic = false;
		rigidbody.useGravity = true;
		rigidbody.AddForce(transform.TransformDirection(Vector3.forward) * power + transform.TransformDirection(Vector3.right) * wind, ForceMode.Impulse);
	}
}
