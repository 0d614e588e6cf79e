using UnityEngine;
using System;

/// <summary>
/// Cycles wait, crush, back: when layer 8 enters the corner1 to corner2 area it drives to
/// endPosition, then returns to its start.
/// </summary>
public class Crusher : MonoBehaviour
{
	public Vector2 corner1;
	public Vector2 corner2;
	public float speed;
	public Vector2 endPosition;
	Vector2 startPosition;
	State state;

	enum State
	{
		wait,
		crush,
		back
	}

	// Use this for initialization
	void Start ()
	{
		startPosition = new Vector2 (transform.position.x, transform.position.y);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (state == State.wait) {
			if (checkCollision ()) {
				state = State.crush;		
			}
		} else if (state == State.crush) {
			Debug.Log (state);
			bool crush = moveTo (endPosition, startPosition);
			Debug.Log (state);
			if (crush) {
				state = State.back;
			}
		} else if (state == State.back) {
			bool back = moveTo (startPosition, endPosition);
			if (back) {
				rigidbody2D.velocity = new Vector2 ();
				state = State.wait;
			}
		}
	}

	bool checkCollision ()
	{
		// corner1 and corner2 are world coordinates, not offsets from the crusher.
		if (Physics2D.OverlapArea (corner1, corner2, 1 << 8) != null) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Each axis stops once the position is on or past the target, judged from the direction
	/// starting at last. True only when both axes have passed.
	/// </summary>
	public bool moveTo (Vector2 to, Vector2 last)
	{
		Debug.Log (to.x);
		Vector2 move = new Vector2 (-transform.position.x + to.x, -transform.position.y + to.y);
		Debug.Log (move);
		move.Normalize ();
		bool passX = passGoalX (last, to, transform.position);
		bool passY = passGoalY (last, to, transform.position);
		if (passX) {
			move.x = 0;
		}
		if (passY) {
			move.y = 0;
		}
		move.Set (move.x * speed, move.y * speed);
		rigidbody2D.velocity = move;
		Debug.Log (move);
		if (passX && passY) {
			// On arrival this sets the velocity for the return leg at once, so the body does not
			// stop for a frame; Update stops it once it is back at its start.
			moveTo (last, to);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Counts as passed when location is level with goal or beyond it, seen from last. If last
	/// equals goal on this axis it is always passed.
	/// </summary>
	static private bool passGoalX (Vector2 last, Vector2 goal, Vector2 location)
	{
		if (last.x < goal.x && location.x < goal.x) {
			return false;
		}
		if (last.x > goal.x && location.x > goal.x) {
			return false;
		}
		return true;
	}

	static private bool passGoalY (Vector2 last, Vector2 goal, Vector2 location)
	{
		if (last.y < goal.y && location.y < goal.y) {
			return false;
		}
		if (last.y > goal.y && location.y > goal.y) {
			return false;
		}
		return true;
	}
}
