/*
 * Selects a foot contact prediction model; the explicit values are zero and one.
 */
namespace OBDALIO.Unity.SDK.FootContact
{
    public enum FootContactPredictionModel
    {
        GroundPlane = 0,
        Learned = 1
    }
}
