namespace AssemblyCSharp
{
	/// <summary>
	/// Language codes, as PlayerData.getLanguage returns them.
	/// </summary>
	public class Variables
	{
		public const int english = 0;
		public const int spanish = 1;
		public const int italian = 2;
	}
}
