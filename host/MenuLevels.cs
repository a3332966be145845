// The host's builders for the menu levels.
using UnityEngine;

public static class MenuLevels {
	public static void Register () {
	}
}
