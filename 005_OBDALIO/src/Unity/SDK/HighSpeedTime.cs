/*
 * Reads DateTime.Now once and adds Stopwatch elapsed time to it, giving fine-grained timestamps
 * that advance steadily.
 */
using System;
using System.Diagnostics;

namespace OBDALIO.Unity.SDK
{
    public static class HighSpeedTime
    {
        private static DateTime _startTime = DateTime.Now;
        private static Stopwatch _stopwatch = Stopwatch.StartNew();

        public static DateTime Now => _startTime + _stopwatch.Elapsed;
    }
}
