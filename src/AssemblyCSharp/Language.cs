namespace AssemblyCSharp
{
	/// <summary>
	/// The language codes of Variables as an enum: (int)Language.SPANISH == Variables.spanish.
	/// </summary>
	public enum Language
	{
		ENGLISH = Variables.english,
		SPANISH = Variables.spanish,
		ITALIAN = Variables.italian
	}
}
