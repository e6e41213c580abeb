/*
 * The current UTC time as milliseconds since the Unix epoch.
 */
using System;

namespace Core.Utils {
    public class Date {
        public static long GetEpochTimeMills () {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ();
        }
    }
}
