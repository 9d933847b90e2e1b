/*
 * Returns seconds since the Unix epoch, read from the UTC clock when the type initializes,
 * advanced by a stopwatch, plus the settable Offset.
 */
using System.Diagnostics;

namespace OBDALIO.Unity.SDK
{
    public class PyTime
    {
        public static double Time
        {
            // For example, a base of 1000.0 with 2.5 s elapsed and Offset 0 gives 1002.5. Later
            // changes to the system clock do not affect the result.
            get => _time + stopwatch.Elapsed.TotalSeconds + Offset;
        }

        public static double Offset { get; set; } = 0.0F;

        private static double _time = (System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;

        private static Stopwatch stopwatch = Stopwatch.StartNew();
    }
}
