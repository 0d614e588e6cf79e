/*
 * Moves back and forth between the start position and (goalx, goaly) at speed units per second.
 * Assigning a Vector2 to the position sets z to 0.
 */
using UnityEngine;

public class Mover : MonoBehaviour
{
	public float goalx;
	public float goaly;
	public float speed;
	private float startX;
	private float startY;
	private bool foward = true;
	// Use this for initialization
	void Start ()
	{

		startX = transform.position.x;
		startY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update ()
	{
		float step = Time.deltaTime;
		if (foward) {
			Vector2 result = Vector2.MoveTowards (transform.position, new Vector2 (goalx, goaly), speed * step);
			transform.position = result;
			// Exact equality is reached because MoveTowards returns the target itself once it is
			// within one step.
			if (goalx == transform.position.x) {
				if (goaly == transform.position.y) {
					foward = false;
				}
			}
		} else {
			Vector2 result = Vector2.MoveTowards (transform.position, new Vector2 (startX, startY), speed * step);
			transform.position = result;
			if (startX == transform.position.x) {
				if (startY == transform.position.y) {
					foward = true;
				}
			
		
			}
		}
	}
}
