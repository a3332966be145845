using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Sets an AudioSource's volume from the player's settings: "ambient" takes the ambient level,
	/// "effect" the effects level; any other type leaves the volume as it is.
	/// </summary>
	public class SoundFactory
	{
		public static void manageSoundVolume(AudioSource source, string type){
			if(type == "ambient"){
				source.volume = PlayerData.getSoundAmbient();
			} else if(type == "effect"){
				source.volume = PlayerData.getSoundEffects();
			}
		}
	}
}
