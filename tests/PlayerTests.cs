/*
 * Tests the player made by Program.Player by building a room through Room.Load, then reading the
 * player's velocity or the engine's static state. Build callbacks store the player's Rigidbody2D
 * in the shared body field, so that field is only valid once Room.Load has run the build.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
	Rigidbody2D body;

	// Builds the room, holds the input, plays two frames (input read in one frame's Update drives the
	// next FixedUpdate) and returns the player's velocity.
	Vector2 Play (System.Action build, string button = null, float horizontal = 0, float vertical = 0)
	{
		Room.Load (build, 0);
		// Axes and buttons are set after Room.Load because Load clears them, and values set before
		// the load would be lost.
		Input.axes ["Horizontal"] = horizontal;
		Input.axes ["Vertical"] = vertical;
		if (button != null) {
			Input.buttons.Add (button);
		}
		Application.Play (2);
		return body.velocity;
	}

	[Theory]
	[InlineData (0, 5, -1.2f)]
	[InlineData (2, -1.2f, 5)]
	[InlineData (4, 5, 5)]
	public void RunMovesAcrossGravityAtMaxMove (int gravityStart, float x, float y)
	{
		// Start 2 sets gravity along -x, as GravityStartSetsTheGravity expects. Here the run speed
		// of 5 appears on y, and the -1.2 component appears on x.
		Vector2 v = Play (() => body = Program.Player (0, 0, gravityStart).rigidbody2D, null, 1, 1);
		Assert.Equal (x, v.x, 3);
		Assert.Equal (y, v.y, 3);
	}

	[Fact]
	public void JumpPushesAgainstGravityWhileGrounded ()
	{
		Vector2 v = Play (() => {
			body = Program.Player (0, 0, 0).rigidbody2D;
			Program.Box (0, -1, 3, 1);
		}, "Jump");
		Assert.Equal (15.6f, v.y, 3);
	}

	[Theory]
	[InlineData ("Untagged", false, 15.6f)]
	[InlineData ("NoWallJump", false, -1.2f)]
	[InlineData ("Player", false, -1.2f)]
	[InlineData ("Untagged", true, -1.2f)]
	[InlineData (null, false, -1.2f)]
	public void JumpsInMidAirOnlyOffASolidWall (string tag, bool trigger, float y)
	{
		Vector2 v = Play (() => {
			body = Program.Player (0, 5, 0).rigidbody2D;
			if (tag != null) {
				// The box sits beside the airborne player at (0,5), with no floor. The null-tag
				// row builds nothing and gives the free-fall value of -1.2 that the rejected walls
				// also show.
				Program.Box (1, 5, 1, 1, trigger).tag = tag;
			}
		}, "Jump");
		Assert.Equal (y, v.y, 3);
	}

	[Fact]
	public void FallSpeedIsCappedAtMaxSpeed ()
	{
		Room.Load (() => body = Program.Player (0, 0, 0).rigidbody2D, 100);
		// After 100 frames this accepts any y velocity from -20.61 up to -20.
		Assert.InRange (body.velocity.y, -20 - 0.61f, -20);
	}

	[Theory]
	[InlineData (0, 0, -30)]
	[InlineData (1, 0, 30)]
	[InlineData (2, -30, 0)]
	[InlineData (3, 30, 0)]
	[InlineData (7, 0, 0)]
	public void GravityStartSetsTheGravity (int gravityStart, float x, float y)
	{
		Room.Load (() => Program.Player (0, 0, gravityStart));
		Assert.Equal (new Vector2 (x, y), Physics2D.gravity);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void ARiddenBodyAddsItsVelocity (bool wall)
	{
		Vector2 v = Play (() => {
			body = Program.Player (0, wall ? 5 : 0, 0).rigidbody2D;
			// Room.Body makes the box kinematic and moves it at -3 on x. In the wall case the box
			// sits at 1.06 beside the airborne player, and the player jumps off it.
			Room.Body (wall ? Program.Box (1.06f, 5, 1, 1) : Program.Box (0, -1, 3, 1), -3, 0);
		}, wall ? "Jump" : null);
		Assert.Equal (-3, v.x, 3);
	}

	[Theory]
	[InlineData (0, -1, true, true)]
	[InlineData (1, 0, true, true)]
	[InlineData (0, -1, false, false)]
	public void CrushedBetweenAMovingBodyAndASolidRestarts (float x, float y, bool moving, bool crushed)
	{
		Room.Load (() => {
			Program.Player (0, 0, 4);
			GameObject side = Program.Box (x, y, 1, 1);
			if (moving) {
				Room.Body (side, 0, 0);
			}
			// This box mirrors the first across the player, so the player is squeezed between the
			// two.
			Program.Box (-x, -y, 1, 1);
		});
		Assert.Equal (crushed, Room.Restarted);
	}

	[Theory]
	[InlineData ("r", 1)]
	[InlineData ("escape", 0)]
	public void KeysRestartTheRoomOrLoadTheMenu (string key, int level)
	{
		Room.Load (() => Program.Player (0, 0, 4));
		Input.keys.Add (key);
		Application.Play (1);
		Assert.Equal (level, Application.loadedLevel);
		// Only level 1 increments builds, so a restart with "r" gives 2, while escape to menu
		// level 0 leaves it at 1.
		Assert.Equal (level + 1, Room.builds);
	}
}
