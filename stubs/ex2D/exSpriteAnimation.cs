// Stand-in for the ex2D plug-in's exSpriteAnimation: shows one frame of a named sprite clip. It
// only remembers the clip and frame it was last told (nothing is drawn), so they can be read back.
using UnityEngine;

public class exSpriteAnimation : MonoBehaviour {
	/// <summary>The clip last set by SetFrame; null while the default sprite shows.</summary>
	public string clipName { get; private set; }
	/// <summary>The frame index within clipName; 0 while the default sprite shows.</summary>
	public int frame { get; private set; }

	/// <summary>Shows frame index of the clip called name.</summary>
	public void SetFrame(string name, int index) {
		clipName = name;
		frame = index;
	}

	/// <summary>Goes back to the default sprite, as before any SetFrame.</summary>
	public void SetDefaultSprite() {
		clipName = null;
		frame = 0;
	}
}
