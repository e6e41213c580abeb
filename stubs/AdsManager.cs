// Stand-in for the ad network: with no network, an interstitial counts as shown and closed at once.
using System;

namespace Core.Ads
{
    public class AdsManager : MonoSingleton<AdsManager>
    {
        public bool TryToShowInterstitial(string location, Action callback)
        {
            Console.WriteLine("Interstitial shown at " + location);
            callback?.Invoke();
            return true;
        }
    }
}
