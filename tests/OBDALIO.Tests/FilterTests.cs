extern alias unity;
using System;
using unity::OBDALIO.Mocap.Filters;
using Xunit;

namespace OBDALIO.Tests
{
    /// <summary>005's 3D Kalman filters through their own API.</summary>
    public class FilterTests
    {
        static IKalman3D New(string model, bool joseph) => model == "velocity"
            ? new KalmanConstantVelocity(new KalmanConstantVelocityParameters { UseJosephForm = joseph })
            : new KalmanConstantAcceleration(new KalmanConstantAccelerationParameters { UseJosephForm = joseph });

        /// <summary>Follows x = 2t for a second at 120 Hz; returns the position and the velocity it extrapolates.</summary>
        static (double X, double V) Track(IKalman3D filter)
        {
            for (int i = 0; i <= 120; i++)
                filter.Update(2f * i / 120, 0, 0, i / 120.0);
            return (filter.Position.X, filter.Extrapolate(0.01).X / 0.01 - filter.Position.X / 0.01);
        }

        [Theory]
        [InlineData("velocity")]
        [InlineData("acceleration")]
        public void Follows_a_steady_track_alike_in_both_covariance_forms_and_gates_a_jump(string model)
        {
            var joseph = New(model, true);
            var (x, v) = Track(joseph);
            Assert.Equal(2, x, 2);
            Assert.Equal(2, v, 1);
            // The covariance update is the same in either form, and so is what follows from it.
            var (x2, v2) = Track(New(model, false));
            Assert.Equal(x, x2, 9);
            Assert.Equal(v, v2, 9);

            // A measurement a metre off the track is gated: the filter keeps its prediction.
            joseph.Update(4f, 0, 0, 1 + 1 / 120.0);
            Assert.Equal(2 + 2 / 120.0, joseph.Position.X, 2);
            Assert.Equal(1 + 1 / 120.0, joseph.LastTime, 9);

            // Far from zero, a prediction to a time 0.1 ms on lands there.
            joseph.Predict(5000);
            joseph.PredictTo(joseph.LastTime + 0.0001);
            Assert.Equal(5001 + 1 / 120.0 + 0.0001, joseph.LastTime, 9);
        }
    }
}
