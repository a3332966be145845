// The host's builders for levels (being written).
using UnityEngine;

public static class CampaignLevels {
	public static void Register () {
	}
}
