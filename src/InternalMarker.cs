/// <summary>
/// Internal class with only an empty parameterless constructor.
/// </summary>
internal class InternalMarker
{
	public InternalMarker()
	{
	}
}
