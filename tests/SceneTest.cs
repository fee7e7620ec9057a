/*
 * Gives every test the same clean start and the builders for the objects a scene would hold. The
 * constructor removes what the previous test left. The builders fill the fields a scene would set
 * and send Awake or Start by hand only where needed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts and the engine stand-in keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the objects that a scene would hold, with the fields the scene sets, and starts each
/// test from an empty scene and empty PlayerPrefs.
/// </summary>
public abstract class SceneTest {

	protected SceneTest() {
		// SOUND survives LoadLevel, so it is destroyed before the load clears the rest.
		GameObject sound = GameObject.Find("SOUND");
		if(sound != null)
			Object.Destroy(sound);
		// This also sets the level name to empty, which MenuTests compares against.
		Application.LoadLevel("");
		PlayerPrefs.DeleteAll();
		GameHandle.TotalDistance = 0;
		GameHandle.IsGameFinish = false;
		GameHandle.CoinCatch = 0;
		Input.acceleration = new Vector3(0, 0, 0);
		Input.touches = new Touch[0];
	}

	protected static T Add<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	protected static void Frames(Component target, string message, int count) {
		for (int i=0; i<count; i++)
			target.gameObject.SendMessage(message);
	}

	protected static void Finger(TouchPhase phase, float x) {
		Input.touches = new[] { new Touch { phase = phase, position = new Vector3(x, 0, 0) } };
	}

	/// <summary>
	/// Awake is sent only after all four clips are set.
	/// </summary>
	protected static SoundManager Sound() {
		SoundManager sound = Add<SoundManager>("SOUND");
		sound.SplashBGClip = sound.gameObject.AddComponent<AudioSource>();
		sound.MainBGClip = sound.gameObject.AddComponent<AudioSource>();
		sound.BlastClip = sound.gameObject.AddComponent<AudioSource>();
		sound.CoinClip = sound.gameObject.AddComponent<AudioSource>();
		sound.gameObject.SendMessage("Awake");
		return sound;
	}

	protected static PlaneChoose Menu() {
		PlaneChoose menu = Add<PlaneChoose>("Menu");
		// The previews are named PLANE_0 to PLANE_3 and carry no components.
		menu.PLANE = Enumerable.Range(0, 4).Select(i => new GameObject("PLANE_" + i)).ToArray();
		menu.LockMessageImg = Add<Image>("Lock");
		menu.M1 = new Sprite { name = "M1" };
		menu.M2 = new Sprite { name = "M2" };
		menu.M3 = new Sprite { name = "M3" };
		menu.BT_tilt = Add<Button>("Tilt");
		menu.BT_touch = Add<Button>("Touch");
		menu.gameObject.SendMessage("Start");
		return menu;
	}

	/// <summary>
	/// Nothing is sent to the ship; each test sends Start itself when it needs it.
	/// </summary>
	protected static ShipDrive Ship(string name) {
		GameObject ship = new GameObject(name);
		ship.AddComponent<MeshRenderer>();
		ship.AddComponent<Collider>();
		new GameObject("Jet").transform.SetParent(ship.transform);
		ShipDrive drive = ship.AddComponent<ShipDrive>();
		drive.ShipRB = ship.AddComponent<Rigidbody>();
		drive.SpeedTXT = Add<Text>("Speed");
		return drive;
	}

	/// <summary>The Main scene's camera and four ships, loaded: Awake, then Start on what is active.</summary>
	protected static GameHandle MainScene(int plane) {
		PlayerPrefs.SetInt("STARSHIP_PLANE", plane);
		GameHandle game = Add<GameHandle>("Main Camera");
		// The ships are built before Awake, which shows only the one at STARSHIP_PLANE.
		game.SHIP = Enumerable.Range(1, 4).Select(i => Ship("SHIP_" + i).gameObject).ToArray();
		game.gameObject.SendMessage("Awake");
		// Start goes only to what Awake left active, and the camera gets it last.
		foreach (GameObject g in game.SHIP.Append(game.gameObject))
			if(g.activeSelf)
				g.SendMessage("Start");
		return game;
	}
}
