using UnityEngine;

public class BadDoor : MonoBehaviour
{
	Collider2D check;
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
	/// <summary>
	/// Restarts only on a second stay callback in a row with the player inside, so a single frame
	/// of contact does not kill.
	/// </summary>
	void OnTriggerStay2D (Collider2D other)
	{
		if (other.gameObject.tag == "Player") {
			if (check != null) {
				Application.LoadLevel (Application.loadedLevel);
			}
			check = other;
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		// Any collider leaving clears the mark, player or not.
		check = null;
	}
}
