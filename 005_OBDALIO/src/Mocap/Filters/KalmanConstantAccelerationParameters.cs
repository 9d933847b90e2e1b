using System;

namespace OBDALIO.Mocap.Filters
{
    /// <summary>
    /// Tuning for KalmanConstantAcceleration. Validate rejects non-positive sigmas, gate, epsilon,
    /// FallbackDt and MissingInflation.
    /// </summary>
    [Serializable]
    public sealed class KalmanConstantAccelerationParameters
    {
        /// <summary>Jerk noise (m/s³) — PWNJ intensity. Typical: 1..10</summary>
        public double SigmaJerk = 5.0;

        /// <summary>Position measurement noise (m).</summary>
        public double SigmaMeasurement = 0.01;

        /// <summary>
        /// Initial standard deviations, which Reset squares into the diagonal of the covariance.
        /// </summary>
        public double InitPosSigma = 0.03;
        public double InitVelSigma = 0.5;
        public double InitAccSigma = 1.0;

        /// <summary>Per-argument 1D gate for the three axes (full 3D χ²(3) ≈ 11.34 @ 99%).</summary>
        public double GateChiSq3D = 11.34;

        /// <summary>Lower bound if dl_confidence is 0 (attenuation factor).</summary>
        public double ConfidenceEps = 0.1;

        /// <summary>Multiplier for Jerk on missing frames.</summary>
        public double MissingInflation = 3.0;

        public bool UseJosephForm = true;

        /// <summary>Default dt at the start if LastTime is not yet known (≈ 120 Hz → 1/120).</summary>
        public double FallbackDt = 1.0 / 120.0;

        public void Validate()
        {
            if (SigmaJerk <= 0 || SigmaMeasurement <= 0 || InitPosSigma <= 0 || InitVelSigma <= 0 || InitAccSigma <= 0)
                throw new ArgumentOutOfRangeException("Sigmas must be > 0.");
            if (GateChiSq3D <= 0 || ConfidenceEps <= 0)
                throw new ArgumentOutOfRangeException("Gate/Eps must be > 0.");
            if (FallbackDt <= 0)
                throw new ArgumentOutOfRangeException(nameof(FallbackDt));
            if (MissingInflation <= 0)
                throw new ArgumentOutOfRangeException(nameof(MissingInflation));
        }
    }
}
