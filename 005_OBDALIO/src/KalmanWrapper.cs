using UnityEngine;

public class KalmanWrapper
{
	public bool UseAcceleration { get; set; }

	/// <summary>
	/// Starts at 0.1 and can only be changed inside the class.
	/// </summary>
	public double DefaultTimeDelta { get; private set; } = 0.1d;

	private bool _useDiscreteWhiteNoise;
	public bool UseDiscreteWhiteNoise
	{
		get => _useDiscreteWhiteNoise;
		set
		{
			// Setting the same value returns early, so the matrix is rebuilt only on a real
			// change.
			if ( _useDiscreteWhiteNoise == value ) { return; }
			_useDiscreteWhiteNoise = value;
			GenerateProcessNoiseMatrix();
		}
	}

	/// <summary>
	/// Starts at -1, so any first non-negative value counts as a change.
	/// </summary>
	private double _processNoise = -1.0d;
	public double ProcessNoise
	{
		get => _processNoise;
		set
		{
			if ( _processNoise == value ) { return; }
			_processNoise = value;
			GenerateProcessNoiseMatrix();
		}
	}

	private double _measurementNoise = -1.0d;
	public double MeasurementNoise
	{
		get => _measurementNoise;
		set
		{
			if ( _measurementNoise == value ) { return; }
			// Unlike ProcessNoise, this setter does not rebuild the process noise matrix.
			_measurementNoise = value;
		}
	}

	public KalmanWrapper(
		Vector3 initialPosition, double dt,
		double processNoise, double measurementNoise,
		bool useDiscreteWhiteNoise, bool useAcceleration )
	{
	}

	void GenerateProcessNoiseMatrix()
	{
	}

	public void Predict( double dt )
	{
	}

	public void Update( Vector3 position )
	{
    }
}
