namespace AssemblyCSharp
{
	/// <summary>
	/// Whether the game is paused; false until a pause button sets it.
	/// </summary>
	public class PauseMode
	{
		public static bool enabled;
	}
}
