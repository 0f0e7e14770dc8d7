// Stand-in for the Heyzap ad SDK: an ad service, not rebuilt. There is no network: start marks the
// SDK started, and an interstitial shown after that is counted; the count is what the runner shows.
public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static bool Started { get; private set; }

	public static void start(string publisherId, int options) { Started = true; }
}

public static class HZInterstitialAd
{
	/// <summary>How many interstitials were shown.</summary>
	public static int Shown { get; private set; }

	public static void show(string tag) { if (HeyzapAds.Started) Shown++; }
}
