// Stand-in for the AdMob ad plug-in, which can't be had outside a phone build: it prints each call
// and shows no ad.
using System;

public enum AdMobBanner { SMART_BANNER }
public enum AdMobLocation { BOTTOM_CENTER }

public static class AdMob {
	public static void init (string bannerUnit, string interstitialUnit) { Console.WriteLine("AdMob.init " + bannerUnit + " " + interstitialUnit); }
	public static void createBanner (AdMobBanner banner, AdMobLocation location) { Console.WriteLine("AdMob.createBanner " + banner + " " + location); }
}
