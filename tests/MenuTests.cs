using UnityEngine;
using Xunit;

public class MenuTests
{
	[Theory]
	[InlineData (0, 1)]
	[InlineData (1, 0)]
	public void WalkingIntoTheDoorClearsTheRoomAndReturnsToTheMenu (int clearedBefore, int distance)
	{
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
}
