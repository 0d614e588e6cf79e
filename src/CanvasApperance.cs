using UnityEngine;

/// <summary>
/// Hides its Canvas at start and returns to scene 0 on escape.
/// </summary>
public class CanvasApperance : MonoBehaviour
{
	Canvas c;
	// Use this for initialization
	void Start ()
	{
		c = GetComponent<Canvas> ();
		c.enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown ("escape")) {
			Application.LoadLevel (0);
        }
	}
}
