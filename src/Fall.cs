using UnityEngine;

/// <summary>
/// Does nothing until it is first hit by a collision, then holds a fixed velocity every physics
/// step.
/// </summary>
public class Fall : MonoBehaviour
{
	public float xMove;
	public float yMove;
	private bool rdy;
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
		if (rdy) {
			rigidbody2D.velocity = new Vector2 (xMove, yMove);
		}
	}

	void OnCollisionEnter2D ()
	{
		rdy = true;
	}
}
