/*
 * Flies the player's ship forward and steers it sideways, using tilt when the CONTROL pref is 1
 * and touch drags otherwise. Update turns input into a bank angle and an eased x shift, and in
 * tilt mode a held touch raises TOP_SPEED. FixedUpdate pushes the rigidbody forward and clamps its
 * speed to TOP_SPEED. MAIN_SPEED, the floor for TOP_SPEED, grows by one for each unit of
 * GameHandle.TotalDistance passed. A collision before the game is finished wrecks the ship and
 * reports the loss, while COIN triggers add to the coin count.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShipDrive : MonoBehaviour {
	public Rigidbody ShipRB;
	public Text SpeedTXT;
	bool ISFLY;
	/// <summary>
	/// Sideways speed per unit of input: a Lerp toward x+h*MOVE by deltaTime moves h*15 units per
	/// second, so h=0.5 gives 7.5.
	/// </summary>
	float MOVE = 15.0f;
	float MAIN_SPEED = 20.0f;
	float TOP_SPEED = 20.0f;
	float SpeedDistance = 1;
	public float CURENT_SPEED;
	bool IsIncreaseSpeed;
	int ControlID;
	Vector3 fp;   //First finger position
	Vector3 lp;   //Last finger position
	float dragDistance; 

	void Start () {
		ISFLY = true;
		ControlID = PlayerPrefs.GetInt("CONTROL");

	}
	
	void Update () {
		if(ISFLY==true){
          if(ControlID==1){
		    float h =  Input.acceleration.x;
		    // A full tilt of 1 banks -90 degrees about z, and a Slerp by 10*deltaTime eases the
		    // ship toward that angle.
		    float zBanking = h * -90;
	      	Quaternion toRotation=Quaternion.Euler( 0,0,zBanking); 
		    transform.rotation =Quaternion.Slerp(transform.rotation, toRotation, 10*Time.deltaTime);
			Vector3 Spos= ShipRB.position;
			Spos.x = Mathf.Lerp(Spos.x, Spos.x + h*MOVE, 1* Time.deltaTime);
		    ShipRB.position=Spos;

			if(Input.touchCount > 0)
			{
			  if(Input.GetTouch(0).phase == TouchPhase.Began)
			  {
			    IsIncreaseSpeed=true;
			  }
			}

			if(Input.touchCount > 0)
			{
			  if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			  {
			    IsIncreaseSpeed=false;
			  }
			}

			// A held touch adds 0.1 per frame with no cap; after release it falls 0.5 per frame
			// until it snaps back to MAIN_SPEED.
			if(IsIncreaseSpeed==true){
              TOP_SPEED +=0.1f;
			}
			else if(TOP_SPEED > MAIN_SPEED){
              TOP_SPEED -=0.5f;
			}
			else {
              TOP_SPEED=MAIN_SPEED;
			}
		   
		  }
		  else {

			// touching ends at 0 when no touch was down this frame, or when the last touch checked ended.
			// Only then does dragDistance ease back toward zero.
			int touching=0;
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {
					fp = touch.position;
					touching=1;
				}
				if (touch.phase == TouchPhase.Moved) {
					lp = touch.position;
					if (lp.x > fp.x) {
					  // Each moved frame nudges dragDistance 0.02 toward the drag side, staying
					  // within about -1 to 1, so a full bank takes 50 frames.
					  if(dragDistance<1.0f){
				         dragDistance +=0.02f;
					  }
				    }else {
					 if(dragDistance>-1.0f){
					  dragDistance -=0.02f;
				     }
				    }
					touching=1;

				}

				if (touch.phase == TouchPhase.Stationary) {
					touching=1;
				}

				if (touch.phase == TouchPhase.Ended) {
					touching=0;
					fp = new Vector3 (0,0,0);
					lp = new Vector3 (0,0,0);
				} 
			}

			if(touching==0){
              if(dragDistance>0.0f){
				 dragDistance -=0.02f;
				}
				else if(dragDistance<0.0f){
				 dragDistance +=0.02f;
				}
			}

		    float Hor = dragDistance * -90;
	      	Quaternion BToRotation=Quaternion.Euler( 0,0,Hor); 
		    transform.rotation =Quaternion.Slerp(transform.rotation, BToRotation, 10*Time.deltaTime);
			Vector3 BSpos= ShipRB.position;
			BSpos.x = Mathf.Lerp(BSpos.x, BSpos.x + dragDistance*MOVE, 1* Time.deltaTime);
		    ShipRB.position=BSpos;
		  }

          // Keeps TOP_SPEED from lagging below MAIN_SPEED after it grows, as in touch mode, where
          // nothing else raises it.
          if(TOP_SPEED<MAIN_SPEED){
             TOP_SPEED=MAIN_SPEED;
          }
		}

		// Steps at most once per frame: at distance 3.5, three frames lift SpeedDistance from 1 to
		// 4 and MAIN_SPEED from 20 to 23.
		if(GameHandle.TotalDistance > SpeedDistance){
			SpeedDistance++;
			MAIN_SPEED++;
		}

	}

	void FixedUpdate () {
		if(ISFLY==true){
		  RunJet();
		}
		// The displayed speed is the rigidbody speed times 5, so 20 units per second reads 100.0.
		SpeedTXT.text=(ShipRB.velocity.magnitude*5).ToString("0.0");
	}

	/// <summary>
	/// Grows velocity 0.1% per physics step and adds a constant forward z force, then caps the
	/// magnitude at TOP_SPEED while keeping the direction.
	/// </summary>
	void RunJet(){

	    ShipRB.velocity=ShipRB.velocity*1.001f;

	    Vector3 force = new Vector3(0, 0, 50);
	    ShipRB.AddForce(force);

		CURENT_SPEED	= ShipRB.velocity.magnitude;

		if(CURENT_SPEED > TOP_SPEED) {
			ShipRB.velocity = ShipRB.velocity.normalized*TOP_SPEED; 
		}
	}

	/// <summary>
	/// The IsGameFinish check keeps a crash after the finish from counting as a loss.
	/// </summary>
	void OnCollisionEnter(Collision  collision){
       if(GameHandle.IsGameFinish==false){
		ISFLY=false;
		ShipRB.velocity =new Vector3 (0,0,0);
		gameObject.GetComponent<MeshRenderer>().enabled=false;
		foreach (Transform child in transform ) {
	    	child.gameObject.SetActive(false);
    	}
		Instantiate(Resources.Load("Bomb_Blast"),  transform.position, Quaternion.identity);
		// Depends on scene objects named SOUND and Main Camera that carry these components.
		GameObject.Find("SOUND").GetComponent<SoundManager>().PlayBlastEfect();
		Collider[] colliders = gameObject.GetComponents<Collider>();

        foreach ( Collider c in colliders ) {
          c.enabled = false;
        }
        // With the mesh and children hidden and the colliders off, freezing position keeps the
        // wreck from moving or colliding again.
        ShipRB.constraints = RigidbodyConstraints.FreezePosition;

		GameObject.Find("Main Camera").GetComponent<GameHandle>().GameLost();
       }
	}

	void OnTriggerEnter(Collider other){
	  if(other.gameObject.tag == "COIN"){
		GameHandle.CoinCatch ++;
		GameObject.Find("SOUND").GetComponent<SoundManager>().PlayCoinEfect();
	   	Destroy(other.gameObject);
	  }
	}

}
