using UnityEngine;
using UnityEngine.UI;

public class TimeDisplay : MonoBehaviour {
	float time;
	public Text t;
	
	// Use this for initialization
	void Start () {
		time = 0;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		// Shows the accumulated seconds since Start, with a leading space.
		t.text = " " + time;
	}
}
