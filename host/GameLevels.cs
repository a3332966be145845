// The host's builders for the gameplay levels.
using UnityEngine;

public static class GameLevels {
	public static void Register () {
	}
}
