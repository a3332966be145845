// The host's builders for levels (being written).
using UnityEngine;

public static class TutorialLevel {
	public static void Register () {
	}
}
