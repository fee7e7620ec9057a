// The start: plays the engine's part for the game's scripts, with the stand-in from stubs/. It
// creates what each scene would hold, sends the engine's messages and feeds touch and tilt input;
// every rule of the game stays in the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine for three scenes in a row (splash, ship menu, Main) and prints what the scripts
/// did after each step.
/// </summary>
class Program {

	// The objects of the loaded level; SOUND, kept across loads, stands outside it.
	static List<GameObject> scene = new List<GameObject>();

	static GameObject Make(string name) {
		GameObject g = new GameObject(name);
		scene.Add(g);
		return g;
	}

	/// <summary>
	/// Walks a snapshot, so a handler that makes or destroys objects cannot break the loop.
	/// Destroyed objects compare equal to null and are skipped, as are inactive ones such as the
	/// unchosen ships.
	/// </summary>
	static void Send(string message) {
		foreach (GameObject g in scene.ToArray())
			if(g != null && g.activeSelf)
				g.SendMessage(message);
	}

	static void Frames(int count, TouchPhase? phase = null, float x = 0) {
		// One touch, or none when phase is null, is set once and seen unchanged by every frame of
		// the batch.
		Input.touches = phase == null ? new Touch[0] : new[] { new Touch { phase = phase.Value, position = new Vector3(x, 0, 0) } };
		for (int i=0; i<count; i++)
			Send("Update");
	}

	static void Main() {
		// At 0.02 s a step, 50 frames make one simulated second, which the main loop's log line
		// relies on.
		Time.deltaTime = Time.fixedDeltaTime = 0.02f;

		// Splash
		PlayerPrefs.SetInt("STARSHIP_Music", 1);
		// SOUND is made without Make, so Send never reaches it and Awake goes to it by hand. The
		// music flag is set to 1 first because the tests expect nothing to play while it reads 0.
		GameObject sound = new GameObject("SOUND");
		SoundManager SM = sound.AddComponent<SoundManager>();
		SM.SplashBGClip = sound.AddComponent<AudioSource>();
		SM.MainBGClip = sound.AddComponent<AudioSource>();
		SM.BlastClip = sound.AddComponent<AudioSource>();
		SM.CoinClip = sound.AddComponent<AudioSource>();
		sound.SendMessage("Awake");
		SM.BgStartSplash();
		Console.WriteLine("Splash: music playing " + SM.SplashBGClip.isPlaying);

		// Ship menu
		PlaneChoose menu = Make("Menu").AddComponent<PlaneChoose>();
		menu.PLANE = new GameObject[4];
		for (int i=0; i<4; i++) {
			menu.PLANE[i] = Make("PLANE_" + (i + 1));
			menu.PLANE[i].AddComponent<carRotation>();
			menu.PLANE[i].AddComponent<swipe2>();
		}
		menu.LockMessageImg = Make("LockMessage").AddComponent<Image>();
		menu.M1 = new Sprite { name = "M1" };
		menu.M2 = new Sprite { name = "M2" };
		menu.M3 = new Sprite { name = "M3" };
		menu.BT_tilt = Make("BT_tilt").AddComponent<Button>();
		menu.BT_touch = Make("BT_touch").AddComponent<Button>();
		Send("Start");
		Action show = () => {
			int shown = Array.FindIndex(menu.PLANE, p => p.activeSelf);
			Console.WriteLine("Menu: ship {0} shows, yaw {1:0.0}, locked {2}", shown + 1,
				menu.PLANE[shown].transform.rotation.eulerAngles.y,
				menu.LockMessageImg.enabled ? "(" + menu.LockMessageImg.sprite.name + ")" : "no");
		};
		// One second without touch; MenuTests expects 0.4 degrees of turn per frame, so about 20
		// degrees here.
		Frames(50);
		show();
		Frames(1, TouchPhase.Began, 100);
		Frames(25, TouchPhase.Moved, 300);
		Frames(1, TouchPhase.Ended, 300);
		Console.Write("After a rightward swipe. ");
		show();
		// One Update follows each click because the tests see the lock image change only on
		// Update.
		menu.NextPlane();
		Frames(1);
		Console.Write("NextPlane. ");
		show();
		menu.PrevPlane();
		Frames(1);
		Console.Write("PrevPlane. ");
		show();
		menu.TiltControlClick();
		Console.WriteLine("TiltControlClick: CONTROL {0}, tilt button enabled {1}", PlayerPrefs.GetInt("CONTROL"), menu.BT_tilt.interactable);
		// Loading Main destroys every object that is not kept. With RECORD unset only ship 1 is
		// open, so a locked ship loads nothing.
		menu.PlayClick();
		Console.WriteLine("PlayClick loaded " + Application.loadedLevelName);

		// Main scene
		scene.Clear();
		// The ships must exist before Awake, which shows only the one at index STARSHIP_PLANE.
		GameHandle game = Make("Main Camera").AddComponent<GameHandle>();
		Text speed = Make("SpeedTXT").AddComponent<Text>();
		game.SHIP = new GameObject[4];
		for (int i=0; i<4; i++) {
			GameObject ship = game.SHIP[i] = Make("SHIP_" + (i + 1));
			ship.AddComponent<MeshRenderer>();
			ship.AddComponent<Collider>();
			Make("Jet").transform.SetParent(ship.transform);
			ShipDrive drive = ship.AddComponent<ShipDrive>();
			drive.ShipRB = ship.AddComponent<Rigidbody>();
			drive.SpeedTXT = speed;
		}
		GameObject coin = Make("Coin");
		coin.tag = "COIN";
		coin.AddComponent<Collider>();
		coin.transform.position = new Vector3(0, 0, 150);
		// The arguments are part, start, position and whether it bobs; the tests show an obstacle
		// with a late start hidden at first.
		Obstacle(11, 0, new Vector3(0, 0, 800), false);
		Obstacle(1, 0, new Vector3(-95, 0, 50), false);
		Obstacle(20, 0, new Vector3(95, 0, 80), false);
		Obstacle(5, 3, new Vector3(-55, 0, 120), true);
		// Unlike Send, this loop reaches inactive objects too. The camera comes first, so the
		// unchosen ships are already hidden when Awake reaches them.
		foreach (GameObject g in scene)
			g.SendMessage("Awake");
		Send("Start");

		// Frames at 0.02 s with a small steady tilt, until the crash or 60 s.
		Input.acceleration = new Vector3(0.001f, 0, 0);
		// 3000 frames is 60 s; GameLost ends the loop early by setting IsGameFinish.
		for (int frame=1; frame<=3000 && !GameHandle.IsGameFinish; frame++) {
			Send("FixedUpdate");
			foreach (GameObject g in scene.ToArray()) {
				Rigidbody body = g == null || !g.activeSelf ? null : g.GetComponent<Rigidbody>();
				if(body != null && body.constraints != RigidbodyConstraints.FreezePosition) {
					float fromZ = body.position.z;
					// At velocity z 20 a step moves the body 0.4 units; bodies with
					// FreezePosition, as a crashed ship has, are skipped.
					body.position = body.position + body.velocity * Time.fixedDeltaTime;
					Contact(g, fromZ);
				}
			}
			// Update comes after the move, so GameHandle measures the new position.
			Send("Update");
			if(frame % 50 == 0)
				Console.WriteLine("{0,2}s  speed {1}  distance {2:0.00}  coins {3}", frame / 50, speed.text, GameHandle.TotalDistance, GameHandle.CoinCatch);
		}

		Console.WriteLine("Game finished {0}, RECORD {1:0.00}", GameHandle.IsGameFinish, PlayerPrefs.GetFloat("RECORD"));
		Console.WriteLine("Blast placeholder placed {0}, blast sound playing {1}", GameObject.Find("Bomb_Blast(Clone)") != null, SM.BlastClip.isPlaying);
	}

