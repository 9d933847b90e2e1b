/*
 * Serializable tuning shared by the foot-contact solver and predictors. The In and Out pairs form
 * hysteresis bands: with the defaults a point enters contact at height ≤ 0.02 and speed ≤ 0.1, and
 * leaves above 0.05 or at speed ≥ 0.2. Init and the ground-plane constructor adjust this same
 * instance in place.
 */
using System;
using UnityEngine;

namespace OBDALIO.Unity.SDK.FootContact
{
    [Serializable]
    public sealed class FootContactParameters
    {
        public bool EnableFootContactPrediction = false;
        public FootContactPredictionModel FootContactModel = FootContactPredictionModel.None;

        // Ground-plane tuning
        public float InThresholdFootY       = 0.02f;
        public float OutThresholdFootY      = 0.05f;
        public float InFootVelocity         = 0.1f;
        public float OutFootVelocity        = 0.2f;
        public float FootVelocitySmoothing  = 0.2f;
        public float FootFallbackDeltaTime  = 1f/60f;

        // Learned-model tuning
        public float FootContactThreshold   = 0.5f;

        // Blend tuning
        public float FootBlendTimeSeconds   = 0.1f;
    }
}
