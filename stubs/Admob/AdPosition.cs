// Stand-in for the AdMob ad plug-in's AdPosition: where a banner is placed on the screen.
namespace Plugins.Admob
{
	public enum AdPosition
	{
		BOTTOM_CENTER,
		BOTTOM_LEFT,
		BOTTOM_RIGHT
	}
}
