// The start: does the host's part that the Unity engine and its scenes would do. It builds the
// levels in code, plays frames and prints what each step shows.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wires the demo together: Register lists the level builders, the menu and room builders make
/// their objects through the public helpers, and Main drives frames through Application.Play and
/// prints what Show reads. Tests reuse Register, LevelButton, Label, Player and Box to build their
/// own scenes.
/// </summary>
public static class Program
{
	/// <summary>
	/// Set when the menu is built and read by Main and Show; after a room loads it still holds the
	/// menu's buttons, whose objects have left the scene.
	/// </summary>
	static ButtonScript[] buttons;

	public static void Main ()
	{
		Register ();
		// LoadLevel only records the index; Play runs the end-of-frame step before its first
		// frame, so this Play builds the menu and then gives its scripts one frame with Start.
		Application.LoadLevel (0);
		Application.Play (1);
		Show ();
		System.Console.WriteLine ("click room 1");
		// Invoke runs the listeners at once, outside any frame; a level they request is built by
		// the next Play.
		buttons [0].GetComponent<Button> ().onClick.Invoke ();
		Application.Play (1);
		Show ();
		System.Console.WriteLine ("hold right");
		Input.axes ["Horizontal"] = 1;
		// Stops once a frame ends back on level 0, the menu, or after 500 frames; MenuTests shows
		// walking right into the door trigger at x 8 ending the room this way.
		for (int frame = 1; Application.loadedLevel != 0 && frame <= 500; frame++) {
			Application.Play (1);
			if (frame % 20 == 0) {
				System.Console.WriteLine ("frame " + frame + ": player at " + GameObject.FindWithTag ("Player").transform.position);
			}
		}
		// Input.axes is static and frames never clear it, so it is emptied before the menu frame.
		Input.axes.Clear ();
		Application.Play (1);
		Show ();
	}

	// The build's levels: 0 the menu, 1 and 2 the same room.
	public static void Register ()
	{
		// Clearing first restores all three builders even after a test has replaced one, as
		// MenuTests does with levels[0].
		Application.levels.Clear ();
		Application.levels.Add (Menu);
		Application.levels.Add (Room);
		Application.levels.Add (Room);
	}

	static void Menu ()
	{
		GameObject canvas = new GameObject ("Canvas") { tag = "Canvas" };
		canvas.AddComponent<Canvas> ();
		canvas.AddComponent<SaveQuitFuncs> ();
		buttons = new [] { LevelButton (1, 0), LevelButton (2, 1) };
	}

	static void Room ()
	{
		Player (0, 0, 0);
		// Centred at x 5 and 20 wide, the floor spans x -5 to 15 with its top at y -0.5, the
		// player's bottom edge.
		Box (5, -1, 20, 1);
		Box (8, 0, 1, 1, true).AddComponent<Door> ();
	}

	static void Show ()
	{
		System.Console.WriteLine ("level " + Application.loadedLevel + " loaded, distance " + PlayerPrefs.GetInt ("distance", 0));
		if (Application.loadedLevel == 0) {
			foreach (ButtonScript button in buttons) {
				System.Console.WriteLine ("room " + button.levelNumber + " button: text " + Label (button).text + ", colour " + button.GetComponent<Image> ().color);
			}
		}
	}

	public static ButtonScript LevelButton (int levelNumber, int bossDoor)
	{
		// Like every GameObject the prefab joins the scene, but having no parent it is never the
		// Text that Label returns.
		GameObject prefab = new GameObject ("Number");
		prefab.AddComponent<Text> ();
		GameObject button = new GameObject ("Room " + levelNumber);
		button.AddComponent<Image> ();
		button.AddComponent<Button> ();
		ButtonScript script = button.AddComponent<ButtonScript> ();
		script.prefab = prefab;
		script.levelNumber = levelNumber;
		script.bossDoor = bossDoor;
		return script;
	}

	// The number that a level button shows, or null.
	public static Text Label (ButtonScript button)
	{
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text> ()) {
			if (text.transform.parent == button.transform) {
				return text;
			}
		}
		return null;
	}

	// A player tagged Player on layer 8, with its box, its body and its four sensors at its edges.
	public static CharacterController2D Player (float x, float y, int gravityStart)
	{
		GameObject player = Box (x, y, 1, 1);
		player.tag = "Player";
		player.layer = 8;
		player.AddComponent<Rigidbody2D> ();
		CharacterController2D controller = player.AddComponent<CharacterController2D> ();
		controller.maxMove = 5;
		controller.maxSpeed = 20;
		controller.gravityStart = gravityStart;
		controller.bottom = Sensor (player, 0, -0.5f);
		controller.top = Sensor (player, 0, 0.5f);
		controller.left = Sensor (player, -0.5f, 0);
		controller.right = Sensor (player, 0.5f, 0);
		return controller;
	}

	static Transform Sensor (GameObject player, float x, float y)
	{
		Transform sensor = new GameObject ().transform;
		// The offset is set in world space and SetParent keeps it, so the sensor then moves with
		// the player.
		sensor.position = player.transform.position + new Vector3 (x, y);
		sensor.SetParent (player.transform);
		return sensor;
	}

	public static GameObject Box (float x, float y, float width, float height, bool trigger = false)
	{
		GameObject box = new GameObject ();
		box.transform.position = new Vector3 (x, y);
		BoxCollider2D collider = box.AddComponent<BoxCollider2D> ();
		collider.size = new Vector2 (width, height);
		collider.isTrigger = trigger;
		return box;
	}
}
