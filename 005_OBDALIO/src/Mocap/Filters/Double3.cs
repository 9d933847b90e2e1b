/*
 * Immutable per-axis triple of doubles that the Kalman filters return for position, velocity and
 * acceleration.
 */
using System;

namespace OBDALIO.Mocap.Filters
{
    [Serializable]
    public readonly struct Double3
    {
        public readonly double X;
        public readonly double Y;
        public readonly double Z;

        public Double3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Shows at most three decimals per axis; the fields themselves keep full precision.
        /// </summary>
        public override string ToString() => $"({X:0.###}, {Y:0.###}, {Z:0.###})";
    }
}
