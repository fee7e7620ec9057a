/*
 * Recycles an object ahead of the player: once the selected ship passes it in z, the object jumps
 * 100 units forward to a random x strip chosen by MyPart. Objects with MyStart above zero stay
 * hidden and without collision until GameHandle.TotalDistance exceeds MyStart at a recycle. With
 * IsAnimMe set and distance past 7, the object also bobs between StartY and EndY.
 */
using UnityEngine;

public class WorldMove : MonoBehaviour {

	private Transform PLAYER;
	public int MyPart;
	public float MyStart;
	public bool IsAnimMe;
	public float StartY;
	public float EndY;
	float AnimCount;

	void Start () {
	   // Values 0, 1 and 2 pick SHIP_1 to SHIP_3, and any other value picks SHIP_4; an unset pref
	   // reads 0 and picks SHIP_1.
	   int Selected_Plane  =	PlayerPrefs.GetInt("STARSHIP_PLANE"); 
		if(Selected_Plane==0){
		   PLAYER= GameObject.Find("SHIP_1").transform;
		}else if(Selected_Plane==1){
		   PLAYER= GameObject.Find("SHIP_2").transform;
		}else if(Selected_Plane==2){
		   PLAYER= GameObject.Find("SHIP_3").transform;
		}else {
		   PLAYER= GameObject.Find("SHIP_4").transform;
		}

	  if(MyStart>0){
          gameObject.GetComponent<MeshRenderer>().enabled=false;
	      gameObject.GetComponent<Collider>().enabled=false;
		}
	}

	void Update () {

      // Triggers once the player is past the object in z; the object then moves 100 units further
      // along z.
      if(PLAYER.position.z > transform.position.z) {
	    float rFloat=0;
		// MyPart picks one of 20 strips, each 10 units wide, spanning player x -100 to +100. Part
		// 11 lands between x and x+10, and any value outside 1 to 19 uses +90 to +100.
		if(MyPart==1){
		  rFloat=Random.Range(PLAYER.position.x-100,PLAYER.position.x-90);
		}else if(MyPart==2){
		  rFloat=Random.Range(PLAYER.position.x-90,PLAYER.position.x-80);
		}else if(MyPart==3){
		  rFloat=Random.Range(PLAYER.position.x-80,PLAYER.position.x-70);
		}else if(MyPart==4){
		  rFloat=Random.Range(PLAYER.position.x-70,PLAYER.position.x-60);
		}else if(MyPart==5){
		  rFloat=Random.Range(PLAYER.position.x-60,PLAYER.position.x-50);
		}else if(MyPart==6){
		  rFloat=Random.Range(PLAYER.position.x-50,PLAYER.position.x-40);
		}else if(MyPart==7){
		  rFloat=Random.Range(PLAYER.position.x-40,PLAYER.position.x-30);
		}else if(MyPart==8){ 
		  rFloat=Random.Range(PLAYER.position.x-30,PLAYER.position.x-20);
		}else if(MyPart==9){
		  rFloat=Random.Range(PLAYER.position.x-20,PLAYER.position.x-10);
		}else if(MyPart==10){
		  rFloat=Random.Range(PLAYER.position.x-10,PLAYER.position.x);
		}else if(MyPart==11){
		  rFloat=Random.Range(PLAYER.position.x,PLAYER.position.x+10);
		}else if(MyPart==12){
		  rFloat=Random.Range(PLAYER.position.x+10,PLAYER.position.x+20);
		}else if(MyPart==13){
		  rFloat=Random.Range(PLAYER.position.x+20,PLAYER.position.x+30);
		}else if(MyPart==14){
		  rFloat=Random.Range(PLAYER.position.x+30,PLAYER.position.x+40);
		}else if(MyPart==15){
		  rFloat=Random.Range(PLAYER.position.x+40,PLAYER.position.x+50);
		}else if(MyPart==16){
		  rFloat=Random.Range(PLAYER.position.x+50,PLAYER.position.x+60);
		}else if(MyPart==17){
		  rFloat=Random.Range(PLAYER.position.x+60,PLAYER.position.x+70);
		}else if(MyPart==18){
		  rFloat=Random.Range(PLAYER.position.x+70,PLAYER.position.x+80);
		}else if(MyPart==19){
		  rFloat=Random.Range(PLAYER.position.x+80,PLAYER.position.x+90);
		}else {
		  rFloat=Random.Range(PLAYER.position.x+90,PLAYER.position.x+100);
		}
		transform.position = new Vector3(rFloat,transform.position.y, transform.position.z+100);
        // A hidden object only appears at a recycle, after the distance passes MyStart.
        if(gameObject.GetComponent<MeshRenderer>().enabled==false && GameHandle.TotalDistance > MyStart ) {
          gameObject.GetComponent<MeshRenderer>().enabled=true;
          gameObject.GetComponent<Collider>().enabled=true;
        }
      }

	  // AnimCount 0 eases toward EndY and 1 toward StartY. The Lerp by 5*deltaTime slows near the
	  // target, so arrival means matching at two decimals: 3.004 and 3.0 both read 3.00.
	  if(IsAnimMe ==true && GameHandle.TotalDistance > 7) {


	   if(AnimCount==0) {

		Vector3 toPos = new Vector3(transform.position.x,EndY,transform.position.z);
		transform.position = Vector3.Lerp(transform.position, toPos, Time.deltaTime*5);

		if(transform.position.y.ToString("0.00")==EndY.ToString("0.00")) {
           AnimCount=1;
	  	}



	  }else {


		// Here the check runs before the move, so the turn back toward EndY starts a frame after
		// StartY is reached.
		if(transform.position.y.ToString("0.00")==StartY.ToString("0.00")) {
           AnimCount=0;
	  	}
		Vector3 toPos = new Vector3(transform.position.x,StartY,transform.position.z);
		transform.position = Vector3.Lerp(transform.position, toPos, Time.deltaTime*5);
	  }

	  }


	}
}
