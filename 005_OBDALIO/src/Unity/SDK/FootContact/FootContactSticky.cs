/*
 * Keeps foot joints fixed in place while they are predicted to be in contact. SolveTo asks the
 * predictor for contact values once per new timestamp and holds each of the six foot points at a
 * stored anchor while it is in contact. After contact ends it blends from that anchor back to the
 * live position over FootBlendTimeSeconds. Init must be called first, and the anchors, contact
 * flags and timers persist across calls, so one instance follows one skeleton stream.
 */
using System;
using UnityEngine;

namespace OBDALIO.Unity.SDK.FootContact
{
    public sealed class FootContactSticky
    {
        #region Members

        IFootContactPredictor _predictor;            // interface only; impl decides
        FootContactParameters _p;
        FootContactResult _prevResult;
        bool _initialized;

        double _lastTimestamp;
        bool   _hasTimestamp;

        /// <summary>
        /// Per foot point, indexed like Joints.FootJointIndices: the anchor position, the seconds
        /// since contact ended, and last frame's contact state.
        /// </summary>
        readonly Vector3[] _sticky = new Vector3[6];
        readonly float[]   _timeSinceContact = new float[6];
        readonly bool[]    _wasContact = new bool[6];

        #endregion

        #region Properties

        public IFootContactPredictor Predictor => _predictor;
        /// <summary>
        /// Returns the internal array itself, so callers see it change on each SolveTo.
        /// </summary>
        public bool[] IsContact => _wasContact;
        public FootContactParameters Parameters => _p;

        #endregion

        #region Methods

        /// <summary>
        /// Stores the predictor and the settings. It raises the blend time to at least 1e-6 so the
        /// blend division never divides by zero, clamps the threshold into 0..1, and restores a
        /// non-positive fallback step to 1/60 s. A null parameters object is replaced by defaults;
        /// a non-null one is modified in place.
        /// </summary>
        public void Init(IFootContactPredictor predictor, FootContactParameters parameters)
        {
            _predictor = predictor;
            _p = parameters ?? new FootContactParameters();

            if (_p.FootBlendTimeSeconds < 1e-6f)
                _p.FootBlendTimeSeconds = 1e-6f;

            _p.FootContactThreshold = Mathf.Clamp01(_p.FootContactThreshold);

            if(_p.FootFallbackDeltaTime <= 0)
            {
                _p.FootFallbackDeltaTime = 1f/60f;
            }
        }

        public Vector3[] Solve(Vector3[] positions, double timestampSeconds)
        {
            // Cloning the input lets joints other than the six foot points pass through unchanged.
            var result = (Vector3[])positions.Clone();
            SolveTo(positions, timestampSeconds, result);
            return result;
        }

        /// <summary>
        /// Writes only the six foot joints into outputPositions and leaves every other entry as the
        /// caller filled it. Each live position is read before its output slot is written, so the
        /// same array may be passed as both source and output.
        /// </summary>
        public void SolveTo(Vector3[] sourcePositions, double timestampSeconds, Vector3[] outputPositions)
        {
            if (_predictor == null)
            {
                this.LogError($"{GetType().Name} is not initialized.");
                return;
            }

            int[] footContactJoints = Joints.FootJointIndices;

            // Initialize sticky to current feet positions (world)
            if (!_initialized)
            {
                for (int i = 0; i < 6; i++)
                {
                    int j = footContactJoints[i];
                    _sticky[i] = sourcePositions[j];
                }
                _initialized = true;
            }

            // Reuse last prediction if timestamp unchanged
            bool newTimestamp = !_hasTimestamp || timestampSeconds != _lastTimestamp;

            // Must run after newTimestamp is computed, because it overwrites _lastTimestamp and
            // sets _hasTimestamp.
            float dt = ComputeDeltaTime(timestampSeconds);

            // A stateful predictor, like the ground-plane one, is therefore not stepped twice for
            // the same frame.
            if (newTimestamp)
            {
                _prevResult = _predictor.Predict(sourcePositions, timestampSeconds);
            }

            for (int i = 0; i < 6; i++)
            {
                int j = footContactJoints[i];
                float contact01 = _prevResult.GetByJointIndex(j);
                // With the default threshold of 0.5, a value of 0.5 counts as contact and 0.49
                // does not.
                bool isContact = (contact01 >= _p.FootContactThreshold);

                var live = sourcePositions[j];

                if (isContact)
                {
                    if (!_wasContact[i])
                    {
                        // Transition into contact:
                        // Re-anchor sticky to current world position to avoid
                        // large teleports if feet drifted while different
                        // "interpretation" of contact changed.
                        _sticky[i] = live;
                    }
                    _timeSinceContact[i] = 0.0f;
                    outputPositions[j] = _sticky[i];
                }
                else
                {
                    // Once the blend has run its full time the joint follows live and the anchor
                    // tracks it, so a later contact starts from the current spot.
                    if (_timeSinceContact[i] >= _p.FootBlendTimeSeconds)
                    {
                        outputPositions[j] = _sticky[i] = live;
                    }
                    else
                    {
                        // Time advances only on new timestamps, so repeated calls for one frame do
                        // not speed up the blend. Example: a 0.1 s blend at 0.02 s steps gives t =
                        // 0.2, 0.4, … 1.0, and the next step snaps to live.
                        if (newTimestamp) _timeSinceContact[i] += dt;

                        float t = Mathf.Clamp01(_timeSinceContact[i] / _p.FootBlendTimeSeconds);

                        // Blend from sticky world position to live world position
                        outputPositions[j] = Vector3.Lerp(_sticky[i], live, t);
                    }
                }

                _wasContact[i] = isContact;
            }
        }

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
    }
}
