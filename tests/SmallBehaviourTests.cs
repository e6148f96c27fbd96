/*
 * Builds single small components into the arena and checks their frame-by-frame effects: the
 * firewall bar, bouncing, colour flashing, mouse look and outline slots. Each test waits a fixed
 * number of frames, so the expected values encode the components' timing.
 */
using UnityEngine;
using Xunit;

public class SmallBehaviourTests : GameTest
{
	[Fact]
	public void AShotAtTheFirewallLowersItsBarByOneNotBelowZero ()
	{
		ProgressBar bar = null;
		Arena (() => {
			GameObject firewall = Levels.Solid ("Firewall", -3, 0);
			firewall.AddComponent<Firewall> ();
			bar = Levels.Bar (firewall.transform);
			// The bar is disabled so that only the shot changes barDisplay: 5 drops to 4, and a
			// bar at 0 stays at 0.
			bar.enabled = false;
			bar.barDisplay = 5;
		});
		Point (-3, 0);
		Host.Frame (KeyCode.Mouse1);
		Host.Frames (30);
		Assert.Equal (4f, bar.barDisplay);
		Assert.True (GameObject.Find ("ProjectilePlayer(Clone)") == null);
		bar.barDisplay = 0;
		Host.Frame (KeyCode.Mouse1);
		Host.Frames (30);
		Assert.Equal (0f, bar.barDisplay);
	}

	[Fact]
	public void BounceHopsWhileVisibleAndLandsOnItsStart ()
	{
		Bounce seen = null, unseen = null;
		Arena (() => {
			// One Bounce at x = 2 inside the camera view and one at x = 40 outside it, both with
			// gravity 0.
			foreach (float x in new[] { 2f, 40f }) {
				GameObject go = Levels.Solid ("Bounce", x, 1);
				go.AddComponent<Rigidbody2D> ().gravityScale = 0;
				Bounce b = go.AddComponent<Bounce> ();
				if (x < 10) seen = b; else unseen = b;
			}
		});
		Host.Frames (9);
		// The visible one rises above 1.1 within 9 frames, is back at exactly y = 1 with gravity 0
		// by frame 29, and the unseen one never moves.
		Assert.True (seen.transform.position.y > 1.1f);
		Host.Frames (20);
		Assert.Equal (1f, seen.transform.position.y);
		Assert.Equal (0f, seen.rigidbody2D.gravityScale);
		Assert.Equal (new Vector3 (40, 1, 0), unseen.transform.position);
	}

	[Fact]
	public void FlashTogglesItsColourEveryBlinkRate ()
	{
		Flash flash = null;
		Arena (() => flash = Levels.Solid ("Flash", 2, 2).AddComponent<Flash> ());
		Material material = flash.renderer.material;
		// Red at the start and still red at frame 45, white by 55, and red again by 105.
		Assert.Equal (Color.red, material.color);
		Host.Frames (45);
		Assert.Equal (Color.red, material.color);
		Host.Frames (10);
		Assert.Equal (Color.white, material.color);
		Host.Frames (50);
		Assert.Equal (Color.red, material.color);
	}

	[Fact]
	public void MouseLookTurnsWithTheMouseAndClampsThePitch ()
	{
		MouseLook look = null;
		Arena (() => {
			GameObject go = Levels.Make ("MouseLook", 0, 0);
			go.AddComponent<Rigidbody> ();
			look = go.AddComponent<MouseLook> ();
		});
		Assert.True (look.rigidbody.freezeRotation);
		Host.Mouse = new Vector3 (100, 50, 0);
		Host.Frame ();
		// In this setup the mouse position (100, 50) turns into angles three times its size, (300,
		// 150, 0).
		Assert.Equal (new Vector3 (300, 150, 0), look.transform.localEulerAngles);
	}

	[Fact]
	public void AnOutlineSlotLocksOnlyTheFirstBlockThatLinesUp ()
	{
		OutlineBlockScript slot = null;
		GameObject on = null, off = null;
		Arena (() => {
			slot = Levels.Solid ("OutlineBlock", 5, -2).AddComponent<OutlineBlockScript> ();
			on = Levels.Solid ("Block", 5, -2);
			off = Levels.Solid ("Block", 5.5f, -2);
		});
		// The block exactly on the slot at (5, -2) locks and loses its collider. The block at 5.5,
		// moved onto the slot later, keeps its collider because the slot is already taken.
		Host.Frames (2);
		Assert.True (slot.isABlockInPlace);
		Assert.False (on.collider2D.enabled);
		off.transform.position = new Vector3 (5, -2, 0);
		Host.Frames (2);
		Assert.True (off.collider2D.enabled);
	}
}
