/*
 * Checks the menu side on the stub engine: level buttons, the door that ends a room,
 * SaveQuitFuncs, CanvasApperance and TimeDisplay. PlayerPrefs is a static in-memory store, so
 * tests set the keys they read. A load asked for by a click or a frame is applied by the next
 * Play, which is why many tests call Play(0) before checking Application.loadedLevel.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The first row has room 1 not yet cleared and expects distance to rise from 0 to 1; the
	/// second has it cleared and leaves distance at 0.
	/// </summary>
	[Theory]
	[InlineData (0, 1)]
	[InlineData (1, 0)]
	public void WalkingIntoTheDoorClearsTheRoomAndReturnsToTheMenu (int clearedBefore, int distance)
	{
		// Register and DeleteAll reset the shared level list and saved ints that other tests
		// change.
		Program.Register ();
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("1", clearedBefore);
		Input.axes ["Horizontal"] = 1;
		Application.LoadLevel (1);
		Application.Play (100);
		Input.axes.Clear ();
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (distance, PlayerPrefs.GetInt ("distance", 0));
		Assert.Equal (1, PlayerPrefs.GetInt ("1", 0));
	}

	[Theory]
	[InlineData (3, 0, 1, "2", "RGBA(0, 0, 0, 1)", 0)]
	[InlineData (5, 0, 1, "1", "RGBA(1, 1, 1, 1)", 1)]
	[InlineData (5, 1, 1, "1", "RGBA(0, 0, 1, 1)", 1)]
	[InlineData (0, 0, -1, null, "RGBA(1, 1, 1, 1)", 0)]
	public void LevelButtonShowsRoomsNeededOrItsNumberAndLoadsItsRoom (int distance, int cleared, int levelNumber, string text, string colour, int loaded)
	{
		ButtonScript button = null;
		Room.Load (() => { }, 0);
		// Level 0 is swapped for a builder holding only the button under test, with bossDoor 5.
		Application.levels [0] = () => button = Program.LevelButton (levelNumber, 5);
		PlayerPrefs.SetInt ("distance", distance);
		PlayerPrefs.SetInt ("1", cleared);
		Application.LoadLevel (0);
		Application.Play (1);
		Assert.Equal (text, Program.Label (button)?.text);
		Assert.Equal (colour, button.GetComponent<Image> ().color.ToString ());
		button.GetComponent<Button> ().onClick.Invoke ();
		Application.Play (0);
		Assert.Equal (loaded, Application.loadedLevel);
	}

	SaveQuitFuncs Funcs ()
	{
		SaveQuitFuncs funcs = null;
		Room.Load (() => funcs = new GameObject ().AddComponent<SaveQuitFuncs> ());
		return funcs;
	}

	[Theory]
	[InlineData (true, 1)]
	[InlineData (false, 0)]
	public void SaveQuitGoesToTheMenuAndLoadGameContinuesTheSavedRoom (bool saved, int level)
	{
		SaveQuitFuncs funcs = Funcs ();
		if (saved) {
			funcs.saveQuit ();
			Application.Play (0);
			Assert.Equal (0, Application.loadedLevel);
		}
		funcs.loadGame ();
		Application.Play (0);
		Assert.Equal (level, Application.loadedLevel);
	}

	[Fact]
	public void QuitGameStopsTheFrames ()
	{
		Funcs ().quitGame ();
		Assert.False (Application.isPlaying);
	}

	[Fact]
	public void LoadRoomLoadsThatLevel ()
	{
		Funcs ().loadRoom (0);
		Application.Play (0);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void ResetPrefsZeroesProgressAndReloadsTheMenu ()
	{
		SaveQuitFuncs funcs = Funcs ();
		PlayerPrefs.SetInt ("distance", 2);
		PlayerPrefs.SetInt ("1", 1);
		funcs.resetPrefs ();
		Application.Play (0);
		Assert.Equal (0, PlayerPrefs.GetInt ("distance", 9));
		Assert.Equal (0, PlayerPrefs.GetInt ("1", 9));
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void CanvasHidesAtStartAndEscapeLoadsTheMenu ()
	{
		Canvas canvas = null;
		Room.Load (() => {
			canvas = new GameObject ().AddComponent<Canvas> ();
			canvas.gameObject.AddComponent<CanvasApperance> ();
		});
		Assert.False (canvas.enabled);
		// Input.keys is cleared after every frame, so escape counts for this frame only.
		Input.keys.Add ("escape");
		Application.Play (1);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void TimeDisplayShowsTheSecondsSinceStart ()
	{
		Text text = null;
		Room.Load (() => {
			text = new GameObject ().AddComponent<Text> ();
			text.gameObject.AddComponent<TimeDisplay> ().t = text;
		}, 50);
		// 1 s is 50 frames of 0.02 s; the invariant culture reads the decimal point whatever the
		// machine's culture.
		Assert.Equal (1, float.Parse (text.text, CultureInfo.InvariantCulture), 3);
	}
}
