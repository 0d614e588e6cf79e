/*
 * Drives the player under gravity that may point down, up, left or right. Update reads input and
 * handles the reset and menu keys. FixedUpdate reloads the scene if the player is crushed.
 * Otherwise it starts from the rigidbody's velocity and re-detects ground, walls and any moving
 * platform, then rebuilds that velocity in v from input, jump, fall cap and platform motion before
 * writing it back. The fields v, hor, ver, jump, grounded, walled and movingPlatform carry state
 * between these calls within a step. Start sets the global Physics2D.gravity from gravityStart.
 */
using UnityEngine;
using System;

public class CharacterController2D : MonoBehaviour
{
	public int maxMove;
	public int maxJump;
	public int maxSpeed;
	public int gravityStart;
	public Transform bottom;
	private Vector2 bottomv = new Vector2 ();
	private Vector2 topv = new Vector2 ();
	private Vector2 leftv = new Vector2 ();
	private Vector2 rightv = new Vector2 ();
	public Transform top;
	public Transform left;
	public Transform right;
	
	private float jumpTime;
	private float distToGround;
	private Rigidbody2D rb;
	private LayerMask lm;
	private bool grounded;
	private bool walled;
	private Vector2 v;
	private GameObject movingPlatform;
	private float groundRadius;
	private LayerMask layermask;
	enum Gravity  {horizontal, vertical, dual}

	private bool done;
	private Vector2 platformsLastPosition;
	private float hor;
	private float ver;
	private bool jump;

	//checks if a charcter is wall jumping
	public bool checkWalls ()
	{
		//controlls the area of the side sensors
		Collider2D[] check2 = Physics2D.OverlapAreaAll (bottom.position + new Vector3 (-.52f, -0.02f, 0), top.position + new Vector3 (.52f, 0.02f, 0), layermask);
		// Any non-trigger hit not tagged NoWallJump or Player counts as a wall. With jump held and
		// no platform found yet, the hit's body becomes movingPlatform, provided it has a
		// rigidbody.
		bool wall = false;
		if (check2.Length != 0) {
			for (int i = 0; i < check2.Length; i++) {
				if (!check2 [i].isTrigger && check2 [i].gameObject.tag != "NoWallJump" && check2 [i].gameObject.tag != "Player") {
					if (jump && movingPlatform == null && check2 [i].gameObject.rigidbody2D != null) {
						movingPlatform = check2 [i].gameObject;
					}
					wall = true;
				}
			}
		}
		return wall;
	}

	//The difference in spacial creation is because we don't need to capture as large of an area for gravity
	public bool checkGrounded ()
	{
		Vector2 gravity = Physics2D.gravity;
		Collider2D[] check = new Collider2D[0];
		// The probe is a 0.84 by 0.1 box at the sensor on the gravity side. Zero or diagonal
		// gravity matches no branch, so check stays empty and the method returns false.
		if (gravity.x == 0 && gravity.y < 0) {
			check = Physics2D.OverlapAreaAll (bottom.position + new Vector3 (-.42f, 0.05f, 0), bottom.position + new Vector3 (.42f, -0.05f, 0), layermask);
		} else if (gravity.x == 0 && gravity.y > 0) {
			check = Physics2D.OverlapAreaAll (top.position + new Vector3 (-.42f, 0.05f, 0), top.position + new Vector3 (.42f, -0.05f, 0), layermask);
		} else if (gravity.x < 0 && gravity.y == 0) {
			check = Physics2D.OverlapAreaAll (left.position + new Vector3 (0.05f, -0.42f, 0), left.position + new Vector3 (-0.05f, .42f, 0), layermask);
		} else if (gravity.x > 0 && gravity.y == 0) {
			check = Physics2D.OverlapAreaAll (right.position + new Vector3 (0.05f, -0.42f, 0), right.position + new Vector3 (-0.05f, .42f, 0), layermask);
		}
		if (check.Length != 0) {
			for (int i = 0; i < check.Length; i++) {
				// The first non-trigger hit decides the result; if it has a rigidbody, it replaces
				// any platform found so far.
				if (!check [i].isTrigger) {
					if (check [i].gameObject.rigidbody2D != null) {
						movingPlatform = check [i].gameObject;
						this.platformsLastPosition = movingPlatform.transform.position;
					}
					return true;
				}
			}
		}		
		return false;
	}

