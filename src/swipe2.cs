/*
 * Lets a finger drag turn the object about the up axis, pausing carRotation on the same object
 * while any finger is down. Only the tracked finger's moves rotate it, at 90 degrees per second,
 * in a direction set by which side of the start point the finger is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class swipe2 : MonoBehaviour {
	Vector3 fp;   //First finger position
	Vector3 lp;   //Last finger position
	float dragDistance;  //Distance swiped
	float distance;
	float totalRotation = 10f;
	float degreesPerSecond=90;
	int finger = -1;  //Finger that swipes, -1 for none

	void Start () {
	}

	void Update () {
	    foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				// A lone new touch always takes over, even if an earlier finger id is still
				// stored.
				if (finger < 0 || Input.touchCount == 1) {
					finger = touch.fingerId;
					fp = touch.position;
				}
				transform.GetComponent<carRotation>().rotate=false;
			}
			if (touch.phase == TouchPhase.Moved && touch.fingerId == finger) {
				lp = touch.position;
				distance = lp.x- fp.x;
				// Dragging right of the start point lowers y and dragging left raises it; the drag
				// length does not change the turn rate.
				if (lp.x > fp.x) {
				float y = transform.rotation.eulerAngles.y;
				transform.rotation = Quaternion.AngleAxis (y- Time.deltaTime * degreesPerSecond, Vector3.up);
				totalRotation+= Time.deltaTime * distance; 

				} else if (lp.x < fp.x) {
				float y = transform.rotation.eulerAngles.y;
				transform.rotation = Quaternion.AngleAxis (y+ Time.deltaTime * degreesPerSecond, Vector3.up);
				totalRotation+= Time.deltaTime * distance; 
				}
			}
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				if (touch.fingerId == finger)
					finger = -1;
				// Spinning resumes only once no finger is left down.
				bool down = false;
				foreach (Touch other in Input.touches)
					down |= other.phase != TouchPhase.Ended && other.phase != TouchPhase.Canceled;
				if (!down)
					transform.GetComponent<carRotation>().rotate=true;
			}
		}
	}
}
