/*
 * Each frame the object moves by 80% of the camera's movement, with z fixed at 2.
 */
using UnityEngine;

public class Parallax : MonoBehaviour
{
	GameObject p;
	Vector2 parentLast;
	// Use this for initialization
	void Start ()
	{
		p = GameObject.FindGameObjectWithTag ("MainCamera");
		parentLast = p.transform.position;
		Debug.Log (p);
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector2 parentPos = p.transform.position;
		Vector2 parentMove = parentPos - parentLast;
		// Example: a camera shift of 5 moves the object 4, so it drifts 1 behind the camera.
		Vector2 move = new Vector2 (parentMove.x * 0.8f, parentMove.y * 0.8f);
		transform.position = new Vector3 (transform.position.x + move.x, transform.position.y + move.y, 2.0f);
		parentLast = parentPos;
	}
}
