/*
 * Public handlers for menu buttons. The saved "currentLevel" index is written by saveQuit and read
 * back by loadGame, which defaults to scene 0.
 */
using UnityEngine;

public class SaveQuitFuncs : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Canvas c = gameObject.GetComponent<Canvas> ();		
		
	}

	void Update ()
	{
    }

	public void saveQuit ()
	{
		PlayerPrefs.SetInt ("currentLevel", Application.loadedLevel);
		Application.LoadLevel (0);
	}


	public void loadGame()
	{
		int savedLevel = PlayerPrefs.GetInt("currentLevel", 0);
		Application.LoadLevel (savedLevel);
	}

	public void quitGame ()
	{
		Debug.Log("Quit");
		Application.Quit ();
	}

	public void loadRoom (int level)
	{
		Application.LoadLevel (level);
	}

	public void resetPrefs ()
	{
		PlayerPrefs.SetInt ("distance", 0);
		// Clears the completion key of every scene index, which Door sets and ButtonScript reads.
		for (int i = 0; i < Application.levelCount; i++) {
			Debug.Log (i);
			PlayerPrefs.SetInt (i + "", 0);
		}
		Application.LoadLevel (0);
	}
}
