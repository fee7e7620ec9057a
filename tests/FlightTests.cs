/*
 * Drives a ship, obstacles, the Main camera and the sound object one message at a time, then
 * checks positions, angles, the speed readout, the static counters and the saved prefs. Each test
 * starts from the clean scene of the SceneTest constructor and builds only what it needs. Update
 * and FixedUpdate are counted by hand through Frames, and a touch set by Finger stays until it is
 * replaced.
 */
using UnityEngine;
using Xunit;

public class FlightTests : SceneTest {

	/// <summary>
	/// Sends one Update and returns the change in x, the ship's sideways slide for that frame.
	/// </summary>
	static float Step(ShipDrive ship) {
		float x = ship.transform.position.x;
		Frames(ship, "Update", 1);
		return ship.transform.position.x - x;
	}

	[Fact]
	public void TiltBanksAndSlidesTheShipAndAHeldTouchRaisesTheCap() {
		PlayerPrefs.SetInt("CONTROL", 1);
		ShipDrive ship = Ship("SHIP_1");
		Frames(ship, "Start", 1);
		// A tilt of 0.5 for 100 frames leaves the ship banked to 315 degrees about z and 15 units
		// to the right.
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Frames(ship, "Update", 100);
		Assert.Equal(315, ship.transform.rotation.eulerAngles.z, 0.01);
		Assert.Equal(15, ship.transform.position.x, 0.01);
		Finger(TouchPhase.Began, 0);
		Frames(ship, "Update", 1);
		Finger(TouchPhase.Stationary, 0);
		Frames(ship, "Update", 49);
		Frames(ship, "FixedUpdate", 40);
		// After 50 Updates with the finger down and 40 physics steps the readout is 125.0, so the
		// speed is 25.
		Assert.Equal("125.0", ship.SpeedTXT.text);
		Finger(TouchPhase.Ended, 0);
		Frames(ship, "Update", 4);
		Frames(ship, "FixedUpdate", 1);
		// Four frames after the finger lifts the readout is 115.0, and ten frames with no touch
		// bring it back to 100.0.
		Assert.Equal("115.0", ship.SpeedTXT.text);
		Input.touches = new Touch[0];
		Frames(ship, "Update", 10);
		Frames(ship, "FixedUpdate", 1);
		Assert.Equal("100.0", ship.SpeedTXT.text);
	}

	[Fact]
	public void SwipeStepsTheBankAndReleaseEasesItBack() {
		ShipDrive ship = Ship("SHIP_1");
		Frames(ship, "Start", 1);
		Finger(TouchPhase.Began, 100);
		Frames(ship, "Update", 1);
		Finger(TouchPhase.Moved, 150);
		Frames(ship, "Update", 10);
		// Ten frames into the swipe a step slides 0.22 × 15 × 0.02 = 0.066 units.
		Assert.Equal(0.22 * 15 * 0.02, Step(ship), 0.0001);
		Frames(ship, "Update", 50);
		// Fifty frames later the step is the full 0.3 units and the bank is near 270 degrees.
		Assert.Equal(1.0 * 15 * 0.02, Step(ship), 0.01);
		Assert.Equal(270, ship.transform.rotation.eulerAngles.z, 2.0);
		Finger(TouchPhase.Ended, 150);
		// On release the slide is 0.294, and 60 frames without touch bring it to 0.
		Assert.Equal(0.98 * 15 * 0.02, Step(ship), 0.01);
		Input.touches = new Touch[0];
		Frames(ship, "Update", 60);
		Assert.Equal(0, Step(ship), 0.01);
	}