	static void Obstacle(int part, float start, Vector3 position, bool bob) {
		GameObject g = Make("Obstacle");
		g.AddComponent<MeshRenderer>();
		g.AddComponent<Collider>();
		WorldMove move = g.AddComponent<WorldMove>();
		move.MyPart = part;
		move.MyStart = start;
		move.IsAnimMe = bob;
		move.EndY = 5;
		g.transform.position = position;
	}

	// The ship touches an enabled collider when it crosses its z within one unit on x.
	static void Contact(GameObject ship, float fromZ) {
		Vector3 s = ship.transform.position;
		foreach (GameObject g in scene.ToArray()) {
			Collider c = g == null || g == ship || !g.activeSelf ? null : g.GetComponent<Collider>();
			if(c == null || !c.enabled)
				continue;
			Vector3 p = g.transform.position;
			// The test is strict at the start and inclusive at the end, so an object is met in one
			// step only. A ship at x 0 moving from z 149.8 to 150.2 meets the coin at z 150 once.
			if(fromZ < p.z && p.z <= s.z && Math.Abs(p.x - s.x) <= 1) {
				bool isCoin = g.tag == "COIN";
				Console.WriteLine("Contact with {0} at z {1:0}: {2}", g.name, p.z, isCoin ? "OnTriggerEnter" : "OnCollisionEnter");
				// A coin gets its own Collider and anything else gets a new Collision; one step
				// can report several contacts.
				ship.SendMessage(isCoin ? "OnTriggerEnter" : "OnCollisionEnter", isCoin ? (object)c : new Collision());
			}
		}
	}
}