	//checks if the character is crushed.
	public bool isCrushed ()
	{
		Collider2D[] check1 = Physics2D.OverlapPointAll (bottom.position, layermask);
		Collider2D[] check2 = Physics2D.OverlapPointAll (top.position, layermask);
		Collider2D[] check3 = Physics2D.OverlapPointAll (left.position, layermask);
		Collider2D[] check4 = Physics2D.OverlapPointAll (right.position, layermask);
		bool bottomBody = false;
		bool bottomSolid = false;
		bool topBody = false;
		bool topSolid = false;
		bool leftBody = false;
		bool leftSolid = false;
		bool rightBody = false;
		bool rightSolid = false;
		// Each side counts as solid if any non-trigger collider is at its sensor point. It counts
		// as a body if any collider there, trigger or not, has a rigidbody.
		for (int i = 0; i < check1.GetLength (0); i++) {
			if (!check1 [i].isTrigger) {
				bottomSolid = true;
			}
			if (check1 [i].rigidbody2D != null) {
				bottomBody = true;
			}
		}
		for (int i = 0; i < check2.GetLength (0); i++) {
			if (!check2 [i].isTrigger) {
				topSolid = true;
			}
			if (check2 [i].rigidbody2D != null) {
				topBody = true;
			}
		}
		for (int i = 0; i < check3.GetLength (0); i++) {
			if (!check3 [i].isTrigger) {
				leftSolid = true;
			}
			if (check3 [i].rigidbody2D != null) {
				leftBody = true;
			}
		}
		for (int i = 0; i < check4.GetLength (0); i++) {
			if (!check4 [i].isTrigger) {
				rightSolid = true;
			}
			if (check4 [i].rigidbody2D != null) {
				rightBody = true;
			}
		}
		// Crushed means a rigidbody on one side and a solid on the opposite side. Example: a
		// moving block at top and the floor at bottom returns true.
		if (bottomBody) {
			if (topSolid) {
				return true;
			}
		}
		if (topBody) {
			if (bottomSolid) {
				return true;
			}
		}
		if (rightBody) {
			if (leftSolid) {
				return true;
			}
		}
		if (leftBody) {
			if (rightSolid) {
				return true;
			}
		}
		return false;
	}

	//just converts vec3 to 2
	public static Vector2 to2 (Vector3 v)
	{
		return new Vector2 (v.x, v.y);
	}
	
