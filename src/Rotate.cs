/*
 * Turns the object about the negative z axis at rotationSpeed degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	public float rotationSpeed;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	void Update ()
	{
		transform.Rotate (Vector3.back * rotationSpeed * Time.deltaTime);
	}
}
