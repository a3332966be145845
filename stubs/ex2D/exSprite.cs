// Stand-in for the ex2D plug-in's exSprite: a 2D sprite component. It only keeps the width and
// color it is given (nothing is drawn), so they can be read back.
using UnityEngine;

public class exSprite : MonoBehaviour {
	/// <summary>The sprite's width in pixels; the level builder sets it.</summary>
	public float width;
	/// <summary>The tint color; opaque white until set.</summary>
	public Color color = new Color(1f, 1f, 1f, 1f);
}
