// Stand-in for the AdMob ad plug-in: no ad is fetched or drawn. It keeps the banner and
// interstitial state the calls leave behind and logs each call with Debug.Log.
using UnityEngine;

namespace Plugins.Admob
{
	public static class AdmobPlugin
	{
		/// <summary>The banner on screen: its size (null while there is none).</summary>
		public static AdSize bannerSize { get; private set; }

		static bool interstitialReady;

		public static void Init(string bannerUnitId, string interstitialUnitId) {
			Debug.Log("Admob: Init " + bannerUnitId + " " + interstitialUnitId);
		}

		/// <summary>Shows a banner, replacing the one on screen if any.</summary>
		public static void CreateBanner(AdSize size, AdPosition position) {
			bannerSize = size;
			Debug.Log("Admob: CreateBanner " + size + " at " + position);
		}

		public static void DestroyBanner() {
			if (bannerSize == null) {
				Debug.Log("Admob: DestroyBanner, no banner");
			} else {
				Debug.Log("Admob: DestroyBanner " + bannerSize);
			}
			bannerSize = null;
		}

		/// <summary>Makes one interstitial ready (a second load keeps the one ready).</summary>
		public static void LoadInterstitial() {
			interstitialReady = true;
			Debug.Log("Admob: LoadInterstitial, ready");
		}

		public static bool IsInterstitialReady() {
			return interstitialReady;
		}

		/// <summary>Shows the ready interstitial and uses it up; with none ready, nothing shows.</summary>
		public static void DisplayInterstitial() {
			if (interstitialReady) {
				interstitialReady = false;
				Debug.Log("Admob: DisplayInterstitial, shown");
			} else {
				Debug.Log("Admob: DisplayInterstitial, none ready");
			}
		}
	}
}
