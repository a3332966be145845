using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class PlayerDataTests {
	public PlayerDataTests () { new Session (); }

	[Fact]
	public void Smoke () {
		Assert.Equal (0, PlayerData.getLanguage ());
	}
}
