// Stand-in for the game's ad service: the ads are not shown here, each call prints one line that
// an ad was asked for.
using System;

public static class allAds
{
    public static void chartboostAdsInter()
    {
        Console.WriteLine("Ad: chartboostAdsInter");
    }

    public static void adMobInt()
    {
        Console.WriteLine("Ad: adMobInt");
    }

    public static void unityAdsWLeadbolt()
    {
        Console.WriteLine("Ad: unityAdsWLeadbolt");
    }

    public static void unityAds()
    {
        Console.WriteLine("Ad: unityAds");
    }
}
