using System;
using System.Diagnostics;

namespace OBDALIO.Unity.SDK
{
    /// <summary>
    /// High-precision clock with synchronization from Unix-epoch
    /// </summary>
    public static class HighResTime
    {
        //Initially capture the base ticks of the "Stopwatch.Frequency" frequency only once in your class, because the calculated delta only works well when comparing the same fixed frequency
        static readonly long _baseTicks = Stopwatch.GetTimestamp();
        /// <summary>
        /// The wall clock is read once, then only the monotonic Stopwatch is used, so Now cannot
        /// jump back when the system clock changes but can drift away from it.
        /// </summary>
        static readonly DateTime _unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        static readonly double _baseOffsetSeconds = (DateTime.UtcNow - _unixEpoch).TotalSeconds;
        /// <summary>
        /// Stopwatch ticks are converted with Stopwatch.Frequency, not with DateTime ticks.
        /// </summary>
        static readonly double _tickToSeconds = 1.0 / Stopwatch.Frequency;

        /// <summary>
        /// Seconds from Unix epoch, double precision
        /// </summary>
        public static double Now =>
            _baseOffsetSeconds + (Stopwatch.GetTimestamp() - _baseTicks) * _tickToSeconds;
        
        /// <summary>
        /// Seconds from Unix epoch, double precision
        /// </summary>
        public static double PyTime => Now;

        /// <summary>
        /// Milliseconds from Unix epoch, double precision
        /// </summary>
        public static double NowMilliseconds => Now * 1000.0;

        /// <summary>
        /// The time elapsed since the specified point in <see cref="Now"/> seconds.
        /// </summary>
        public static double ElapsedSince(double start) => Now - start;

        /// <summary>
        /// The time elapsed since the specified point in <see cref="NowMilliseconds"/> milliseconds.
        /// </summary>
        public static double ElapsedMsSince(double start) => NowMilliseconds - start;
    }
}
