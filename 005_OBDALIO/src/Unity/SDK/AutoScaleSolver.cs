/*
 * Estimates a tracked person's segment lengths and height from skeleton keypoints, then resizes a
 * rigged character to match. Solve runs once per skeleton frame. It feeds each valid segment
 * distance into that segment's SmoothRunningAverage, converts each segment average into a height
 * guess through a fixed segment-to-height ratio, and feeds the mean of those guesses into a
 * smoothed height. ApplyScale reads these averages later. It scales the hips by observed height
 * over character height, then scales each arm and leg joint so its distance to the next joint
 * matches the averaged length. All the averages share SmoothingFactor and MaxSamples.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public class AutoScaleSolver
    {
        #region Heights

        // Skeletal segment lengths have been defined empirically
        public static class BodySegmentRatios
        {
            //(Upper Arm) / Height    
            public const float UpperArm = 0.15624f;

            //(Lower Arm) / Height
            public const float LowerArm = 0.146f;

            //(Upper Leg) / Height
            public const float UpperLeg = 0.22785f;

            //(Lower Leg) / Height
            public const float LowerLeg = 0.2337f;

            //(Shoulder to Shoulder) / Height
            public const float Shoulder = 0.19f;
        }

        /// <summary>
        /// Unlike the segment averages, this one receives per-frame height estimates that are built
        /// from the already smoothed segment values, so height is smoothed twice.
        /// </summary>
        private SmoothRunningAverage _height                 = new SmoothRunningAverage();
        private SmoothRunningAverage _leftUpperArmLength     = new SmoothRunningAverage();
        private SmoothRunningAverage _rightUpperArmLength    = new SmoothRunningAverage();
        private SmoothRunningAverage _leftLowerArmLength     = new SmoothRunningAverage();
        private SmoothRunningAverage _rightLowerArmLength    = new SmoothRunningAverage();
        private SmoothRunningAverage _leftUpperLegLength     = new SmoothRunningAverage();
        private SmoothRunningAverage _rightUpperLegLength    = new SmoothRunningAverage();
        private SmoothRunningAverage _leftLowerLegLength     = new SmoothRunningAverage();
        private SmoothRunningAverage _rightLowerLegLength    = new SmoothRunningAverage();
        /// <summary>
        /// Shoulder width only feeds the height estimate; ApplyScale does not resize any joint from
        /// it.
        /// </summary>
        private SmoothRunningAverage _shoulderWidth          = new SmoothRunningAverage();

        /// <summary>
        /// Starting factor passed to SmoothRunningAverage.Update. On the second sample the factor
        /// is about 0.75, which SmoothStep turns into 0.84375, so the value keeps about 84% of its
        /// old value and takes about 16% from the mean.
        /// </summary>
        public float SmoothingFactor = 0.75f;
        /// <summary>
        /// This is 1200 samples. As the sample count approaches it, the smoothing factor rises
        /// toward 1, and from then on each average's Value no longer moves.
        /// </summary>
        public int MaxSamples = 30 * 40;
        #endregion

        #region Solve
        private void UpdateLength(SkeletonData skeleton, Keypoints a, Keypoints b, SmoothRunningAverage avg)
        {
            // A keypoint at exactly Vector3.zero or outside the array counts as missing. Skipping
            // the segment keeps an undetected joint from feeding a wrong length into the average.
            if (skeleton.IsValid(a) && skeleton.IsValid(b))
            {
                float length = skeleton.GetDistance(a, b);
                avg.Update(length, SmoothingFactor, MaxSamples);
            }
        }

        /// <summary>
        /// Each side is tracked separately, so a limb hidden in this frame leaves its average
        /// unchanged while the visible limbs still update.
        /// </summary>
        private void UpdateLimbLengths(SkeletonData skeletonData)
        {
            UpdateLength(skeletonData, Keypoints.LShoulder, Keypoints.LElbow, _leftUpperArmLength);
            UpdateLength(skeletonData, Keypoints.LElbow,    Keypoints.LWrist, _leftLowerArmLength);

            UpdateLength(skeletonData, Keypoints.RShoulder, Keypoints.RElbow, _rightUpperArmLength);
            UpdateLength(skeletonData, Keypoints.RElbow,    Keypoints.RWrist, _rightLowerArmLength);

            UpdateLength(skeletonData, Keypoints.LHip,  Keypoints.LKnee,  _leftUpperLegLength);
            UpdateLength(skeletonData, Keypoints.LKnee, Keypoints.LAnkle, _leftLowerLegLength);

            UpdateLength(skeletonData, Keypoints.RHip,  Keypoints.RKnee,  _rightUpperLegLength);
            UpdateLength(skeletonData, Keypoints.RKnee, Keypoints.RAnkle, _rightLowerLegLength);

            UpdateLength(skeletonData, Keypoints.LShoulder, Keypoints.RShoulder, _shoulderWidth);
        }
        #endregion
        #region Height
        public bool TryEstimateHeight(out float estimatedHeight)
        {
            float accumulatedHeight = 0;
            int bodyPartCount = 0;

            // This local function writes to the two locals above. Segments that have never been
            // sampled are skipped instead of adding a zero length.
            void Accumulate(SmoothRunningAverage smoothRunningAverage, float ratio)
            {
                if(smoothRunningAverage.IsEmpty)
                    return;

                // Each segment gives its own height guess. A left upper arm averaging 0.25 gives
                // 0.25 / 0.15624 ≈ 1.6 and a shoulder width of 0.38 gives 2.0, so with only those
                // two the estimate is 1.8.
                accumulatedHeight += smoothRunningAverage.Value / ratio;
                ++bodyPartCount;
            }

            Accumulate(_leftUpperArmLength,     BodySegmentRatios.UpperArm);
            Accumulate(_rightUpperArmLength,    BodySegmentRatios.UpperArm);
            Accumulate(_leftLowerArmLength,     BodySegmentRatios.LowerArm);
            Accumulate(_rightLowerArmLength,    BodySegmentRatios.LowerArm);
            Accumulate(_leftUpperLegLength,     BodySegmentRatios.UpperLeg);
            Accumulate(_rightUpperLegLength,    BodySegmentRatios.UpperLeg);
            Accumulate(_leftLowerLegLength,     BodySegmentRatios.LowerLeg);
            Accumulate(_rightLowerLegLength,    BodySegmentRatios.LowerLeg);
            Accumulate(_shoulderWidth,          BodySegmentRatios.Shoulder);

            bool canEstimateHeight = bodyPartCount > 0;
            // With no segment sampled yet, the output is 0 and the method returns false.
            estimatedHeight = canEstimateHeight ? accumulatedHeight / bodyPartCount : 0f;

            return canEstimateHeight;
        }

        private void UpdateHeight()
        {
            // Height only updates once at least one segment has data, so early frames never push a
            // 0 into the height average.
            if(TryEstimateHeight(out float estimatedHeight))
            {
                _height.Update(estimatedHeight, SmoothingFactor, MaxSamples);
            }
        }
        #endregion

        #region API
        internal void Solve(SkeletonData skeletonData)
        {
            // Segment averages must update first because UpdateHeight reads its estimate from
            // them.
            UpdateLimbLengths(skeletonData);
            UpdateHeight();
        }

        private void ApplyScale(SkeletonInfo skeletonInfo, Keypoints parent, Keypoints child, SmoothRunningAverage smoothRunningAverage)
        {
            // Length is measured on the character's current world positions, so the ratio corrects
            // whatever scale the joint already has.
            var currentLength = Vector3.Distance(skeletonInfo[parent].transform.position, skeletonInfo[child].transform.position);
            var scale = smoothRunningAverage.Value / currentLength;
            var parentJoint = skeletonInfo[parent];
            // The ratio multiplies the existing local scale rather than replacing it; a target of
            // 0.3 over a current 0.25 multiplies it by 1.2.
            parentJoint.transform.localScale *= scale;
        }

        internal void ApplyScale(float characterHeight, SkeletonInfo skeletonInfo)
        {
            if(skeletonInfo == null)
            {
                this.LogError("Could not apply scale, skeleton info is null.");
                return;
            }

            // Calculate the scaling factor based on the observed height of the character
            float observedHeight = _height.Value;
            // Example: an observed height of 1.8 on a character of height 1.6 gives a factor of
            // 1.125. Both heights must use the same units.
            float scaleFactor = observedHeight / characterHeight;

            // Apply the scaling factor to the character's body
            JointInfo hips = skeletonInfo[Keypoints.MidHip];
            // Starts from the local scale captured when the JointInfo was built, so calling this
            // every frame sets the hips absolutely instead of compounding.
            hips.transform.localScale = hips.LocalScale * scaleFactor;

            // Limb joints are measured after the hips are resized, and each upper segment before
            // its lower one, so each ratio sees the world positions left by the earlier steps.
            ApplyScale(skeletonInfo, Keypoints.LShoulder, Keypoints.LElbow,     _leftUpperArmLength);
            ApplyScale(skeletonInfo, Keypoints.LElbow,    Keypoints.LWrist,     _leftLowerArmLength);
            ApplyScale(skeletonInfo, Keypoints.RShoulder, Keypoints.RElbow,     _rightUpperArmLength);
            ApplyScale(skeletonInfo, Keypoints.RElbow,    Keypoints.RWrist,     _rightLowerArmLength);

            ApplyScale(skeletonInfo, Keypoints.LHip,      Keypoints.LKnee,      _leftUpperLegLength);
            ApplyScale(skeletonInfo, Keypoints.LKnee,     Keypoints.LAnkle,     _leftLowerLegLength);
            
            ApplyScale(skeletonInfo, Keypoints.RHip,      Keypoints.RKnee,      _rightUpperLegLength);
            ApplyScale(skeletonInfo, Keypoints.RKnee,     Keypoints.RAnkle,     _rightLowerLegLength);
        }
        #endregion
    }
}