	[Fact]
	public void ThrustPushesForwardUpToTheCapAndTheReadoutShowsFiveTimesTheSpeed() {
		ShipDrive ship = Ship("SHIP_1");
		Frames(ship, "Start", 1);
		Frames(ship, "FixedUpdate", 1);
		// One step gives velocity 1 and readout 5.0. Thirty-one steps would give 31 without the
		// cap, but they stop at 20 (readout 100.0).
		Assert.Equal(1, ship.ShipRB.velocity.z, 0.0001);
		Assert.Equal("5.0", ship.SpeedTXT.text);
		Frames(ship, "FixedUpdate", 30);
		Assert.Equal(20, ship.ShipRB.velocity.z, 0.0001);
		Assert.Equal("100.0", ship.SpeedTXT.text);
	}

	[Fact]
	public void TheCapRisesOneForEachWholeUnitOfDistance() {
		ShipDrive ship = Ship("SHIP_1");
		Frames(ship, "Start", 1);
		// A distance of 3.5 raises the cap by 3 only, from 20 to 23, which reads as 115.0.
		GameHandle.TotalDistance = 3.5f;
		Frames(ship, "Update", 5);
		Frames(ship, "FixedUpdate", 40);
		Assert.Equal("115.0", ship.SpeedTXT.text);
	}

