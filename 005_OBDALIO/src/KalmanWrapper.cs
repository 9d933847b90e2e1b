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

	/// <summary>
	/// Each axis's state, one row per axis: position, velocity and, with UseAcceleration,
	/// acceleration. The axes share one model, so they share one covariance.
	/// </summary>
	private readonly double[,] _state;
	private readonly double[,] _covariance;
	private double[,] _processNoiseMatrix;
	private readonly int _order;

	public KalmanWrapper(
		Vector3 initialPosition, double dt,
		double processNoise, double measurementNoise,
		bool useDiscreteWhiteNoise, bool useAcceleration )
	{
		UseAcceleration = useAcceleration;
		DefaultTimeDelta = dt;
		_order = useAcceleration ? 3 : 2;
		_state = new double[3, _order];
		_covariance = new double[_order, _order];
		for ( int i = 0; i < _order; i++ ) { _covariance[i, i] = 1d; }
		for ( int axis = 0; axis < 3; axis++ ) { _state[axis, 0] = initialPosition[axis]; }
		_useDiscreteWhiteNoise = useDiscreteWhiteNoise;
		MeasurementNoise = measurementNoise;
		ProcessNoise = processNoise;
	}

	/// <summary>
	/// Q for DefaultTimeDelta, scaled by ProcessNoise. Discrete white noise: the acceleration
	/// takes a random step each interval (as KalmanConstantVelocity has it); otherwise white noise
	/// on the highest derivative is integrated over the interval (as KalmanConstantAcceleration).
	/// </summary>
	void GenerateProcessNoiseMatrix()
	{
		double dt = DefaultTimeDelta;
		_processNoiseMatrix = new double[_order, _order];
		for ( int i = 0; i < _order; i++ )
		{
			for ( int j = 0; j < _order; j++ )
			{
				int a = _order - 1 - i, b = _order - 1 - j;
				_processNoiseMatrix[i, j] = ProcessNoise * ( UseDiscreteWhiteNoise
					? Step( dt, 2 - i ) * Step( dt, 2 - j )
					: Step( dt, a ) * Step( dt, b ) * dt / ( a + b + 1 ) );
			}
		}
	}

	/// <summary>dt^n / n!, what a derivative n orders up adds over dt.</summary>
	static double Step( double dt, int n )
	{
		double value = 1d;
		for ( int k = 1; k <= n; k++ ) { value *= dt / k; }
		return value;
	}

	public void Predict( double dt )
	{
		if ( !( dt > 0 ) ) { return; }
		if ( dt != DefaultTimeDelta )
		{
			DefaultTimeDelta = dt;
			GenerateProcessNoiseMatrix();
		}

		// x = F x, P = F P Fᵀ + Q, where F[i, j] = Step(dt, j - i) for j >= i.
		for ( int axis = 0; axis < 3; axis++ )
		{
			for ( int i = 0; i < _order; i++ )
			{
				for ( int j = i + 1; j < _order; j++ ) { _state[axis, i] += Step( dt, j - i ) * _state[axis, j]; }
			}
		}
		var fp = new double[_order, _order];
		for ( int i = 0; i < _order; i++ )
		{
			for ( int j = 0; j < _order; j++ )
			{
				for ( int k = i; k < _order; k++ ) { fp[i, j] += Step( dt, k - i ) * _covariance[k, j]; }
			}
		}
		for ( int i = 0; i < _order; i++ )
		{
			for ( int j = 0; j < _order; j++ )
			{
				double value = _processNoiseMatrix[i, j];
				for ( int k = j; k < _order; k++ ) { value += fp[i, k] * Step( dt, k - j ); }
				_covariance[i, j] = value;
			}
		}
	}

	/// <summary>
	/// Measures the position of each axis (H = [1 0 ..]) with variance MeasurementNoise.
	/// </summary>
	public void Update( Vector3 position )
	{
		double innovationVariance = _covariance[0, 0] + MeasurementNoise;
		var gain = new double[_order];
		var firstRow = new double[_order];
		for ( int i = 0; i < _order; i++ )
		{
			gain[i] = _covariance[i, 0] / innovationVariance;
			firstRow[i] = _covariance[0, i];
		}
		for ( int axis = 0; axis < 3; axis++ )
		{
			double residual = position[axis] - _state[axis, 0];
			for ( int i = 0; i < _order; i++ ) { _state[axis, i] += gain[i] * residual; }
		}
		for ( int i = 0; i < _order; i++ )
		{
			for ( int j = 0; j < _order; j++ ) { _covariance[i, j] -= gain[i] * firstRow[j]; }
		}
	}

	/// <summary>
	/// The filtered position projected dt ahead; the filter is left as it is.
	/// </summary>
	public Vector3 Extrapolate( double dt )
	{
		var position = Vector3.zero;
		for ( int axis = 0; axis < 3; axis++ )
		{
			double value = 0d;
			for ( int i = 0; i < _order; i++ ) { value += Step( dt, i ) * _state[axis, i]; }
			position[axis] = (float)value;
		}
		return position;
	}
}
