using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    /// <summary>
    /// Blends the exact running mean with the previous smoothed value. The result resists jumps,
    /// and resists them more as samples accumulate.
    /// </summary>
    public class SmoothRunningAverage
    {
        private RunningAverage _runningAverage = new RunningAverage();

        public float SmoothFactor   { get; private set; }
        public float Value          { get; private set; }
        public float Mean           => _runningAverage.Value;
        public bool  IsEmpty        => _runningAverage.SampleCount == 0;

        public void Update(float sample, float initialSmoothFactor, int maxSamples)
        {
            _runningAverage += sample;

            // The first sample seeds Value directly, because there is no previous value to blend
            // with yet.
            if (_runningAverage.SampleCount == 1)
            {
                // Initialize the current value with the running average for the first sample
                Value = Mean;
                SmoothFactor = 0;
                return;
            }

            // Calculate the smoothing factor based on the number of samples
            SmoothFactor = Mathf.SmoothStep(initialSmoothFactor, 1, (float)_runningAverage.SampleCount / maxSamples);
            SmoothFactor = Mathf.Clamp01(SmoothFactor);

            // Apply Smooth Step on the factor
            // Don't blindly apply the running average sample
            Value = Mathf.SmoothStep(Mean, Value, SmoothFactor);
        }

        public void Reset()
        {
            _runningAverage.Reset();
            Value = 0;
            SmoothFactor = 0;
        }
    }
}
