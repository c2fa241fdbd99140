// Stand-in for the Heyzap ad SDK. There is no ad network here: once the SDK is started an
// interstitial counts as loaded, and showing one prints that it was shown.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        internal static bool started;
        static bool consent;

        public static void Start(string publisher_id, int options)
        {
            started = true;
            Console.WriteLine("Heyzap: started");
        }

        public static void SetGdprConsent(bool isGdprConsentGiven)
        {
            consent = isGdprConsentGiven;
            Console.WriteLine("Heyzap: GDPR consent " + consent);
        }
    }

    public static class HZIncentivizedAd
    {
        public static void Fetch() => Console.WriteLine("Heyzap: incentivized ad fetched");
    }

    public static class HZInterstitialAd
    {
        public static bool IsAvailable() => HeyzapAds.started;

        public static void Show() => Console.WriteLine("Heyzap: interstitial shown");
    }
}
