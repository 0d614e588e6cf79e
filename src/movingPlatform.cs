/*
 * Moves a 2D rigidbody through the points array in a loop by setting its velocity each physics
 * step. Each axis stops once the body reaches or crosses the current point on it; when both have,
 * that point becomes last and the next point, wrapping to the first, becomes the target.
 */
using UnityEngine;

public class movingPlatform : MonoBehaviour {
	public Transform[] points;
	public float speed;
	private int i; 
	private Rigidbody2D rb;
	private Vector2 last;

	// Use this for initialization
	void Start () {
		i = 0;
		rb = GetComponent<Rigidbody2D> ();
		last = transform.position;
	}

	private int incrementI(int i){
		int next = i + 1;
		if (next >= points.GetLength (0)) {
			return 0;
		}
		return next;
	}
	
	void FixedUpdate () {
		Vector2 target = Vector2.MoveTowards (transform.position, points[i].position, speed * Time.deltaTime);
		Vector2 targetShift; 
		bool passX;
		bool passY;
		// Direction to the current point, scaled below so the velocity has length speed.
		targetShift = new Vector2 (-transform.position.x + points [i].position.x, -transform.position.y + points [i].position.y);
		targetShift.Normalize ();
		passX = passGoalX (last, points [i].position, transform.position);
		passY = passGoalY (last, points [i].position, transform.position);
		if (passX) {
			targetShift.x = 0;
		}
		if (passY) {
			targetShift.y = 0;
		}
		targetShift.Set (targetShift.x * speed, targetShift.y * speed);
		rb.velocity = targetShift;
		if ( passX ) {
			if ( passY ){
			last = points[i].position;
			i++;
			if (i >= points.GetLength (0)) {
				i = 0;
			}
		  }
		}
	}

	/// <summary>
	/// True unless last and location lie strictly on the same side of goal on x; e.g. last.x 0,
	/// goal.x 5, location.x 5.2 gives true.
	/// </summary>
	static bool passGoalX(Vector2 last, Vector2 goal, Vector2 location){
		if (last.x < goal.x && location.x < goal.x) {
			return false;
		}
		if (last.x > goal.x && location.x > goal.x) {
			return false;
		}
		return true;
	}
	
	static bool passGoalY(Vector2 last, Vector2 goal, Vector2 location){
		if (last.y < goal.y && location.y < goal.y) {
			return false;
		}
		if (last.y > goal.y && location.y > goal.y) {
			return false;
		}
		return true;
	}

	static bool passGoal(Vector2 last, Vector2 goal, Vector2 location){
		bool yPass = passGoalY (last, goal, location);
		bool xPass = passGoalX (last, goal, location);
		return yPass || xPass;
	}
}
