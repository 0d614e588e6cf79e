using UnityEngine;

/// <summary>
/// Builds a copy of positions with the start position added last, but keeps it only inside Start.
/// </summary>
public class TimeMover : MonoBehaviour
{
	public float speed;
	public Vector2[] positions;
	// Use this for initialization
	void Start ()
	{
		Vector2[] updated = new Vector2[positions.GetLength (0) + 1];
		for (int i = 0; i < positions.GetLength(0); i++) {
			updated [i] = positions [i];
		}
		updated [updated.GetLength(0) - 1] = transform.position;
		
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
