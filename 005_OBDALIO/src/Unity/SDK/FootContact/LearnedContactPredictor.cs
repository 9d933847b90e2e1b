/*
 * Predictor that reports zero contact for all six foot points for any input and timestamp; its
 * constructor ignores the parameters.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK.FootContact
{
    public sealed class LearnedContactPredictor : IFootContactPredictor
    {
        public FootContactPredictionModel Model => FootContactPredictionModel.Learned;

        public LearnedContactPredictor(FootContactParameters parameters)
        {
        }

        public FootContactResult Predict(Vector3[] positions, double timestampSeconds)
        {
            return FootContactResult.Create(
                0f, 0f, 0f,
                0f, 0f, 0f
            );
        }
    }
}
