/*
 * Incremental arithmetic mean of float samples that does not store the samples.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public class RunningAverage
    {
        public int SampleCount { get; private set; }
        public float Value     { get; private set; }

        public void Add(float value)
        {
            ++SampleCount;
            // Adds the gap between the new sample and the mean, divided by the count. Samples 2
            // then 4 give 2, then 2 + (4 - 2) / 2 = 3.
            Value += (value - Value) / SampleCount;
        }

        public void Reset()
        {
            SampleCount = 0;
            Value = 0;
        }

        /// <summary>
        /// Mutates and returns the same instance, so avg += x changes every reference to that
        /// object.
        /// </summary>
        public static RunningAverage operator +(RunningAverage avg, float value)
        {
            avg.Add(value);
            return avg;
        }
        public static explicit operator float(RunningAverage avg) => avg.Value;
    }
}
