// Stand-in for the AdMob ad plug-in's AdSize: a banner size in dp. The scripts use both the old
// and the new names, so each size has several: BANNER/Banner 320x50, FULL_BANNER/IABBanner
// 468x60, LEADERBOARD/Leaderboard/Banner728x90 728x90.
namespace Plugins.Admob
{
	public class AdSize
	{
		public static readonly AdSize BANNER = new AdSize("BANNER", 320, 50);
		public static readonly AdSize Banner = new AdSize("Banner", 320, 50);
		public static readonly AdSize FULL_BANNER = new AdSize("FULL_BANNER", 468, 60);
		public static readonly AdSize IABBanner = new AdSize("IABBanner", 468, 60);
		public static readonly AdSize LEADERBOARD = new AdSize("LEADERBOARD", 728, 90);
		public static readonly AdSize Leaderboard = new AdSize("Leaderboard", 728, 90);
		public static readonly AdSize Banner728x90 = new AdSize("Banner728x90", 728, 90);

		public readonly string name;
		public readonly int width;
		public readonly int height;

		AdSize(string name, int width, int height) {
			this.name = name;
			this.width = width;
			this.height = height;
		}

		/// <summary>For example "Leaderboard 728x90".</summary>
		public override string ToString() {
			return name + " " + width + "x" + height;
		}
	}
}
