using System;

namespace OBDALIO.Mocap.Filters
{
    /// <summary>
    /// Constant-acceleration Kalman: jerk noise (Piecewise White Noise Jerk discretization).
    /// 
    /// State per axis: [p, v, a]ᵀ
    ///  - F (dt) = [1 dt dt²/2; 0 1 dt; 0 0 1]
    ///  - Q (dt) = σ_jerk² * P,
    ///      P =
    ///      [ dt⁵/20  dt⁴/8   dt³/6 ]
    ///      [ dt⁴/8   dt³/3   dt²/2 ]
    ///      [ dt³/6   dt²/2   dt    ]
    ///
    /// Measurement: position; H=[1 0 0]
    /// </summary>
    public sealed class KalmanConstantAcceleration : IKalman3D
    {
        /// <summary>
        /// Held by reference, so later edits to this parameters object take effect without being
        /// validated again.
        /// </summary>
        private readonly KalmanConstantAccelerationParameters _opt;

        // State
        private double _px, _py, _pz;
        private double _vx, _vy, _vz;
        private double _ax, _ay, _az;

        // Covariances (symmetric)
        private double _PppX, _PpvX, _PpaX, _PvvX, _PvaX, _PaaX;
        private double _PppY, _PpvY, _PpaY, _PvvY, _PvaY, _PaaY;
        private double _PppZ, _PpvZ, _PpaZ, _PvvZ, _PvaZ, _PaaZ;

        /// <summary>
        /// NaN marks an uninitialized filter: the next Update seeds it from the measurement, and
        /// PredictTo does nothing.
        /// </summary>
        private double _lastTime = double.NaN;
        private double _lastDt;

        /// <summary>
        /// Added to every innovation variance before dividing, so a zero S cannot divide by zero.
        /// </summary>
        private const double Tiny = 1e-9;

        public Double3 Position => new Double3(_px, _py, _pz);
        public Double3 Velocity => new Double3(_vx, _vy, _vz);
        public Double3 Acceleration => new Double3(_ax, _ay, _az);
        public double LastTime => _lastTime;

        public KalmanConstantAcceleration(KalmanConstantAccelerationParameters options)
        {
            _opt = options ?? throw new ArgumentNullException(nameof(options));
            _opt.Validate();
            ResetUninitialized();
        }

        /// <summary>
        /// Starts at the measured position with zero velocity and acceleration and a diagonal
        /// covariance; for example, InitPosSigma 0.03 gives a position variance of 0.0009.
        /// </summary>
        public void Reset(float x, float y, float z, double timeSeconds)
        {
            _px = x; _py = y; _pz = z;
            _vx = _vy = _vz = 0.0;
            _ax = _ay = _az = 0.0;

            double _ip2 = _opt.InitPosSigma * _opt.InitPosSigma;
            double _iv2 = _opt.InitVelSigma * _opt.InitVelSigma;
            double _ia2 = _opt.InitAccSigma * _opt.InitAccSigma;

            _PppX = _ip2; _PpvX = 0.0; _PpaX = 0.0; _PvvX = _iv2; _PvaX = 0.0; _PaaX = _ia2;
            _PppY = _ip2; _PpvY = 0.0; _PpaY = 0.0; _PvvY = _iv2; _PvaY = 0.0; _PaaY = _ia2;
            _PppZ = _ip2; _PpvZ = 0.0; _PpaZ = 0.0; _PvvZ = _iv2; _PvaZ = 0.0; _PaaZ = _ia2;

            _lastTime = timeSeconds;
            _lastDt = _opt.FallbackDt;
        }

