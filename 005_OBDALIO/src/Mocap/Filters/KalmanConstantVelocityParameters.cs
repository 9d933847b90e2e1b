using System;

namespace OBDALIO.Mocap.Filters
{
    /// <summary>
    /// Tuning for KalmanConstantVelocity. Validate throws on any non-positive sigma, gate, epsilon,
    /// FallbackDt or MissingInflation.
    /// </summary>
    [Serializable]
    public sealed class KalmanConstantVelocityParameters
    {
        public double SigmaAccel = 2.0;             // process noise intensity (m/s²)
        public double SigmaMeasurement = 0.01;      // base measurement noise (m)

        public double InitPosSigma = 0.03;
        public double InitVelSigma = 0.5;

        /// <summary>
        /// Threshold on the sum of the three per-axis squared normalized innovations.
        /// </summary>
        public double GateChiSq3D = 11.34;
        /// <summary>
        /// Floor for the clamped confidence, so R grows by at most 1/ConfidenceEps²; a value of 0.1
        /// gives 100×.
        /// </summary>
        public double ConfidenceEps = 0.1;

        /// <summary>Multiplier for acceleration on missing frames (linear NIS escalation).</summary>
        public double MissingInflation = 3.0;

        public bool UseJosephForm = true;

        /// <summary>Default dt at the start if LastTime is not yet known (≈ 120 Hz → 1/120).</summary>
        public double FallbackDt = 1.0 / 120.0;

        public void Validate()
        {
            if (SigmaAccel <= 0 || SigmaMeasurement <= 0 || InitPosSigma <= 0 || InitVelSigma <= 0)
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
