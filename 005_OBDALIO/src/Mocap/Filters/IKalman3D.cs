/*
 * Declares a filter over one 3D position: callers predict by a time step or up to an absolute
 * time, extrapolate ahead, and feed timed measurements with a confidence.
 */
namespace OBDALIO.Mocap.Filters
{
    public interface IKalman3D
    {
        Double3 Position { get; }
        double LastTime { get; }

        void Predict(double dt, double qInflation = 1.0);
        void PredictTo(double timeSeconds, double qInflation = 1.0);
        Double3 Extrapolate(double dt);
        void Update(float x, float y, float z, double timeSeconds, float confidence = 1);
    }
}
