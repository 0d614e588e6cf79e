/*
 * After delay seconds of fixed steps, each fixed step clamps the velocity to ±10 per axis and then
 * pushes toward the player with a force of 18.
 */
using UnityEngine;
using System;

public class ChasePlayer: MonoBehaviour
{
	GameObject player;
	public float delay;
	private bool start;

	void Start ()
	{
		player = GameObject.FindWithTag ("Player");
	}

	void Update ()
	{

	}

	void FixedUpdate ()
	{
		if (player != null && start) {
			Vector2 move = (new Vector2 (player.transform.position.x - transform.position.x, player.transform.position.y - transform.position.y));
			move.Normalize ();
			move *= 18.0f;
			rigidbody2D.velocity = capMove (rigidbody2D.velocity, 10.0f, 10.0f);
			rigidbody2D.AddForce (move);
		} else if (!start) {
			// The public delay field itself is counted down, so it is used up.
			delay -= Time.fixedDeltaTime;
			if (delay <= 0.0f) {
				start = true;
			}
		}
		
	}

	Vector2 capMove (Vector2 move, float xCap, float yCap)
	{
		// Example: (12,-3) with caps of 10 becomes (10,-3).
		return new Vector2 (Math.Min (xCap, Math.Max (-xCap, move.x)), Math.Min (yCap, Math.Max (-yCap, move.y)));
		
	}
}
