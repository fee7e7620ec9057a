/*
 * Runs the plane selection screen, showing one plane model at a time and cycling through them with
 * wraparound. Planes 1, 2 and 3 stay locked until the stored best RECORD reaches 5, 10 and 15.
 * Update refreshes the lock image every frame from PlayerPrefs, and PlayClick applies the same
 * thresholds before saving the choice to STARSHIP_PLANE and loading the Main scene. The CONTROL
 * pref, 1 for tilt and 2 for touch, is read by ShipDrive, and this screen mirrors it in which
 * control button is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaneChoose : MonoBehaviour {

	public GameObject[] PLANE;
	public Image LockMessageImg;
	public Sprite M1;
	public Sprite M2;
	public Sprite M3;
	/// <summary>
	/// Index into PLANE of the shown plane; it starts at 0, so the first plane is the one shown at
	/// Start.
	/// </summary>
	int CurentPlane;
	SoundManager SM;
	public Button BT_tilt,BT_touch;

	void Start () {
			
		for (int i=0; i<PLANE.Length; i++) {
			if(i==CurentPlane)
				PLANE[i].SetActive(true);
			else
				PLANE[i].SetActive(false);
		}

	    // The disabled button marks the active mode; any value but 1, including the 0 read when
	    // CONTROL was never saved, is shown as touch.
	    if(PlayerPrefs.GetInt("CONTROL")==1){
          BT_tilt.interactable=false;
          BT_touch.interactable=true;
	    }else {
          BT_tilt.interactable=true;
          BT_touch.interactable=false;
	    }

	}

	void Update () {
		CheckPlaneCondition();
	}

   void CheckPlaneCondition() {
   	   if(CurentPlane==1){
   	   	 if(PlayerPrefs.GetFloat("RECORD")<5){
   	   	  LockMessageImg.sprite=M1;	
   	   	  LockMessageImg.enabled=true;
 		 }else {
   	   	  LockMessageImg.enabled=false;
 		 }
   	   }else  if(CurentPlane==2){
   	   	 if(PlayerPrefs.GetFloat("RECORD")<10){
   	   	  LockMessageImg.sprite=M2;	
   	   	  LockMessageImg.enabled=true;
 		 }else {
   	   	  LockMessageImg.enabled=false;
 		 }
   	   }else  if(CurentPlane==3){
   	   	 if(PlayerPrefs.GetFloat("RECORD")<15){
   	   	  LockMessageImg.sprite=M3;	
   	   	  LockMessageImg.enabled=true;
 		 }else {
   	   	  LockMessageImg.enabled=false;
 		 }
   	   }else{
		LockMessageImg.enabled=false;
   	   }
	}

	/// <summary>
	/// Wraps past the last plane back to 0; with 4 planes, index 3 goes to 0.
	/// </summary>
	public void NextPlane(){
       CurentPlane++;
       if(CurentPlane >=PLANE.Length){
       	 CurentPlane=0;
       }

		for (int i=0; i<PLANE.Length; i++) {
			if(i==CurentPlane)
				PLANE[i].SetActive(true);
			else
				PLANE[i].SetActive(false);
		}
	}

	/// <summary>
	/// Wraps below 0 to the last index; with 4 planes, index 0 goes to 3.
	/// </summary>
	public void PrevPlane(){
       CurentPlane--;
       if(CurentPlane<0){
       	 CurentPlane=PLANE.Length-1;
       }

		for (int i=0; i<PLANE.Length; i++) {
			if(i==CurentPlane)
				PLANE[i].SetActive(true);
			else
				PLANE[i].SetActive(false);
		}
	}

	/// <summary>
	/// Returns without feedback for a locked plane; index 0 and any index above 3 are never locked.
	/// </summary>
	public void PlayClick(){
	   if(CurentPlane==1){
   	   	 if(PlayerPrefs.GetFloat("RECORD")<5){
            return;
 		 }
   	   }else  if(CurentPlane==2){
   	   	 if(PlayerPrefs.GetFloat("RECORD")<10){
            return;
 		 }
   	   }else  if(CurentPlane==3){
   	   	 if(PlayerPrefs.GetFloat("RECORD")<15){
            return;
 		 }
   	   }	

	   PlayerPrefs.SetInt("STARSHIP_PLANE",CurentPlane);
       Application.LoadLevel("Main");
	}

	public void BackClick() {
      Application.LoadLevel("Splash");
    }

    public void TiltControlClick() {
      PlayerPrefs.SetInt("CONTROL",1);
       BT_tilt.interactable=false;
       BT_touch.interactable=true;
    }

    public void TouchControlClick() {
      PlayerPrefs.SetInt("CONTROL",2);
       BT_tilt.interactable=true;
       BT_touch.interactable=false;
    }

}
