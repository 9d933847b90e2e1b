/*
 * Defines the predictor contract and picks an implementation. The factory returns the learned
 * predictor only for the Learned model, and both None and GroundPlane get the ground-plane
 * predictor. A null parameters object throws when its model is read.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK.FootContact
{
    public enum FootContactPredictionModel
    {
        None,               // No foot contact predictor should be used
        GroundPlane,        // Geometric P ≈ v between two frames
        Learned,            // Learned model
    }

    public interface IFootContactPredictor
    {
        FootContactPredictionModel Model { get; }
        FootContactResult Predict(Vector3[] positions, double timestampSeconds);
    }

    public static class IFootContactPredictorFactory
    {
        public static IFootContactPredictor New(FootContactParameters parameters)
        {
            switch(parameters.FootContactModel)
            {
                case FootContactPredictionModel.Learned:
                    return new LearnedContactPredictor(parameters);
            }

            return new GroundPlaneContactPredictor(parameters);
        }
    }
}
