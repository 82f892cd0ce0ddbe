// Stand-in for the rewarded-ad network (outside service): shows nothing and reports the ad
// watched to the end.
using System;

namespace AdNetwork
{
    public static class RewardedAd
    {
        public static void Show(string placement, Action<bool> onClosed)
        {
            onClosed(true);
        }
    }
}
