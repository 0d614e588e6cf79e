using System;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Loads a room built in code as level 1, level 0 an empty menu, from a fresh engine state; a
// restart shows as a second build.
static class Room
{
	public static int builds;

	public static void Load (Action build, int frames = 1)
	{
		PlayerPrefs.DeleteAll ();
		Input.axes.Clear ();
		Input.buttons.Clear ();
		builds = 0;
		Application.levels.Clear ();
		Application.levels.Add (() => { });
		Application.levels.Add (() => {
			builds++;
			build ();
		});
		Application.LoadLevel (1);
		Application.Play (frames);
	}

	public static bool Restarted { get { return Application.loadedLevel == 1 && builds > 1; } }

	public static Rigidbody2D Body (GameObject g, float x, float y, bool kinematic = true)
	{
		Rigidbody2D body = g.AddComponent<Rigidbody2D> ();
		body.isKinematic = kinematic;
		body.velocity = new Vector2 (x, y);
		return body;
	}
}
