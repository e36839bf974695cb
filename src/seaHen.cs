/*
 * A flying target that moves forward each frame until a bullet-tagged trigger hits it. The hit
 * scores its index on the root huntedBirds, then switches it to gravity physics and the die
 * animation. Update then tumbles it until tumbleProgress reaches 100.
 */
using UnityEngine;

public class seaHen : MonoBehaviour {
	public GameObject feather;
	public GameObject explosion;
    public int myIndex;
	public float speed;
	public bool finished;
	Vector3 tir_rot;
	float tumbleProgress;
	Vector3 eu;
	// Use this for initialization
	void Start () {
	
		animation["fly"].speed=0.5f;
		// The bird is destroyed after 15 seconds even if it is never hit.
		Destroy(gameObject,15);
		
	}
	
	// Update is called once per frame
	void Update () {
		if(finished==false)
		{
			transform.Translate (Vector3.forward*Time.deltaTime*speed);		
		}
		else if(tumbleProgress<100)
		{
			// At 250 per second, tumbleProgress reaches 100 after 0.4 seconds, so the bird pitches
			// about 120 degrees (300 × 0.4).
			tumbleProgress+=Time.deltaTime*250;
			eu.x-=Time.deltaTime*300;
			transform.eulerAngles=eu;
		}
	
	}
	
	void OnTriggerEnter (Collider other) {
		// Checking finished stops a bird that is already falling from scoring again.
		if(!finished && (other.tag=="bullet" || other.tag =="bullet3"))
		{
			if(other.tag =="bullet3")
			{
				Instantiate(explosion,collider.bounds.center,explosion.transform.rotation);
			}
			Instantiate(feather,collider.bounds.center,feather.transform.rotation);
			finished=true;
            transform.root.GetComponent<huntedBirds>().AddScore(myIndex);
			animation.Stop("fly");
			animation.CrossFade("die");
			rigidbody.isKinematic=false;
            rigidbody.useGravity=true;
			Vector3 fwd = other.transform.TransformDirection(Vector3.forward);
			tir_rot=other.transform.eulerAngles;
			// Turning the projectile's yaw by 180 degrees makes the bird face back toward the
			// shot.
			tir_rot.y+=180;
			transform.eulerAngles=tir_rot;
			eu=transform.eulerAngles;
			rigidbody.AddForce(fwd*5,ForceMode.Impulse);
			
			Destroy(other.gameObject);
			Destroy(gameObject,3);
			
		}
	}
}
