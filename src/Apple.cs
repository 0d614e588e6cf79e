/*
 * Moves the body at a set velocity once anything on layer 8 overlaps a fixed area. When redDoor is
 * set, it reloads the current scene if the body is about to hit layer 8, or if a Player-tagged
 * collider enters its trigger.
 */
using UnityEngine;

public class Apple : MonoBehaviour
{
	public Vector2 cornerA;
	public Vector2 cornerB;
	public Vector2 movement;
	Vector2 realCornerA;
	Vector2 realCornerB;
    public bool redDoor;
	GameObject player;
	private readonly float timeTillNextFrame = 0.02f;

	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		Vector2 position = transform.position;
		// The corners are offsets from the start position and are fixed once here, so the area
		// stays put while the body moves.
		realCornerA = cornerA + position;
		realCornerB = cornerB + position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Physics2D.OverlapArea (realCornerA, realCornerB, 1 << 8)) {
			rigidbody2D.velocity = movement;
		}
    }

    void FixedUpdate()
    {
        Vector2 move = rigidbody2D.velocity;
        move *= timeTillNextFrame;
        // This is the distance covered in 0.02 s: velocity (3,4) gives move (0.06,0.08) and a ray
        // length of 0.1.
        float distNextFrame = (float) System.Math.Sqrt(move.x * move.x + move.y * move.y);
        if (redDoor)
        {
            if (Physics2D.Raycast(transform.position, move, distNextFrame, 1 << 8))
            {
                Application.LoadLevel(Application.loadedLevel);
            }
        }
    }

    public void OnTriggerEnter2D(Collider2D c)
    {
        if (redDoor && c.gameObject.tag == "Player")
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
