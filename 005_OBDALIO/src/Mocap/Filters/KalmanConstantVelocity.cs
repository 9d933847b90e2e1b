using System;

namespace OBDALIO.Mocap.Filters
{
    /// <summary>
    /// Constant-velocity Kalman: position-only measurements, acceleration process noise on velocity.
    /// Per-axis state = [p v]ᵀ; block diagonal for the three axes.
    /// </summary>
    public sealed class KalmanConstantVelocity : IKalman3D
    {
        /// <summary>
        /// Held by reference, so later edits to these parameters apply without being validated
        /// again.
        /// </summary>
        private readonly KalmanConstantVelocityParameters _opt;

        // Block diagonal per axis
        private double _px, _py, _pz;
        private double _vx, _vy, _vz;

        private double _PppX, _PpvX, _PvvX;
        private double _PppY, _PpvY, _PvvY;
        private double _PppZ, _PpvZ, _PvvZ;

        /// <summary>
        /// NaN means uninitialized: Update then resets to the measurement, and PredictTo returns at
        /// once.
        /// </summary>
        private double _lastTime = double.NaN;
        private double _lastDt;

        private const double Tiny = 1e-9;

        public Double3 Position => new Double3(_px, _py, _pz);
        public Double3 Velocity => new Double3(_vx, _vy, _vz);
        public double LastTime => _lastTime;

        public KalmanConstantVelocity(KalmanConstantVelocityParameters options)
        {
            _opt = options ?? throw new ArgumentNullException(nameof(options));
            _opt.Validate();
            ResetUninitialized();
        }

        /// <summary>
        /// Seeds the filter at the measured position with zero velocity and a diagonal covariance
        /// of InitPosSigma² and InitVelSigma².
        /// </summary>
        public void Reset(float x, float y, float z, double timeSeconds)
        {
            _px = x; _py = y; _pz = z;
            _vx = _vy = _vz = 0.0;

            double _ip2 = _opt.InitPosSigma * _opt.InitPosSigma;
            double _iv2 = _opt.InitVelSigma * _opt.InitVelSigma;

            _PppX = _ip2; _PpvX = 0; _PvvX = _iv2;
            _PppY = _ip2; _PpvY = 0; _PvvY = _iv2;
            _PppZ = _ip2; _PpvZ = 0; _PvvZ = _iv2;

            _lastTime = timeSeconds;
            _lastDt = _opt.FallbackDt;
        }

        public void ResetUninitialized()
        {
            _px = _py = _pz = 0;
            _vx = _vy = _vz = 0;
            _PppX = _PpvX = _PvvX = 0;
            _PppY = _PpvY = _PvvY = 0;
            _PppZ = _PpvZ = _PvvZ = 0;
            _lastTime = double.NaN;
            _lastDt = _opt.FallbackDt;
        }

        /// <summary>
        /// Prediction step: state and covariance propagation to dt.
        /// </summary>
        public void Predict(double dt, double qInflation = 1.0)
        {
            // The negated test also rejects a NaN dt.
            if (!(dt > 0)) return;

            // state propagation
            // p_{k+1} = p_k + v_k*dt
            // v_{k+1} = v_k
            double dt2 = dt * dt;

            // Note: FPA x = 1/2 * α * dt², Piecewise
            double q11 = (_opt.SigmaAccel * _opt.SigmaAccel * qInflation) * (dt2 * dt2) * 0.25;
            double q12 = (_opt.SigmaAccel * _opt.SigmaAccel * qInflation) * (dt2 * dt) * 0.5;
            // With SigmaAccel 2 and dt 1/120, q22 = 4/14400 ≈ 0.00028.
            double q22 = (_opt.SigmaAccel * _opt.SigmaAccel * qInflation) * dt2;

            // X
            _px += _vx * dt;
            {
                // cov
                double Ppp = _PppX + 2 * dt * _PpvX + dt2 * _PvvX + q11;
                double Ppv = _PpvX + dt * _PvvX + q12;
                double Pvv = _PvvX + q22;
                // All three values come from the old entries, so the assignment waits until every
                // new value is computed.
                _PppX = Ppp; _PpvX = Ppv; _PvvX = Pvv;

            }

            // Y
            _py += _vy * dt;
            {
                // cov
                double Ppp = _PppY + 2 * dt * _PpvY + dt2 * _PvvY + q11;
                double Ppv = _PpvY + dt * _PvvY + q12;
                double Pvv = _PvvY + q22;
                _PppY = Ppp; _PpvY = Ppv; _PvvY = Pvv;
            }

            // Z
            _pz += _vz * dt;
            {
                // cov
                double Ppp = _PppZ + 2 * dt * _PpvZ + dt2 * _PvvZ + q11;
                double Ppv = _PpvZ + dt * _PvvZ + q12;
                double Pvv = _PvvZ + q22;
                _PppZ = Ppp; _PpvZ = Ppv; _PvvZ = Pvv;
            }

            _lastDt = dt;
            // A NaN time stays NaN, so the next Update still seeds the filter.
            if (!double.IsNaN(_lastTime)) _lastTime += dt;
        }

