/*
 * Moves the camera on locked axes only, by the player's movement since the last frame reversed.
 * Start first snaps each locked axis to its lock value. Unlocked axes are never changed by this
 * script.
 */
using UnityEngine;

public class CameraFollowLogic : MonoBehaviour
{
	public bool lockX;
	public bool lockY;
	public float lockXStart;
	public float lockYStart;
	GameObject p;
	Vector2 parentLast;
	Vector2 truePosition;
	private static readonly float yDist = 3.5f;
	private static readonly float xDist = 6.0f;

	// Use this for initialization
	void Start ()
	{
		p = GameObject.FindGameObjectWithTag ("Player");
		parentLast = p.transform.position;
		if (lockX) {
			transform.position = new Vector3 (lockXStart, transform.position.y, transform.position.z);
		}
		if (lockY) {
			transform.position = new Vector3 (transform.position.x, lockYStart, transform.position.z);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector2 parentPos = p.transform.position;
		// This is last minus current, so a player step of +1 in x shifts the camera by -1.
		Vector2 parentMove = parentLast - parentPos;
		if (lockX) {
			transform.position = new Vector3 (transform.position.x + parentMove.x, transform.position.y, -100.0f);
		}
		if (lockY) {
			transform.position = new Vector3 (transform.position.x, transform.position.y + parentMove.y, -100.0f);
		}
		// Stored after use so the next frame applies only the new movement.
		parentLast = parentPos;
	}
}
