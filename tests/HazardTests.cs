/*
 * Exercises the hazard and movement scripts on the stub engine: each test builds a small scene in
 * the lambda it passes to Room.Load, lets the stub's frames run Start, FixedUpdate, the physics
 * step and Update, then checks velocities, positions, Physics2D.gravity or Room.Restarted. Several
 * boxes sit exactly edge to edge with the player at the origin, which still counts as contact
 * because Physics2D allows a small slack. Some tests play further frames with Application.Play or
 * send trigger messages by hand with SendMessage.
 */
using System;
using UnityEngine;
using Xunit;

public class HazardTests
{
	// A player that feels no gravity, so it stays where it is built unless a test moves it.
	static GameObject Player ()
	{
		return Program.Player (0, 0, 4).gameObject;
	}

	[Fact]
	public void AppleTakesItsMovementOnceThePlayerIsInItsArea ()
	{
		Apple near = null, far = null;
		Room.Load (() => {
			Player ();
			near = Room.Body (new GameObject (), 0, 0).gameObject.AddComponent<Apple> ();
			far = Room.Body (new GameObject (), 0, 0).gameObject.AddComponent<Apple> ();
			// The player at the origin lies inside near's area from (-1, -1) to (1, 1) but not
			// inside far's area from (1, 1) to (2, 2), so only near should take the (0, 2)
			// movement.
			near.cornerA = new Vector2 (-1, -1);
			far.cornerA = new Vector2 (2, 2);
			near.cornerB = far.cornerB = new Vector2 (1, 1);
			near.movement = far.movement = new Vector2 (0, 2);
		});
		Assert.Equal (new Vector2 (0, 2), near.rigidbody2D.velocity);
		Assert.Equal (new Vector2 (0, 0), far.rigidbody2D.velocity);
	}

	[Theory]
	[InlineData (true, false, true)]
	[InlineData (true, true, true)]
	[InlineData (false, true, false)]
	public void RedDoorAppleRestartsWhenItsRayOrItsTouchMeetsThePlayer (bool redDoor, bool touch, bool restarts)
	{
		Room.Load (() => {
			Player ();
			// With touch the apple is a trigger box centred at x 1, whose left edge at 0.5 meets
			// the player's right edge, which counts as contact; without it the apple has no
			// collider and sits at x 0.6, just past that edge.
			GameObject apple = touch ? Program.Box (1, 0, 1, 1, true) : new GameObject ();
			apple.transform.position = new Vector3 (touch ? 1 : 0.6f, 0);
			Room.Body (apple, touch ? 0 : -10, 0);
			apple.AddComponent<Apple> ().redDoor = redDoor;
		});
		Assert.Equal (restarts, Room.Restarted);
	}

	[Fact]
	public void BadDoorRestartsOnTheSecondStayInARow ()
	{
		Room.Load (() => {
			Player ();
			Program.Box (0, 0, 2, 2, true).AddComponent<BadDoor> ();
		}, 2);
		Assert.False (Room.Restarted);
		// This frame's physics step finds the 2 by 2 trigger still over the player and sends
		// BadDoor another OnTriggerStay2D.
		Application.Play (1);
		Assert.True (Room.Restarted);
	}

