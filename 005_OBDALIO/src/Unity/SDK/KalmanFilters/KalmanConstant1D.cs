using UnityEngine;

namespace OBDALIO.Unity.SDK.KalmanFilters
{
    // Simple constant-value Kalman filter for a single float
    public class KalmanConstant1D
    {
        private float _estimate;     // current estimate (x_hat)
        private float _errorCov;     // estimate uncertainty (P)
        public float ProcessNoise { get; set; }     // Q: how much we expect the true value to change
        public float MeasurementNoise { get; set; } // R: how noisy the sensor is

        public float Value => _estimate;

        public KalmanConstant1D(
            float initialEstimate = 0f,
            float initialUncertainty = 1f,
            float processNoise = 0.01f,
            float measurementNoise = 1.0f)
        {
            _estimate = initialEstimate;
            _errorCov = initialUncertainty;
            ProcessNoise = processNoise;
            MeasurementNoise = measurementNoise;
        }

        /// <summary>
        /// One predict/update cycle. Example with defaults: P=1 grows to 1.01, the gain is
        /// 1.01/2.01 ≈ 0.50, so the estimate moves halfway to the measurement and P drops to about
        /// 0.50. A MeasurementNoise of zero gives a gain of 1.
        /// </summary>
        public float Update(float measurement)
        {
            // Predict step
            _errorCov += ProcessNoise;

            // Kalman gain
            float kalmanGain = _errorCov / (_errorCov + MeasurementNoise);

            // Update step
            _estimate += kalmanGain * (measurement - _estimate);
            // P only shrinks here, so with a constant Q it settles at a steady value rather than
            // reaching zero.
            _errorCov *= (1 - kalmanGain);

            return _estimate;
        }

        /// <summary>
        /// Reset does not touch ProcessNoise or MeasurementNoise.
        /// </summary>
        public void Reset(float newEstimate = 0f, float newUncertainty = 1f)
        {
            _estimate = newEstimate;
            _errorCov = newUncertainty;
        }
    }
}
