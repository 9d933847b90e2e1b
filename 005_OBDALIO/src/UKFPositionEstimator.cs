/*
 * Holds an initial position guess and noise and state covariance matrices as public fields;
 * Initialize copies initialState into the current estimate, which GetEstimatedPosition returns.
 */
using UnityEngine;

public class UKFPositionEstimator
{
    [Tooltip("The initial estimated state. User should provide an initial guess of the object's position.")]
    public Vector3 initialState;

    [Tooltip("Process noise covariance matrix. Defines the uncertainty introduced by the process itself.")]
    public Matrix4x4 processNoiseCovariance;

    [Tooltip("Measurement noise covariance matrix. Defines the uncertainty introduced by measurements.")]
    public Matrix4x4 measurementNoiseCovariance;

    [Tooltip("State covariance matrix. Represents the estimated accuracy of the state estimate.")]
    public Matrix4x4 stateCovariance;

    private Vector3 currentEstimatedState;

    // Initialize the filter
    public void Initialize()
    {
        // Before Initialize runs, the estimate is the default Vector3.zero.
        currentEstimatedState = initialState;
    }

    // Update the filter with a new measurement
    public void UpdateFilter( Vector3 measurement )
    {
    }

    // Get the estimated position
    public Vector3 GetEstimatedPosition()
    {
        return currentEstimatedState;
    }
}