	//initializes some values
	void Start ()
	{
		rb = GetComponent<Rigidbody2D> ();
		distToGround = .55f;
		groundRadius = .35f;
		// Every probe in this class looks at all layers except layer 8.
		layermask = ~(1 << 8);
		v = new Vector2 ();
		// Codes 0, 1, 2 and 3 give gravity of magnitude 30 downward, upward, leftward and
		// rightward; any other value gives zero gravity. The setting is global, so it acts on
		// every 2D body.
		if (gravityStart == 0) {
			Physics2D.gravity = new Vector2 (0, -30);
		} else if (gravityStart == 1) {
			Physics2D.gravity = new Vector2 (0, 30);
		} else if (gravityStart == 2) {
			Physics2D.gravity = new Vector2 (-30, 0);
		} else if (gravityStart == 3) {
			Physics2D.gravity = new Vector2 (30, 0);
		} else {
			Physics2D.gravity = new Vector2 (0, 0);
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		hor = Input.GetAxisRaw ("Horizontal");
		ver = Input.GetAxisRaw ("Vertical");
		jump = Input.GetButton ("Jump");

		//hot reset
		if (Input.GetKeyDown ("r")) {
			Application.LoadLevel (Application.loadedLevel);
		}
		if (Input.GetKeyDown ("escape")) {
			Application.LoadLevel (0);
		}

		handlePlatform ();

	}

	void FixedUpdate ()
	{
		//crushes
		if (isCrushed ()) {
			Application.LoadLevel (Application.loadedLevel);
		}

		v = rb.velocity; //current move
		// Cleared each step so only this step's probes can set a platform. Ground runs first, and
		// the wall probe only fills an empty slot, so a ground platform wins.
		movingPlatform = null;
		grounded = checkGrounded ();
		walled = checkWalls ();
		
		// Input overwrites the cross-gravity component before the fall cap and the platform
		// velocity are applied.
		downGravityMovement ();
		limitFall ();

		handlePlatform();

		rigidbody2D.velocity = v;
	}

	//gets gravity type
	private Gravity getGravity ()
	{
		Vector2 gravity = Physics2D.gravity;
		// Zero gravity and diagonal gravity both fall through to dual.
		if (gravity.y == 0 && gravity.x != 0) {
			return Gravity.horizontal;
		} else if (gravity.y != 0 && gravity.x == 0) {
			return Gravity.vertical;
		} else {
			return Gravity.dual;
		}
	}
	//handles moving platforms
	private void handlePlatform ()
	{
		if (movingPlatform != null && movingPlatform.rigidbody2D != null) {
			Vector2 diff = movingPlatform.rigidbody2D.velocity;
			Vector2 gravity = Physics2D.gravity;
			// On each axis that has gravity, only the part of the platform's velocity along
			// gravity is kept; holding jump makes it 0, because min then max with 0 leaves 0.
			// Example: gravity (0,-30) and platform velocity (2,-3) give diff (2,-3), or (2,0)
			// with jump held.
			if (gravity.x < 0) {
				diff.x = Math.Min (0, diff.x);
				if (jump) {
					diff.x = Math.Max (0, diff.x);
				}
			}
			if (gravity.x > 0) {
				diff.x = Math.Max (0, diff.x);
				if (jump) {
					diff.x = Math.Min (0, diff.x);
				}
			}
			if (gravity.y < 0) {
				diff.y = Math.Min (0, diff.y);
				if (jump) {
					diff.y = Math.Max (0, diff.y);
				}
			}
			if (gravity.y > 0) {
				diff.y = Math.Max (0, diff.y);
				if (jump) {
					diff.y = Math.Min (0, diff.y);
				}
			}
			this.v = new Vector2 (v.x + diff.x, v.y + diff.y);
		}
	}

	//limits fall
	private void limitFall ()
	{
		Vector2 gravity = Physics2D.gravity;
		// Only speed in the gravity direction is capped; motion against gravity is not limited.
		if (gravity.x < 0 && v.x < -maxSpeed) {
			v.x = -maxSpeed;
		}
		if (gravity.x > 0 && v.x > maxSpeed) {
			v.x = maxSpeed;
		}
		if (gravity.y > 0 && v.y > maxSpeed) {
			v.y = maxSpeed;
		}
		if (gravity.y < 0 && v.y < -maxSpeed) {
			v.y = -maxSpeed;
		}
	}

	//chances character movement with arrow keys when downgravity
	//I could solve this by constructing a matrix to turn any upside down movement to downgravity
	//but this took a few lines, and the physics that require reverse movements are more confusing
	private void downGravityMovement ()
	{
		Gravity gravity = getGravity ();
		switch (gravity) {
		// With vertical gravity, x comes straight from input and y is kept; for example, hor 1 and
		// maxMove 8 give v.x 8. Dual sets both axes from input.
		case Gravity.vertical:
			v.Set (hor * maxMove, v.y);
			break;
		case Gravity.horizontal:
			v.Set (v.x, ver * maxMove);
			break;
		default:
			v.Set (hor * maxMove, ver * maxMove);
			break;

		}
		//Jump Code
		if (jump) {
			if (grounded || walled) {
				Vector2 physGrav = Physics2D.gravity;
				// The force is gravity reversed times 27: gravity (0,-30) gives (0,810). Velocity
				// on that axis is zeroed first. The force is added on every fixed step while jump
				// is held and a ground or wall contact is found.
				Vector2 jumpVector = new Vector2 (-physGrav.x * 18 * 1.5f, -physGrav.y * 18 * 1.5f);
				if (!close (jumpVector.x, 0)) {
					v = new Vector2 (0, v.y);
				}
				if (!close (jumpVector.y, 0)) {
					v = new Vector2 (v.x, 0);
				}
				rb.AddForce (jumpVector, ForceMode2D.Force);
			}
		}
	}
	//floating point double check
	public bool close (float x, float x2)
	{
		// Values within 0.01 of each other count as equal.
		if (Math.Abs (x - x2) < .01f) {
			return true;
		}
		return false;
	}
}
