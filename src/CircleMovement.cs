using UnityEngine;

/// <summary>
/// Has empty handlers, so it moves nothing yet.
/// </summary>
public class CircleMovement : MonoBehaviour
{
	public float turn;
	public Vector2 center;
	public float speed;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void FixedUpdate ()
	{
		
	}
}