        /// <summary>
        /// Returns to the NaN-time state so that the next Update seeds the filter from its
        /// measurement.
        /// </summary>
        public void ResetUninitialized()
        {
            _px = _py = _pz = 0.0;
            _vx = _vy = _vz = 0.0;
            _ax = _ay = _az = 0.0;

            _PppX = _PpvX = _PpaX = _PvvX = _PvaX = _PaaX = 0.0;
            _PppY = _PpvY = _PpaY = _PvvY = _PvaY = _PaaY = 0.0;
            _PppZ = _PpvZ = _PpaZ = _PvvZ = _PvaZ = _PaaZ = 0.0;

            _lastTime = double.NaN;
            _lastDt = _opt.FallbackDt;
        }

        public void Predict(double dt, double qInflation = 1.0)
        {
            // The negated comparison rejects a NaN dt as well as zero and negative values.
            if (!(dt > 0.0)) return;

            // Pre-compute powers
            double dt2 = dt * dt;
            double dt3 = dt2 * dt;
            double dt4 = dt3 * dt;
            double dt5 = dt4 * dt;

            // State propagation
            {
                double half_dt2 = 0.5 * dt2;

                // Position must use the old velocity, so it is advanced before velocity.
                _px += _vx * dt + _ax * half_dt2;
                _py += _vy * dt + _ay * half_dt2;
                _pz += _vz * dt + _az * half_dt2;

                _vx += _ax * dt;
                _vy += _ay * dt;
                _vz += _az * dt;
            }

            // Process noise (per-axis) with jerk-based Q
            double sigmaJerk = _opt.SigmaJerk * _opt.SigmaJerk * qInflation;

            // P template (scaled by σ_jerk²):
            // [ dt⁵/20  dt⁴/8   dt³/6 ]
            // [ dt⁴/8   dt³/3   dt²/2 ]
            // [ dt³/6   dt²/2   dt    ]
            double distribute11 = sigmaJerk * (dt5 / 20.0);
            double distribute12 = sigmaJerk * (dt4 / 8.0);
            double distribute13 = sigmaJerk * (dt3 / 6.0);

            double distribute22 = sigmaJerk * (dt3 / 3.0);
            double distribute23 = sigmaJerk * (dt2 / 2.0);

            // With SigmaJerk 5 and dt 1/120, σ² is 25 and q33 = 25/120 ≈ 0.21.
            double distribute33 = sigmaJerk * dt;

            double half_dt2_loc = 0.5 * dt2;

            // X
            PredictAxis(
                ref _PppX, ref _PpvX, ref _PpaX, ref _PvvX, ref _PvaX, ref _PaaX,
                dt, half_dt2_loc, distribute11, distribute12, distribute13, distribute22, distribute23, distribute33);

            // Y
            PredictAxis(
                ref _PppY, ref _PpvY, ref _PpaY, ref _PvvY, ref _PvaY, ref _PaaY,
                dt, half_dt2_loc, distribute11, distribute12, distribute13, distribute22, distribute23, distribute33);

            // Z
            PredictAxis(
                ref _PppZ, ref _PpvZ, ref _PpaZ, ref _PvvZ, ref _PvaZ, ref _PaaZ,
                dt, half_dt2_loc, distribute11, distribute12, distribute13, distribute22, distribute23, distribute33);

            _lastDt = dt;
            // An uninitialized filter keeps its NaN time, so the next Update still seeds it from
            // the measurement.
            if (!double.IsNaN(_lastTime)) _lastTime += dt;
        }