        /// <summary>
        /// No effect before the first Update, or when the target time is not later than LastTime.
        /// </summary>
        public void PredictTo(double timeSeconds, double qInflation = 1.0)
        {
            if (double.IsNaN(_lastTime)) return;
            double dt = timeSeconds - _lastTime;
            if (dt > 0.0) Predict(dt, qInflation);
        }

        /// <summary>
        /// Linear projection that leaves the filter unchanged; a dt of zero or less returns the
        /// current position.
        /// </summary>
        public Double3 Extrapolate(double dt)
        {
            if (dt <= 0.0) return new Double3(_px, _py, _pz);

            return new Double3(_px + _vx * dt, _py + _vy * dt, _pz + _vz * dt);
        }

        /// <summary>
        /// Measurement update per axis with scalar gating.
        /// z = x, H = [1, 0];
        /// </summary>
        public void Update(float x, float y, float z, double timeSeconds, float confidence = 1.0f)
        {
            // Empty start, or a timestamp earlier than LastTime that does not round to it as a
            // float -> Reset to raw position
            if (double.IsNaN(_lastTime) || (timeSeconds < _lastTime && (float)timeSeconds != _lastTime))
            {
                Reset(x, y, z, timeSeconds);
                return;
            }

            double t = timeSeconds;
            double dt = t - _lastTime;

            // Time update to measurement time
            if (dt > 0.0) Predict(dt, 1.0);

            // Effective measurement covariance scalar (per component)
            double conf = Math.Max(_opt.ConfidenceEps, Math.Min(1.0, (double)confidence));
            // Zero confidence is clamped to ConfidenceEps 0.1, which inflates R a hundredfold:
            // 0.0001 becomes 0.01.
            double r0 = (_opt.SigmaMeasurement * _opt.SigmaMeasurement) / (conf * conf);

            // Per-axis: S = Pp.p + r0 (since H = [1 0])
            double sx = _PppX + r0;
            double sy = _PppY + r0;
            double sz = _PppZ + r0;

            // Innovation
            double rx = x - _px;
            double ry = y - _py;
            double rz = z - _pz;

            // Mahalanobis (3D = sum of per-axis chi² terms)
            double mx2 = (rx * rx) / (sx + Tiny);
            double my2 = (ry * ry) / (sy + Tiny);
            double mz2 = (rz * rz) / (sz + Tiny);

            // For example, a 3-sigma miss on one axis gives 9 and is accepted at 11.34, while 2.5
            // sigma on all three axes gives 18.75 and is rejected.
            if ((mx2 + my2 + mz2) > _opt.GateChiSq3D)
            {
                // Ignore measurement: keeps prediction (time already advanced)
                _lastTime = t;
                _lastDt = dt > 0 ? dt : _lastDt;
                return;
            }

            // Gains per axis: K = [Pp.p; Pp.v]/S (position measurement only)
            double kpX = _PppX / (sx + Tiny);
            // The gains are taken from the predicted covariance before any entry is changed.
            double kvX = _PpvX / (sx + Tiny);

            double kpY = _PppY / (sy + Tiny);
            double kvY = _PpvY / (sy + Tiny);

            double kpZ = _PppZ / (sz + Tiny);
            double kvZ = _PpvZ / (sz + Tiny);

            // State update
            _px += kpX * rx; _vx += kvX * rx;
            _py += kpY * ry; _vy += kvY * ry;
            _pz += kpZ * rz; _vz += kvZ * rz;

            // Covariance update
            if (_opt.UseJosephForm)
            {
                // Σ⁺ = Σ − K S Kᵀ
                // X
                _PppX = _PppX - sx * kpX * kpX;
                _PpvX = _PpvX - sx * kpX * kvX;
                _PvvX = _PvvX - sx * kvX * kvX;

                // Y
                _PppY = _PppY - sy * kpY * kpY;
                _PpvY = _PpvY - sy * kpY * kvY;
                _PvvY = _PvvY - sy * kvY * kvY;

                // Z
                _PppZ = _PppZ - sz * kpZ * kpZ;
                _PpvZ = _PpvZ - sz * kpZ * kvZ;
                _PvvZ = _PvvZ - sz * kvZ * kvZ;
            }
            else
            {
                // Cheaper, but less symmetry. Pvv reads Ppv before it is scaled.
                _PppX = (1 - kpX) * _PppX;
                _PvvX = _PvvX - kvX * _PpvX;
                _PpvX = (1 - kpX) * _PpvX;

                _PppY = (1 - kpY) * _PppY;
                _PvvY = _PvvY - kvY * _PpvY;
                _PpvY = (1 - kpY) * _PpvY;

                _PppZ = (1 - kpZ) * _PppZ;
                _PvvZ = _PvvZ - kvZ * _PpvZ;
                _PpvZ = (1 - kpZ) * _PpvZ;
            }

            // LastDt changes only when time advanced.
            _lastTime = t;
            _lastDt = (dt > 0) ? dt : _lastDt;
        }
    }
}
