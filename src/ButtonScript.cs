/*
 * Sets up a level-select button once, at start. A levelNumber of -1 leaves it inert. If the saved
 * "distance" is below bossDoor, the button is blackened, gets no click handler and is labelled
 * with the shortfall. Otherwise it is labelled with its level, loads that level on click, and
 * turns blue if that level's key is saved as 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonScript : MonoBehaviour
{
	public GameObject prefab;
	GameObject canvas;
	int homeref = 5;
	public int levelNumber;
	public int bossDoor;
	private Button b;
	
	// Use this for initialization
	void Start ()
	{
		//levelnumber -1 means this won't load.
		canvas = GameObject.FindGameObjectWithTag ("Canvas");
		if (levelNumber == -1) {
			return;
		}
		int distance = PlayerPrefs.GetInt ("distance", 0);
		
		b = gameObject.GetComponent<Button> ();
		if (distance < bossDoor) {
			// Example: bossDoor 5 and distance 3 give the label "2".
			int dist = bossDoor - distance;
			GameObject txtObj = (GameObject)Instantiate (prefab);
			txtObj.transform.SetParent (transform, false);
			txtObj.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 0.1f);
			Text numberObj = txtObj.GetComponent<Text> ();
			numberObj.text = dist + "";
			b.image.color = Color.black;
			return;
		}
		if (b != null) {
			b.onClick.AddListener (() => loadRoom (levelNumber));
			GameObject txtObj = (GameObject)Instantiate (prefab);
			txtObj.transform.SetParent (transform, false);
			txtObj.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 0.1f);
			Text numberObj = txtObj.GetComponent<Text> ();
			numberObj.text = levelNumber + "";
			numberObj.color = Color.black;
			// The key is the level number as a string; Door sets it to 1 when the level is
			// finished.
			if (PlayerPrefs.GetInt (levelNumber + "", 0) == 1) {
				b.image.color = Color.blue;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void loadRoom (int level)
	{
		Application.LoadLevel (level);
	}

}