        /// <summary>
        /// Computes F·P·Fᵀ + Q for one axis, using only the six upper-triangle entries of the
        /// symmetric 3×3 covariance. Every new value is built from the old entries before any ref
        /// is assigned.
        /// </summary>
        private static void PredictAxis(
            ref double Ppp, ref double Ppv, ref double Ppa,
            ref double Pvv, ref double Pva, ref double Paa,
            double dt, double half_dt2,
            double q11, double q12, double q13,
            double q22, double q23, double q33)
        {
            // Φ Σ Φᵀ computed explicitly for upper triangular F
            // Let:
            // p' = p + v dt + a (dt²/2)
            // v' = v + a dt
            // a' = a

            // Row one (pre-multiply by Φ):
            double row_p_p = Ppp + dt * Ppv + half_dt2 * Ppa;
            // Symmetry lets Ppv stand in for Pvp, and Ppa for Pap, in these rows.
            double row_p_v = Ppv + dt * Pvv + half_dt2 * Pva;
            double row_p_a = Ppa + dt * Pva + half_dt2 * Paa;

            // Row two:
            double row_v_v = Pvv + dt * Pva;
            double row_v_a = Pva + dt * Paa;

            // Row three:
            double row_a_a = Paa;

            // Post-multiply by Φᵀ to get SigmaPred = Φ Σ Φᵀ + Q
            double new_Ppp = row_p_p + dt * row_p_v + half_dt2 * row_p_a;
            double new_Ppv = row_p_v + dt * row_p_a;
            double new_Ppa = row_p_a;

            double new_Pvv = row_v_v + dt * row_v_a;
            double new_Pva = row_v_a;

            double new_Paa = row_a_a;

            // Add Q
            Ppp = new_Ppp + q11;
            Ppv = new_Ppv + q12;
            Ppa = new_Ppa + q13;

            Pvv = new_Pvv + q22;
            Pva = new_Pva + q23;

            Paa = new_Paa + q33;
        }

        /// <summary>
        /// Does nothing before the first Update, or when the target time is not later than
        /// LastTime.
        /// </summary>
        public void PredictTo(double timeSeconds, double qInflation = 1.0)
        {
            if (double.IsNaN(_lastTime)) return;
            double dt = timeSeconds - _lastTime;
            if (dt > 0.0) Predict(dt, qInflation);
        }

        /// <summary>
        /// Projects position dt ahead with the current velocity and acceleration, leaving state and
        /// covariance unchanged; a dt of zero or less returns the current position.
        /// </summary>
        public Double3 Extrapolate(double dt)
        {
            if (dt <= 0.0) return new Double3(_px, _py, _pz);

            double half_dt2 = 0.5 * dt * dt;
            return new Double3(
                _px + _vx * dt + _ax * half_dt2,
                _py + _vy * dt + _ay * half_dt2,
                _pz + _vz * dt + _az * half_dt2);
        }

