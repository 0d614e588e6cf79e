/*
 * Moves the object one way along one axis, picked by location: down for 0, left for 1, right for
 * 2. Each frame it moves at least creep units per second, or further to reach distance from the
 * player. Other values leave it still.
 */
using UnityEngine;
using System;

public class JustBehind : MonoBehaviour
{
	public int location;
	public float distance;
	public float creep;
	GameObject player;
	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (location == 0) {
			Vector3 pos = transform.position;
			if (pos.y + distance > player.transform.position.y) {
				transform.position = new Vector3 (transform.position.x, Math.Min (transform.position.y - creep * Time.deltaTime, player.transform.position.y + distance), transform.position.z);
			}
		}
		if (location == 1) {
			Vector3 pos = transform.position;
			if (pos.x - distance < player.transform.position.x) {
				transform.position = new Vector3 (Math.Min (transform.position.x - creep * Time.deltaTime, player.transform.position.x + distance), transform.position.y, transform.position.z);
			}
		}
		if (location == 2) {
			// Example: x 0, creep 2, a deltaTime of 0.5, player x 10 and distance 3 give max(1,7),
			// which is 7.
			transform.position = new Vector3 (Math.Max (transform.position.x + creep * Time.deltaTime, player.transform.position.x - distance), transform.position.y, transform.position.z);
		}
    }
}
