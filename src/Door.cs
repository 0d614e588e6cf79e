/*
 * When the player enters, marks the current scene's index key as 1. "distance" rises only on the
 * first finish. Then scene 0 loads.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	
	}


	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "Player") {

			string levelKey = Application.loadedLevel+"";
			if (PlayerPrefs.GetInt(levelKey, 0) == 0) {
				PlayerPrefs.SetInt ("distance", PlayerPrefs.GetInt ("distance", 0) + 1);
			}
			PlayerPrefs.SetInt(levelKey, 1);
			Application.LoadLevel (0);
		}
	}
}
