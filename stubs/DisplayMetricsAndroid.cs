// Stand-in for the device's display metrics (Android's DisplayMetrics): the density that scales
// dp to pixels, 1 here, so one dp is one pixel.
public static class DisplayMetricsAndroid {
	public static float Density { get; } = 1f;
}