        /// <summary>
        /// Measurement update per axis with scalar (per-coordinate) gating.
        /// z = x, H = [1, 0, 0]. No cross-gating.
        /// </summary>
        public void Update(float x, float y, float z, double timeSeconds, float confidence = 1.0f)
        {
            // A first sample, or a timestamp earlier than LastTime that does not round to it as a
            // float, restarts the filter at the measurement. An equal timestamp updates without a
            // prediction step.
            if (double.IsNaN(_lastTime) || (timeSeconds < _lastTime && (float)timeSeconds != _lastTime))
            {
                Reset(x, y, z, timeSeconds);
                return;
            }

            double t = timeSeconds;
            double dt = t - _lastTime;
            if (dt > 0.0) Predict(dt, qInflation: 1.0);

            // Confidence is clamped to [ConfidenceEps, 1], and R is divided by its square. With
            // SigmaMeasurement 0.01 and confidence 0.5, R = 0.0001 / 0.25 = 0.0004. The clamp
            // keeps zero confidence from dividing by zero.
            double conf = Math.Max(_opt.ConfidenceEps, Math.Min(1.0, confidence));
            double r0 = (_opt.SigmaMeasurement * _opt.SigmaMeasurement) / (conf * conf);

            // For H=[1 0 0], S_axis = P_pp + R
            double Sx = _PppX + r0;
            double Sy = _PppY + r0;
            double Sz = _PppZ + r0;

            // Innovation
            double rx = x - _px;
            double ry = y - _py;
            double rz = z - _pz;

            // Scalar Mahalanobis (sum of per-axis χ²(1) gates)
            double m2 = (rx * rx) / (Sx + Tiny) + (ry * ry) / (Sy + Tiny) + (rz * rz) / (Sz + Tiny);
            // The three per-axis squared normalized innovations are summed and compared with one
            // threshold. A 3-sigma miss on a single axis gives 9, which passes 11.34.
            if (m2 > _opt.GateChiSq3D)
            {
                // A rejected sample leaves state and covariance at the prediction but still moves
                // the clock to its time, so the next dt is measured from here.
                _lastTime = t;
                _lastDt = (dt > 0.0) ? dt : _lastDt;
                return;
            }

            // Gains:
            // K = [k_p, k_v, k_a]ᵀ = [P_pp, P_pv, P_pa]ᵀ / S
            double kpX = _PppX / (Sx + Tiny);
            // All nine gains are taken from the predicted covariance before any entry is reduced
            // below.
            double kvX = _PpvX / (Sx + Tiny);
            double kaX = _PpaX / (Sx + Tiny);

            double kpY = _PppY / (Sy + Tiny);
            double kvY = _PpvY / (Sy + Tiny);
            double kaY = _PpaY / (Sy + Tiny);

            double kpZ = _PppZ / (Sz + Tiny);
            double kvZ = _PpvZ / (Sz + Tiny);
            double kaZ = _PpaZ / (Sz + Tiny);

            // State update
            _px += kpX * rx; _vx += kvX * rx; _ax += kaX * rx;
            _py += kpY * ry; _vy += kvY * ry; _ay += kaY * ry;
            _pz += kpZ * rz; _vz += kvZ * rz; _az += kaZ * rz;

            // Covariance update
            if (_opt.UseJosephForm)
            {
                // Σ⁺ = Σ − K S Kᵀ,  K = [kp; kv; ka]
                // Apply per axis (3x3 each)

                // X
                _PppX -= Sx * kpX * kpX;
                _PpvX -= Sx * kpX * kvX;
                _PpaX -= Sx * kpX * kaX;
                _PvvX -= Sx * kvX * kvX;
                _PvaX -= Sx * kvX * kaX;
                _PaaX -= Sx * kaX * kaX;

                // Y
                _PppY -= Sy * kpY * kpY;
                _PpvY -= Sy * kpY * kvY;
                _PpaY -= Sy * kpY * kaY;
                _PvvY -= Sy * kvY * kvY;
                _PvaY -= Sy * kvY * kaY;
                _PaaY -= Sy * kaY * kaY;

                // Z
                _PppZ -= Sz * kpZ * kpZ;
                _PpvZ -= Sz * kpZ * kvZ;
                _PpaZ -= Sz * kpZ * kaZ;
                _PvvZ -= Sz * kvZ * kvZ;
                _PvaZ -= Sz * kvZ * kaZ;
                _PaaZ -= Sz * kaZ * kaZ;
            }
            else
            {
                // X
                _PppX -= Sx * kpX * kpX;
                _PpvX -= Sx * kpX * kvX;
                _PpaX -= Sx * kpX * kaX;
                _PvvX -= Sx * kvX * kvX;
                _PvaX -= Sx * kvX * kaX;
                _PaaX -= Sx * kaX * kaX;

                // Y
                _PppY -= Sy * kpY * kpY;
                _PpvY -= Sy * kpY * kvY;
                _PpaY -= Sy * kpY * kaY;
                _PvvY -= Sy * kvY * kvY;
                _PvaY -= Sy * kvY * kaY;
                _PaaY -= Sy * kaY * kaY;

                // Z
                _PppZ -= Sz * kpZ * kpZ;
                _PpvZ -= Sz * kpZ * kvZ;
                _PpaZ -= Sz * kpZ * kaZ;
                _PvvZ -= Sz * kvZ * kvZ;
                _PvaZ -= Sz * kvZ * kaZ;
                _PaaZ -= Sz * kaZ * kaZ;
            }

            // LastDt changes only when time actually advanced; an equal timestamp keeps the
            // previous value.
            _lastTime = t;
            _lastDt = (dt > 0.0) ? dt : _lastDt;
        }
    }
}
