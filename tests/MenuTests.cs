/*
 * Builds the ship menu with SceneTest.Menu and calls its click methods and Update directly. It
 * checks which preview is active, the lock image and its sprite, the saved choices and the loaded
 * level. The lock image is refreshed only by Update, so each check sends Update after changing the
 * ship or RECORD.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest {

	static bool[] Shown(PlaneChoose menu) { return menu.PLANE.Select(p => p.activeSelf).ToArray(); }

	[Fact]
	public void OnlyTheCurrentShipShowsAndBrowsingWrapsAtBothEnds() {
		PlaneChoose menu = Menu();
		Assert.Equal(new[] { true, false, false, false }, Shown(menu));
		// Browsing wraps: back from the first ship shows the last, and forward from there shows
		// the first again.
		menu.PrevPlane();
		Assert.Equal(new[] { false, false, false, true }, Shown(menu));
		menu.NextPlane();
		Assert.Equal(new[] { true, false, false, false }, Shown(menu));
		menu.gameObject.SendMessage("Update");
		Assert.False(menu.LockMessageImg.enabled);
		menu.NextPlane();
		// With RECORD at 0 the second ship is locked and shows M1.
		menu.gameObject.SendMessage("Update");
		Assert.True(menu.LockMessageImg.enabled);
		Assert.Same(menu.M1, menu.LockMessageImg.sprite);
	}

	[Fact]
	public void ShipsOneToThreeStayLockedUnderRecordFiveTenAndFifteen() {
		PlaneChoose menu = Menu();
		Sprite[] messages = { menu.M1, menu.M2, menu.M3 };
		float[] unlockAt = { 5, 10, 15 };
		for (int ship=1; ship<=3; ship++) {
			menu.NextPlane();
			// Each threshold counts as reached: 0.1 under it the ship stays locked, and at it the
			// lock clears.
			PlayerPrefs.SetFloat("RECORD", unlockAt[ship-1] - 0.1f);
			menu.gameObject.SendMessage("Update");
			Assert.True(menu.LockMessageImg.enabled);
			Assert.Same(messages[ship-1], menu.LockMessageImg.sprite);
			menu.PlayClick();
			// Play on a locked ship loads nothing, so the level name stays the empty one set by
			// the constructor and no ship is saved.
			Assert.Equal("", Application.loadedLevelName);
			Assert.Equal(0, PlayerPrefs.GetInt("STARSHIP_PLANE"));
			PlayerPrefs.SetFloat("RECORD", unlockAt[ship-1]);
			menu.gameObject.SendMessage("Update");
			Assert.False(menu.LockMessageImg.enabled);
		}
	}

	[Fact]
	public void PlayOnAnOpenShipSavesItAndLoadsMainAndBackLoadsSplash() {
		PlaneChoose menu = Menu();
		// RECORD 10 opens the third ship, which Play saves as index 2.
		PlayerPrefs.SetFloat("RECORD", 10);
		menu.NextPlane();
		menu.NextPlane();
		menu.PlayClick();
		Assert.Equal(2, PlayerPrefs.GetInt("STARSHIP_PLANE"));
		Assert.Equal("Main", Application.loadedLevelName);
		menu.BackClick();
		Assert.Equal("Splash", Application.loadedLevelName);
	}

	[Fact]
	public void ControlChoiceIsSavedAndItsButtonDisabled() {
		PlaneChoose menu = Menu();
		Assert.True(menu.BT_tilt.interactable);
		Assert.False(menu.BT_touch.interactable);
		menu.TiltControlClick();
		Assert.Equal(1, PlayerPrefs.GetInt("CONTROL"));
		Assert.False(menu.BT_tilt.interactable);
		Assert.True(menu.BT_touch.interactable);
		// A new menu reads the saved choice in Start.
		Assert.False(Menu().BT_tilt.interactable);
		menu.TouchControlClick();
		Assert.Equal(2, PlayerPrefs.GetInt("CONTROL"));
		Assert.True(menu.BT_tilt.interactable);
		Assert.False(menu.BT_touch.interactable);
	}

	[Fact]
	public void PreviewSpinsUntilATouchAndASwipeTurnsIt() {
		carRotation preview = Add<carRotation>("PLANE_0");
		preview.gameObject.AddComponent<swipe2>();
		Frames(preview, "Update", 1);
		// On its own the preview turns 0.4 degrees a frame. A 50-pixel swipe turns it to 359, and
		// the spin resumes from there once no finger is down.
		Assert.Equal(0.4, preview.transform.rotation.eulerAngles.y, 0.001);
		Finger(TouchPhase.Began, 100);
		Frames(preview, "Update", 1);
		Finger(TouchPhase.Moved, 150);
		Frames(preview, "Update", 1);
		Assert.Equal(359, preview.transform.rotation.eulerAngles.y, 0.001);
		Finger(TouchPhase.Ended, 150);
		Frames(preview, "Update", 1);
		Input.touches = new Touch[0];
		Frames(preview, "Update", 1);
		Assert.Equal(359.4, preview.transform.rotation.eulerAngles.y, 0.001);
	}
}
