/*
 * Reloads the current scene when it hits an object tagged Player; any other collision puts it back
 * at its start position.
 */
using UnityEngine;

public class rain : MonoBehaviour {
	private Vector2 origin;
	// Use this for initialization
	void Start () {
		origin = transform.position;
	}

	void Update () {
	}

	void OnCollisionEnter2D (Collision2D other) {
		if (other.gameObject.tag == "Player"){
			Application.LoadLevel(Application.loadedLevel);
		} else {
			transform.position = origin;
		}
	}
}