	[Theory]
	[InlineData (false, true)]
	[InlineData (true, false)]
	public void AnyColliderLeavingBadDoorClearsIt (bool exit, bool restarts)
	{
		GameObject door = null, player = null;
		Room.Load (() => {
			player = Player ();
			door = Program.Box (5, 0, 1, 1, true);
			door.AddComponent<BadDoor> ();
		});
		// The door at x 5 is far from the player, so the physics steps send it nothing and the
		// test drives the messages itself; the exit comes from the door's own collider, not the
		// player's.
		door.SendMessage ("OnTriggerStay2D", player.GetComponent<Collider2D> ());
		if (exit) {
			door.SendMessage ("OnTriggerExit2D", door.GetComponent<Collider2D> ());
		}
		door.SendMessage ("OnTriggerStay2D", player.GetComponent<Collider2D> ());
		// Play(0) runs no frame, only the end-of-frame step, so a level load the messages asked
		// for is applied before the check.
		Application.Play (0);
		Assert.Equal (restarts, Room.Restarted);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void RainRestartsOnThePlayerAndGoesBackAfterAnyOtherHit (bool onPlayer)
	{
		GameObject drop = null;
		Room.Load (() => {
			// The drop spans x 0.3 to 1.3, so it can come down on the player only when the player
			// is at x 0; with the player at x 10 it can only hit the floor, whose top is at y
			// -0.5.
			Program.Player (onPlayer ? 0 : 10, 0, 0);
			Program.Box (0, -1, 3, 1);
			// Off the player's top sensor, so that landing on it does not crush it.
			drop = Program.Box (0.8f, 3, 1, 1);
			Room.Body (drop, 0, 0, false);
			drop.AddComponent<rain> ();
		}, 25);
		Assert.Equal (onPlayer, Room.Restarted);
		Assert.True (onPlayer || drop.transform.position.y > 1);
	}

	[Theory]
	[InlineData (3)]
	[InlineData (9)]
	public void CrusherDrivesToItsEndAndBackThenWaits (float endY)
	{
		Crusher crusher = null;
		Room.Load (() => {
			Player ();
			crusher = Room.Body (Program.Box (0, 6, 1, 1), 0, 0).gameObject.AddComponent<Crusher> ();
			crusher.corner1 = new Vector2 (-1, -1);
			crusher.corner2 = new Vector2 (1, 1);
			crusher.endPosition = new Vector2 (0, endY);
			crusher.speed = 10;
		}, 18);
		// Both ends lie 3 units from the start at y 6; at speed 10 and 0.02 s a frame that is 15
		// frames of travel.
		Assert.InRange (Math.Abs (crusher.transform.position.y - endY), 0, 0.21f);
		// Destroy only flags the player, so FindWithTag skips it at once and the next Play removes
		// it from the scene.
		UnityEngine.Object.Destroy (GameObject.FindWithTag ("Player"));
		Application.Play (40);
		Assert.Equal (6, crusher.transform.position.y, 1);
		Assert.Equal (0, crusher.rigidbody2D.velocity.y);
	}

	[Fact]
	public void ChaserWaitsItsDelayThenSteersAtCappedSpeed ()
	{
		Rigidbody2D chaser = null;
		Room.Load (() => {
			Program.Player (100, 0, 4);
			chaser = Room.Body (new GameObject (), 0, 0, false);
			chaser.gameObject.AddComponent<ChasePlayer> ().delay = 0.09f;
		}, 5);
		Assert.Equal (new Vector2 (0, 0), chaser.velocity);
		Application.Play (100);
		Assert.InRange (chaser.velocity.x, 10, 10.37f);
	}

	[Fact]
	public void FallHoldsItsVelocityAfterItsFirstCollision ()
	{
		Fall hit = null, still = null;
		Room.Load (() => {
			Player ();
			// hit's top edge at y -0.5 meets the player's bottom edge, which Physics2D counts as a
			// first collision; still, at x 5, meets nothing.
			hit = Room.Body (Program.Box (0, -1, 1, 1), 0, 0).gameObject.AddComponent<Fall> ();
			still = Room.Body (Program.Box (5, -1, 1, 1), 0, 0).gameObject.AddComponent<Fall> ();
			hit.yMove = still.yMove = -3;
		}, 2);
		Assert.Equal (new Vector2 (0, -3), hit.rigidbody2D.velocity);
		Assert.Equal (new Vector2 (0, 0), still.rigidbody2D.velocity);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void GravityFlipperSetsGravityAndGoesUnlessPermanent (bool permanent)
	{
		GravityFlipper flipper = null;
		Room.Load (() => {
			Player ();
			flipper = Program.Box (1, 0, 1, 1, true).AddComponent<GravityFlipper> ();
			flipper.newX = 5;
			flipper.permanent = permanent;
		});
		Assert.Equal (new Vector2 (5, 0), Physics2D.gravity);
		// Object's bool conversion is false once the object is destroyed, so this checks whether
		// the flipper removed itself.
		Assert.Equal (permanent, (bool)flipper.gameObject);
	}

	/// <summary>
	/// 1.98 is 2 less creep 1 times the stub's 0.02-second frame; the first and last rows end at
	/// distance 3 from the player at the origin, on y and on x.
	/// </summary>
	[Theory]
	[InlineData (0, 10, 3)]
	[InlineData (1, 2, 1.98f)]
	[InlineData (1, 10, 10)]
	[InlineData (2, -10, -3)]
	public void JustBehindCreepsAndIsHeldAtItsDistance (int location, float start, float expected)
	{
		Transform behind = null;
		Room.Load (() => {
			Player ();
			behind = new GameObject ().transform;
			behind.position = location == 0 ? new Vector3 (0, start) : new Vector3 (start, 0);
			JustBehind script = behind.gameObject.AddComponent<JustBehind> ();
			script.location = location;
			script.distance = 3;
			script.creep = 1;
		});
		Assert.Equal (expected, location == 0 ? behind.position.y : behind.position.x, 4);
	}

	[Fact]
	public void MoverGoesToItsGoalAndBack ()
	{
		Transform mover = null;
		Room.Load (() => {
			mover = new GameObject ().transform;
			Mover script = mover.gameObject.AddComponent<Mover> ();
			script.goalx = 1;
			script.speed = 5;
		}, 10);
		Assert.Equal (1, mover.position.x);
		// Five frames at speed 5 and 0.02 s a frame take it 0.5 back from the goal at 1.
		Application.Play (5);
		Assert.Equal (0.5f, mover.position.x, 4);
	}

	[Fact]
	public void MovingPlatformLoopsThroughItsPoints ()
	{
		Rigidbody2D platform = null;
		Room.Load (() => {
			platform = Room.Body (new GameObject (), 0, 0);
			movingPlatform script = platform.gameObject.AddComponent<movingPlatform> ();
			script.speed = 5;
			script.points = new [] { new GameObject ().transform, new GameObject ().transform };
			// Only the first point moves, to (1, 0); the second stays at the origin where the
			// platform starts, and 1 unit at speed 5 takes 10 frames of 0.02 s, the gap between
			// the checks.
			script.points [0].position = new Vector3 (1, 0);
		}, 5);
		Assert.Equal (5, platform.velocity.x);
		Application.Play (10);
		Assert.Equal (-5, platform.velocity.x);
		Application.Play (10);
		Assert.Equal (5, platform.velocity.x);
	}

	[Fact]
	public void RotateSpinsClockwise ()
	{
		Transform spinner = null;
		Room.Load (() => {
			spinner = new GameObject ().transform;
			spinner.gameObject.AddComponent<Rotate> ().rotationSpeed = 90;
		}, 50);
		// 1 s is 50 frames of 0.02 s, so rotationSpeed 90 gives -90: a clockwise turn lowers z.
		Assert.Equal (-90, spinner.eulerAngles.z, 3);
	}

	[Fact]
	public void ParallaxFollowsTheCameraByFourFifths ()
	{
		GameObject camera = null;
		Transform background = null;
		Room.Load (() => {
			camera = new GameObject () { tag = "MainCamera" };
			background = new GameObject ().transform;
			background.gameObject.AddComponent<Parallax> ();
		});
		camera.transform.position = new Vector3 (1, 2);
		Application.Play (1);
		// 0.8 and 1.6 are four fifths of the camera's x 1 and y 2.
		Assert.Equal (new Vector3 (0.8f, 1.6f, 2), background.position);
	}

	[Fact]
	public void CameraHoldsItsLockedAxisAndFollowsTheOther ()
	{
		Transform camera = null;
		Room.Load (() => {
			camera = new GameObject ().transform;
			// SetParent keeps the camera at the player's position and makes it follow the player,
			// so x held at lockXStart 5 must come from CameraFollowLogic.
			camera.SetParent (Player ().transform);
			CameraFollowLogic follow = camera.gameObject.AddComponent<CameraFollowLogic> ();
			follow.lockX = true;
			follow.lockXStart = 5;
		}, 0);
		Input.axes ["Horizontal"] = Input.axes ["Vertical"] = 1;
		Application.Play (11);
		Assert.Equal (5, camera.position.x, 4);
		Assert.Equal (1, camera.position.y, 4);
		Assert.Equal (-100, camera.position.z);
	}
}
