/*
 * Spins the object about the world up axis at 20 degrees per second while rotate is true; swipe2
 * turns rotate off during touches.
 */
using UnityEngine;

public class carRotation : MonoBehaviour {

	float totalRotation = 10f;
	float degreesPerSecond=20;
	public bool rotate = true;

	void Start () {
	}

	void Update () {
		if(rotate==true) 
		  SwingOpen ();
	}

	void SwingOpen() {
		float y = transform.rotation.eulerAngles.y;
		transform.rotation = Quaternion.AngleAxis (y+ Time.deltaTime * degreesPerSecond, Vector3.up);
		totalRotation+= Time.deltaTime * degreesPerSecond; 
	}
}
