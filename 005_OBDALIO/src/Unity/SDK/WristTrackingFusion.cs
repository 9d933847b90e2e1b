using UnityEngine;
namespace OBDALIO.Unity.SDK {
    /// <summary>
    /// Temporally fuses body25 wrist (indexes 7/4) tracking with Finger25
    /// wrist (indexes 46/25) tracking.
    ///
    /// Finger25 wrists appear and disappear based on hand visibility. To
    /// avoid a visible snap of the wrist joints when Finger25 appears or
    /// disappears, this class remembers per side when the transition
    /// happened and lerps <c>data.Positions</c> over a configurable duration.
    ///
    /// Cases per frame (per side):
    ///   (prev valid, curr valid)   -> body25 wrist is blended toward the
    ///                                Finger25 wrist as time passes since
    ///                                the hand appeared.
    ///   (prev invalid, curr valid) -> the hand appeared; the transition
    ///                                start time is recorded.
    ///   (curr invalid)             -> the wrist is blended from the last
    ///                                Finger25 wrist position back to the
    ///                                body25 wrist as time passes since the
    ///                                hand disappeared.
    /// </summary>
    internal class WristTrackingFusion {
	// Per-side transition state. The two Finger25 states are independent
	// because one hand can appear or disappear while the other keeps
	// tracking.
	private class WristState {
	    // Timestamps at the moment the source toggled between
	    // invalid and valid.
	    public double ToTimestamp;
	    /// <summary>
	    /// Only valid while the hand is absent; set from the previous frame at the moment tracking
	    /// drops.
	    /// </summary>
	    public double FromTimestamp;
	    public Vector3 LastFingerWristPosition;
	}
	private readonly WristState _leftWrist = new WristState();
	private readonly WristState _rightWrist = new WristState();

	// Update the body-25 wrist positions (indexes 7/4) on the supplied data
	// using valid Finger25 wrist locations (indexes 46 and 25).
	internal void Fuse(SkeletonData prev, SkeletonData current, float blendDuration) {
	    UpdateWrist(prev, current, (int)Keypoints.LWrist, 46, _leftWrist, blendDuration);
	    UpdateWrist(prev, current, (int)Keypoints.RWrist, 25, _rightWrist, blendDuration);
	}

	private void UpdateWrist(SkeletonData prev, SkeletonData current, int bodyWrist, int fingerWrist, WristState state, float blendDuration) {
	    // Validity comes from SkeletonData.IsValid; its second argument is passed as true for both
	    // frames.
	    bool prevHasFinger = prev.IsValid(fingerWrist, true);
	    bool currHasFinger = current.IsValid(fingerWrist, true);
	    if (prevHasFinger && currHasFinger) {
		// Hand was tracked last frame and still is. Ramp the blend
		// toward 1 so body25 wrists approach the Finger25 values
		// without a sudden jump.
		float t = Mathf.Clamp01((float)(current.Timestamp - state.ToTimestamp) / blendDuration);
		current.Positions[bodyWrist] = Vector3.Lerp(current.Positions[bodyWrist], current.Positions[fingerWrist], t);
	    }

	    else if (!prevHasFinger && currHasFinger) {
		// Hand reappeared. Mark the transition start time.
		state.ToTimestamp = current.Timestamp;
	    }
	    else if (!currHasFinger) {
		// Captured only on the first missing frame so later frames keep fading from the same last
		// hand position.
		if (prevHasFinger) {
		    state.FromTimestamp = prev.Timestamp;
		    state.LastFingerWristPosition = prev.Positions[fingerWrist];
		}
		// Example: with a 0.2 duration and 0.1 elapsed since the last tracked frame, t = 0.5 and
		// the wrist sits midway between the two.
		float t = Mathf.Clamp01((float)(current.Timestamp - state.FromTimestamp) / blendDuration);
		current.Positions[bodyWrist] = Vector3.Lerp(state.LastFingerWristPosition, current.Positions[bodyWrist], t);
	    }
	}
    }
}