	[Fact]
	public void ACrashHidesAndFreezesTheShipOnceAndEndsTheGame() {
		PlayerPrefs.SetInt("STARSHIP_Music", 1);
		SoundManager sound = Sound();
		GameHandle game = MainScene(0);
		ShipDrive ship = game.SHIP[0].GetComponent<ShipDrive>();
		// At z 250 from a start of z 0, the Update sets a distance of 2.5, which becomes RECORD on
		// the crash.
		ship.transform.position = new Vector3(3, 0, 250);
		Frames(game, "Update", 1);
		ship.gameObject.SendMessage("OnCollisionEnter", new Collision());
		Assert.False(ship.GetComponent<MeshRenderer>().enabled);
		foreach (Transform child in ship.transform)
			Assert.False(child.gameObject.activeSelf);
		Assert.All(ship.gameObject.GetComponents<Collider>(), c => Assert.False(c.enabled));
		Assert.Equal(RigidbodyConstraints.FreezePosition, ship.ShipRB.constraints);
		Frames(ship, "FixedUpdate", 1);
		Assert.Equal("0.0", ship.SpeedTXT.text);
		Assert.Equal(3, GameObject.Find("Bomb_Blast(Clone)").transform.position.x);
		Assert.True(sound.BlastClip.isPlaying);
		Assert.True(GameHandle.IsGameFinish);
		Assert.Equal(2.5f, PlayerPrefs.GetFloat("RECORD"));

		// A second crash leaves the re-enabled renderer on, so the crash is handled once.
		ship.GetComponent<MeshRenderer>().enabled = true;
		ship.gameObject.SendMessage("OnCollisionEnter", new Collision());
		Assert.True(ship.GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void ACoinIsCountedWithASoundAndDestroyedAndOtherTriggersAreIgnored() {
		PlayerPrefs.SetInt("STARSHIP_Music", 1);
		SoundManager sound = Sound();
		ShipDrive ship = Ship("SHIP_1");
		Collider rock = Add<Collider>("Rock");
		Collider coin = Add<Collider>("Coin");
		coin.gameObject.tag = "COIN";
		// The untagged rock is ignored and stays in the scene. The COIN-tagged one counts, plays
		// the sound and is destroyed, so Find returns null.
		ship.gameObject.SendMessage("OnTriggerEnter", rock);
		Assert.Equal(0, GameHandle.CoinCatch);
		Assert.False(sound.CoinClip.isPlaying);
		Assert.NotNull(GameObject.Find("Rock"));
		ship.gameObject.SendMessage("OnTriggerEnter", coin);
		Assert.Equal(1, GameHandle.CoinCatch);
		Assert.True(sound.CoinClip.isPlaying);
		Assert.Null(GameObject.Find("Coin"));
	}

	[Fact]
	public void APassedObstacleJumpsAheadIntoItsBandAndALateOneAppearsAndBobs() {
		ShipDrive ship = Ship("SHIP_1");
		ship.transform.position = new Vector3(5, 0, 20);
		WorldMove Obstacle(int part, float start) {
			WorldMove o = Add<WorldMove>("Rock");
			o.gameObject.AddComponent<MeshRenderer>();
			o.gameObject.AddComponent<Collider>();
			o.MyPart = part;
			o.MyStart = start;
			o.transform.position = new Vector3(0, 0, 10);
			o.gameObject.SendMessage("Start");
			return o;
		}
		WorldMove rock = Obstacle(11, 0);
		WorldMove late = Obstacle(1, 2);
		late.IsAnimMe = true;
		late.EndY = 4;
		Assert.False(late.GetComponent<MeshRenderer>().enabled);
		Frames(rock, "Update", 1);
		Frames(late, "Update", 1);
		Assert.InRange(rock.transform.position.x, 5, 15);
		// The passed rock jumps 100 ahead to z 110 and takes an x between 5 and 15.
		Assert.Equal(110, rock.transform.position.z);
		// The late one, starting at 2, moves into -95 to -85 on x but stays hidden, without
		// collider and at y 0, while the distance is 0.
		Assert.InRange(late.transform.position.x, -95, -85);
		Assert.False(late.GetComponent<Collider>().enabled);
		Assert.Equal(0, late.transform.position.y);

		GameHandle.TotalDistance = 8;
		ship.transform.position = new Vector3(5, 0, 120);
		// With distance 8 it shows, collides and rises toward EndY 4 within 40 frames, then sinks
		// back near 0 within 60 more.
		Frames(late, "Update", 40);
		Assert.True(late.GetComponent<MeshRenderer>().enabled);
		Assert.True(late.GetComponent<Collider>().enabled);
		Assert.InRange(late.transform.position.y, 3.5, 4);
		Frames(late, "Update", 60);
		Assert.InRange(late.transform.position.y, 0, 1);
	}

	[Fact]
	public void TheMainSceneFliesTheChosenShipAndKeepsTheBestDistanceAsRecord() {
		PlayerPrefs.SetInt("STARSHIP_Music", 1);
		SoundManager sound = Sound();
		sound.BgStartSplash();
		GameHandle game = MainScene(2);
		Assert.Equal(new[] { false, false, true, false }, System.Array.ConvertAll(game.SHIP, s => s.activeSelf));
		Assert.False(sound.SplashBGClip.isPlaying);
		Assert.True(sound.MainBGClip.isPlaying);
		game.SHIP[2].transform.position = new Vector3(0, 0, 250);
		Frames(game, "Update", 1);
		// The chosen ship at z 250 gives 250 / 100 = 2.5; a later GameLost at distance 1 leaves
		// RECORD at 2.5.
		Assert.Equal(2.5f, GameHandle.TotalDistance);
		game.GameLost();
		Assert.Equal(2.5f, PlayerPrefs.GetFloat("RECORD"));
		Assert.False(sound.MainBGClip.isPlaying);
		GameHandle.TotalDistance = 1;
		game.GameLost();
		Assert.Equal(2.5f, PlayerPrefs.GetFloat("RECORD"));
	}

	[Fact]
	public void OneSoundManagerSurvivesLoadsAndPlaysOnlyWithMusicOn() {
		// The music flag is unset and reads 0, so neither the splash nor the coin sound plays.
		SoundManager sound = Sound();
		sound.BgStartSplash();
		sound.PlayCoinEfect();
		Assert.False(sound.SplashBGClip.isPlaying);
		Assert.False(sound.CoinClip.isPlaying);
		PlayerPrefs.SetInt("STARSHIP_Music", 1);
		Application.LoadLevel("Main");
		SoundManager copy = Sound();
		// A second SOUND made after the load is destroyed and compares equal to null. The first
		// stays the instance, and Find returns its object.
		Assert.True(copy == null);
		Assert.Same(sound, SoundManager.Instance);
		Assert.Same(sound.gameObject, GameObject.Find("SOUND"));
		sound.BgStartMain();
		Assert.True(sound.MainBGClip.isPlaying);
	}
}
