/*
 * Static, payload-free signals shared across the app: listeners subscribe to an event, and any
 * caller raises it through its Send method, which does nothing when no listener is subscribed.
 */
namespace Core.Events {
    public class GeneralEvents {
        public static event GameEvent SystemBackPressed;
        
        public static void SendSystemBackPressedEvent () {
            // A null event means there are no subscribers, and invoking it would throw.
            if (SystemBackPressed != null) {
                SystemBackPressed.Invoke ();
            }
        }

        public static event GameEvent FacebookAccountSwapped;
        public static void SendFacebookAccountSwappedEvent () {
            if (FacebookAccountSwapped != null) {
                FacebookAccountSwapped.Invoke ();
            }
        }

        public static event GameEvent SlowDeviceChecked;
        public static void SendSlowDeviceCheckedEvent () {
            if (SlowDeviceChecked != null) {
                SlowDeviceChecked.Invoke ();
            }
        }
        public delegate void GameEvent ();
    }
}
