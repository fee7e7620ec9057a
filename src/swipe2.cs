using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swiping spins the preview. carRotation on the same object pauses while a finger is down and
/// resumes on release.
/// </summary>
public class swipe2 : MonoBehaviour {
	Vector3 fp;   //First finger position
	Vector3 lp;   //Last finger position
	float dragDistance;  //Distance swiped
	float distance;
	float totalRotation = 10f;
	float degreesPerSecond=90;

	void Start () {
	}

	void Update () {
	    foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				fp = touch.position;
				carRotation carRot = transform.GetComponent<carRotation>();
		  	    carRot.rotate=false;
			}
			if (touch.phase == TouchPhase.Moved) {
				lp = touch.position;
				distance = lp.x- fp.x;
				// The spin rate is fixed at 90 degrees per second, and swipe length only sets
				// direction. A rightward swipe lowers yaw.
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
			if (touch.phase == TouchPhase.Ended) {
				carRotation carRot = transform.GetComponent<carRotation>();
		  	    carRot.rotate=true;
			}
		}
	}
}
