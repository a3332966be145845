// The host's builders for levels (being written).
using UnityEngine;

public static class MisionLevels {
	public static void Register () {
	}
}
