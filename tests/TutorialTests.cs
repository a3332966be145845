// The Tutorial level's hints through the host with --android, and GestioArxius's level file.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests {

	[Fact]
	public void EachTouchedHintIsRemovedTheOneWithoutNumberFirst () {
		Session s = new Session (null, "--android").Run ("load Tutorial");
		// In the order Tutorial holds them: LeftTouchPadTutorial sends no number, the others 1, 2 and 3.
		string[] hints = { "LeftTouchPadTutorial", "RightTouchPadTutorial", "ShotTutorial", "PointTutorial" };
		var left = hints.ToList ();
		foreach (int n in new[] { 2, 3, 1, 0 }) {
			s.Run ("touch " + hints [n]);
			left.Remove (hints [n]);
			Assert.Equal (left, hints.Where (h => GameObject.Find (h) != null));
		}
		Assert.Equal ("Tutorial", s.Level);
		s.NoErrors ();
	}

	[Fact]
	public void LevelFileIsCreatedBesideTheDataFolderAndALineReplaced () {
		Session s = new Session ();
		string path = Path.Combine (s.Folder, "levels.txt");
		string[] lines = GestioArxius.readStringFromFile ("levels.txt");
		Assert.Equal (Enumerable.Range (1, 30).Select (n => "level " + n + " :0 "), lines);
		Assert.Equal (lines, File.ReadAllLines (path));
		GestioArxius.ReplaceLine ("level 3 :2 ", 2, "levels.txt");
		lines [2] = "level 3 :2 ";
		Assert.Equal (lines, GestioArxius.readStringFromFile ("levels.txt"));
	}
}
