/*
 * Turns six foot-joint positions into binary contact values, with one small state machine per
 * point. Predict derives a frame step from the timestamps and feeds each point's position to its
 * FootPredictor. That predictor differentiates against the previous position, smooths the velocity
 * and applies height and speed hysteresis, and the 0 or 1 results go to FootContactResult.Create.
 * State persists between calls, so each call is treated as the next frame.
 */
using System;
using UnityEngine;

namespace OBDALIO.Unity.SDK.FootContact
{
    /// Ground-plane contact predictor. Uses Y-position and world-space 
    /// velocity thresholds, with hysteresis and smoothing.
    /// Independent referential of skeleton orientation.
    /// Assume feet are never flipped above + about 2 centimeters.
    public sealed class GroundPlaneContactPredictor : IFootContactPredictor
    {
        #region Members

        private readonly FootContactParameters _p;

        /// <summary>
        /// Entry i handles the joint at Joints.FootJointIndices[i]. Predict passes the results to
        /// Create in left-then-right heel, big toe, small toe order, so that index array's order
        /// decides which result field each joint fills.
        /// </summary>
        private readonly FootPredictor[] _k = new FootPredictor[]
        {
            new FootPredictor(), // L heel/ankle
            new FootPredictor(), // L big toe
            new FootPredictor(), // L small toe
            new FootPredictor(), // R heel/ankle
            new FootPredictor(), // R big toe
            new FootPredictor(), // R small toe
        };

        double _lastTimestamp;
        bool _hasTimestamp;

        #endregion

        #region Properties

        public FootContactPredictionModel Model => FootContactPredictionModel.GroundPlane;

        #endregion

        #region Methods

        /// <summary>
        /// A null parameters object is replaced by defaults. A given one is changed in place: a
        /// non-positive fallback step becomes 1/60 s, smoothing is clamped into 0..1, and negative
        /// speed thresholds are raised to 0.
        /// </summary>
        public GroundPlaneContactPredictor(FootContactParameters parameters)
        {
            _p = parameters ?? new FootContactParameters();

            if (_p.FootFallbackDeltaTime <= 0) _p.FootFallbackDeltaTime = 1f/60f;

            _p.FootVelocitySmoothing = Mathf.Clamp01(_p.FootVelocitySmoothing);
            if (_p.InFootVelocity  < 0f) _p.InFootVelocity  = 0f;
            if (_p.OutFootVelocity < 0f) _p.OutFootVelocity = 0f;
        }

        public FootContactResult Predict(Vector3[] positions, double timestampSeconds)
        {
            float dt = ComputeDeltaTime(timestampSeconds);
            // Example: timestamps 1.00 and then 1.02 give dt 0.02 and invDt 50; the 60 branch
            // covers a non-positive step.
            float invDt = dt > 0 ? 1f / dt : 60f;

            int[] footContactJoints = Joints.FootJointIndices;

            float lHeel    = _k[0].Predict(positions[footContactJoints[0]], invDt, _p);
            float lBig     = _k[1].Predict(positions[footContactJoints[1]], invDt, _p);
            float lSmall   = _k[2].Predict(positions[footContactJoints[2]], invDt, _p);
            float rHeel    = _k[3].Predict(positions[footContactJoints[3]], invDt, _p);
            float rBig     = _k[4].Predict(positions[footContactJoints[4]], invDt, _p);
            float rSmall   = _k[5].Predict(positions[footContactJoints[5]], invDt, _p);

            return FootContactResult.Create(lHeel, lBig, lSmall, rHeel, rBig, rSmall);
        }

        /// <summary>
        /// Returns the smoothed velocity of the given foot joint from the last Predict, or zero for
        /// any index that is not one of the six.
        /// </summary>
        public Vector3 GetSmoothedVelocity(int jointIndex)
        {
            int[] footContactJoints = Joints.FootJointIndices;

            for(int i = 0; i < 6; i++)
            {
                if(jointIndex == footContactJoints[i]) return _k[i].SmoothVel;
            }
            return Vector3.zero;
        }

        /// <summary>
        /// Backward jumps clamp to 0 and, like unchanged timestamps and the first call, use the
        /// fallback step.
        /// </summary>
        float ComputeDeltaTime(double timestampSeconds) 
        {
            if (_hasTimestamp)
            {
                // Clamp just in case the timestamps go backwards
                float dt = (float)Math.Max(0d, timestampSeconds - _lastTimestamp);
                _lastTimestamp = timestampSeconds;

                // If timestamps stop advancing (float epsilon), fall back
                if (dt > 1e-6f) return dt;
                else return _p.FootFallbackDeltaTime;
            }
            else
            {
                _lastTimestamp   = timestampSeconds;
                _hasTimestamp    = true;
                return _p.FootFallbackDeltaTime; // first frame fallback
            }
        }

        #endregion

        #region ContactJoint

        /// <summary>
        /// Per-point state: the last position, the smoothed velocity and the current contact flag.
        /// </summary>
        sealed class FootPredictor
        {
            public Vector3 Prev;
            public Vector3 SmoothVel;
            public bool HasPrev = false;
            public bool IsContact = false;

            public float Predict(Vector3 p, float invDt, FootContactParameters pars)
            {
                // The first call has no previous position, so velocity starts at zero and the
                // point can enter contact on its very first frame if it is low enough.
                if (HasPrev)
                {
                    // Example: 0.002 m moved at invDt 50 gives 0.1 m/s.
                    var v = (p - Prev) * invDt;
                    // At or below the exit height the vertical component is dropped, so near the
                    // ground only horizontal motion counts toward speed.
                    if (p.y <= pars.OutThresholdFootY)
                    {
                        v.y = 0f;
                    }
                    // Exponential smoothing: with the default 0.2 the velocity moves a fifth of
                    // the way toward the new sample, e.g. from 0 to 0.02 for a 0.1 m/s sample.
                    SmoothVel = Vector3.Lerp(SmoothVel, v, Mathf.Clamp01(pars.FootVelocitySmoothing));
                }
                else
                {
                    SmoothVel = Vector3.zero; HasPrev = true;
                }
                Prev = p;

                // Hysteresis:
                // Entering contact requires BOTH lower height and low world-horizontal speed
                // Exiting contact if EITHER height or world-horizontal speed is high enough
                if (IsContact)
                {
                    // With the defaults, a point at 0.03 m that is already in contact stays in
                    // contact, while one not in contact at that height cannot enter until it drops
                    // to 0.02 m.
                    if (p.y > pars.OutThresholdFootY || SmoothVel.magnitude >= pars.OutFootVelocity)
                    {
                        IsContact = false;
                    }
                }
                else
                {
                    if (p.y <= pars.InThresholdFootY && SmoothVel.magnitude <= pars.InFootVelocity)
                    {
                        IsContact = true;
                    }
                }

                return IsContact ? 1f : 0f;
            }
        }

        #endregion
    } 
}
