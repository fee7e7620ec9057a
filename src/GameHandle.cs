using UnityEngine;

/// <summary>
/// Runs the Main scene. Only the chosen ship flies, distance is counted in strides of 100 units,
/// and the best distance is kept as RECORD when the game is lost.
/// </summary>
public class GameHandle : MonoBehaviour {

	public GameObject[] SHIP;
	public static float TotalDistance;
	public static bool IsGameFinish;
	public static int CoinCatch;
	GameObject PLAYER;
	float StartZ;

	void Awake () {
		TotalDistance = 0;
		IsGameFinish = false;
		CoinCatch = 0;

		// WorldMove finds the chosen ship by name, and Find sees active objects only.
		int Selected_Plane = PlayerPrefs.GetInt("STARSHIP_PLANE");
		for (int i=0; i<SHIP.Length; i++) {
			SHIP[i].SetActive(i==Selected_Plane);
		}
		PLAYER = SHIP[Selected_Plane];
		StartZ = PLAYER.transform.position.z;
	}

	void Start () {
		SoundManager.Instance.BgStopSplash();
		SoundManager.Instance.BgStartMain();
	}

	void Update () {
		if(IsGameFinish==false){
		  // WorldMove recycles obstacles 100 units ahead, so one unit of distance is one stride.
		  TotalDistance = (PLAYER.transform.position.z - StartZ) / 100;
		}
	}

	public void GameLost() {
		IsGameFinish = true;
		SoundManager.Instance.BgStopMain();
		if(TotalDistance > PlayerPrefs.GetFloat("RECORD")){
		  PlayerPrefs.SetFloat("RECORD", TotalDistance);
		}
	}
}
