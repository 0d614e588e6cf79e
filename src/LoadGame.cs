using UnityEngine;

/// <summary>
/// Has empty handlers and does nothing yet.
/// </summary>
public class LoadGame : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
