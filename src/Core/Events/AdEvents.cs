/*
 * Static hub that announces a shown reward ad to its subscribers; sending when there are none does
 * nothing.
 */
namespace Core.Events {
    public class AdEvents {
        public static event AdEvent RewardAdShown;

        public static void SendRewardAdShownEvent () {
            if (RewardAdShown != null) {
                RewardAdShown.Invoke ();
            }
        }
        public delegate void AdEvent ();
    }
}
