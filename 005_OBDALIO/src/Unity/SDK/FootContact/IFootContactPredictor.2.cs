using UnityEngine;

namespace OBDALIO.Unity.SDK.FootContact
{
    /// <summary>
    /// Predicts foot contact from an array of positions taken at a timestamp given in seconds.
    /// </summary>
    public interface IFootContactPredictor
    {
        FootContactPredictionModel Model { get; }
        FootContactResult Predict(Vector3[] positions, double timestampSeconds);
    }
}
