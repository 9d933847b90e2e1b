/*
 * Holds recorded motion for playback and export. Each transform gets one AnimationCurve, kept in
 * six time-ordered keyframe lists that CreateKeyframe samples from the live transform. An
 * Animation is built in one of two ways: from a name, with curves added through GetOrAddCurve, or
 * from a KeyframeCache array that is grouped into FrameMessages by capture time. Interpolate and
 * Reduce each run the matching curve operation in parallel and return a new Animation. In that
 * result only AnimationCurves, Name, Duration and ServerStartTimestamp are filled.
 */
using OBDALIO.GRPC.CVS;
using OBDALIO.Unity.SDK.Playback;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using UnityEngine;

namespace OBDALIO.Unity.SDK.Recorder
{
    /// <summary>
    /// Sealed container whose curve dictionaries and detection lists are read-only references, so
    /// callers change their contents but never replace them.
    /// </summary>
    public sealed class Animation
    {
        /// <summary>
        /// Event raised when the name of the animation changes.
        /// </summary>
        public event EventHandler NameChanged;

        private string _name;

        /// <summary>
        /// Name that identifies the animation.
        /// </summary>
        public string Name
        {
            get => _name;
            set
            {
                // Assigning an equal name returns early, so NameChanged fires only on a real
                // change; the constructor's assignment reaches no handlers because none can be
                // attached yet.
                if (_name == value) { return; }
                _name = value;
                NameChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Length of the animation in seconds.
        /// </summary>
        public double Duration { get; set; }
        /// <summary>
        /// Copied unchanged into the animations returned by Interpolate and Reduce; nothing else
        /// here reads it.
        /// </summary>
        public double ServerStartTimestamp { get; set; }
        /// <summary>
        /// This list and the two after it are filled only by the KeyframeCache constructor.
        /// </summary>
        public List<Skeleton> Skeletons { get; } = new List<Skeleton>();
        public List<ObjectDetectionReply> ObjectDetections { get; } = new List<ObjectDetectionReply>();
        public List<ObjectTransform> ObjectTransforms { get; } = new List<ObjectTransform>();

        /// <summary>
        /// Set only by the KeyframeCache constructor, and null for animations created by name.
        /// </summary>
        public KeyframeCache[] PlaybackKeyeframes;
        /// <summary>
        /// One entry per run of consecutive keys that share a capture time.
        /// </summary>
        public List<FrameMessage> Frames { get; } = new List<FrameMessage>();

        /// <summary>
        /// Keyed by Transform; GetOrAddCurve also adds the same curve to AnimationCurvesByPath, so
        /// the two stay in step when curves are added through it.
        /// </summary>
        public Dictionary<Transform, AnimationCurve> AnimationCurves { get; } = new Dictionary<Transform, AnimationCurve>();
        public Dictionary<string, AnimationCurve> AnimationCurvesByPath { get; } = new Dictionary<string, AnimationCurve>();
        /// <summary>
        /// This dictionary and the next two are never filled here.
        /// </summary>
        public Dictionary<string, AnimationCurve[]> AnimationCurvesByPersonId { get; } = new Dictionary<string, AnimationCurve[]>();
        public Dictionary<string, AnimationCurve> AnimationCurvesByItemId { get; } = new Dictionary<string, AnimationCurve>();
        public Dictionary<string, AnimationCurve[]> AnimationCurveDFSByPersonId { get; } = new Dictionary<string, AnimationCurve[]>();

        /// <summary>
        /// Meta data that can be used to attach data to the animation.
        /// </summary>
        public Dictionary<string, object> MetaData { get; } = new Dictionary<string, object>();

        public Animation(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Create an animation from KeyframeCache array
        /// </summary>
        /// <param name="name"></param>
        /// <param name="keyframes"></param>
        public Animation(string name, KeyframeCache[] keyframes) : this(name)
        {
            // Last() throws on an empty array, so at least one keyframe is required; Duration
            // comes from timeSinceStart, while frames are grouped by time.
            Duration = keyframes.Last().timeSinceStart;

            PlaybackKeyeframes = keyframes;

            FrameMessage frame = null;
            for (int i = 0; i < PlaybackKeyeframes.Length; ++i)
            {
                var key = PlaybackKeyeframes[i];
                // For the first key, frame is null, so the lifted comparison is true and a frame
                // is always created. Only adjacent keys are merged: times 0, 0, 1, 0 give three
                // frames.
                if (frame?.CaptureTime != key.time)
                {
                    frame = new FrameMessage { CaptureTime = key.time };
                    Frames.Add(frame);
                }

                // Each skeleton goes into the flat list and its reply goes into the current frame,
                // so both views hold the same data.
                foreach (var ske in key.Skeletons)
                {
                    Skeletons.Add(ske);
                    frame.SkeletonFrame.Add(ske.skeletonReply);
                }

                foreach (var obj in key.ObjectDetectionReplies)
                {
                    ObjectDetections.Add(obj);
                    frame.ObjectDetectionFrame.Add(obj);
                }
            }
        }

        /// <summary>
        /// The same curve is registered under its Transform and under its FullPath. If two
        /// transforms share a FullPath, the second Add to AnimationCurvesByPath throws after
        /// AnimationCurves already holds the entry.
        /// </summary>
        public AnimationCurve GetOrAddCurve(Transform t)
        {
            if (!AnimationCurves.TryGetValue(t, out AnimationCurve curve))
            {
                curve = new AnimationCurve(t);
                AnimationCurves.Add(curve.Transform, curve);
                AnimationCurvesByPath.Add(curve.FullPath, curve);
            }

            return curve;
        }

        /// <summary>
        /// Resamples the animation with a specific framerate using interpolation.
        /// </summary>
        /// <param name="frameRate"></param>
        /// <returns></returns>
        public Animation Interpolate(int frameRate, Action<float> onProgress = null)
        {
            // The new animation is keyed by each source curve's Transform; AnimationCurvesByPath
            // and the per-frame data are not carried over.
            Animation inter = new Animation(Name);
            inter.Duration = Duration;
            inter.ServerStartTimestamp = ServerStartTimestamp;

            var curves = AnimationCurves.Values.ToArray();
            int completed = 0;
            Parallel.For(0, curves.Length, i =>
            {
                AnimationCurve curve = curves[i];
                var newCurve = curve.Interpolate(frameRate);
                // Parallel.For runs on pool threads and Dictionary is not thread-safe, so every
                // insert is locked.
                lock (inter.AnimationCurves)
                    inter.AnimationCurves.Add(curve.Transform, newCurve);

                // Interlocked gives each curve a distinct count, so with 4 curves the values 0.25,
                // 0.5, 0.75 and 1 are each reported once. Callbacks run on worker threads and may
                // arrive out of order. With no curves, onProgress is never called.
                int c = Interlocked.Increment(ref completed);
                onProgress?.Invoke((float)c / curves.Length);
            });
            return inter;
        }

        /// <summary>
        /// Removes frames with the same value as both the previous and next one
        /// </summary>
        public Animation Reduce(Action<float> onProgress = null)
        {
            // Same parallel pattern as Interpolate, but it applies AnimationCurve.Reduce to each
            // curve.
            Animation inter = new Animation(Name);
            inter.Duration = Duration;
            inter.ServerStartTimestamp = ServerStartTimestamp;

            var curves = AnimationCurves.Values.ToArray();
            int completed = 0;
            Parallel.For(0, curves.Length, i =>
            {
                AnimationCurve curve = curves[i];
                var newCurve = curve.Reduce();
                lock (inter.AnimationCurves)
                    inter.AnimationCurves.Add(curve.Transform, newCurve);

                int c = Interlocked.Increment(ref completed);
                onProgress?.Invoke((float)c / curves.Length);
            });
            return inter;
        }
    }

    /// <summary>
    /// One transform's recorded keyframes: local and world position, rotation and scale, plus
    /// identity strings used to look up or package the curve.
    /// </summary>
    public class AnimationCurve
    {
        /// <summary>
        /// The transform to which this animation curve is applied.
        /// <para>Changing either <see cref="Transform.localPosition"/> or <see cref="Transform.position"/>
        /// may produce different results.</para>
        /// </summary>
        public Transform Transform { get; private set; }

        /// <summary>
        /// Not copied by the private copy constructor, so interpolated or reduced curves have no
        /// Prefab.
        /// </summary>
        public GameObject Prefab { get; set; }

        /// <summary>
        /// Unity's Object-to-bool conversion makes this true when a C3DPoint component is attached.
        /// </summary>
        public bool IsC3DPoint { get; private set; }

        /// <summary>
        /// True if there are no local keyframes in this curve.
        /// </summary>
        public bool IsEmpty => LocalPositions.Count == 0 && LocalRotations.Count == 0 && LocalScale.Count == 0;

        /// <summary>
        /// LastOrDefault on an empty struct list yields Time 0, so empty lists don't raise the
        /// maximum. Each list is assumed to end with its latest key.
        /// </summary>
        public float Duration => Mathf.Max(LocalPositions.LastOrDefault().Time, LocalRotations.LastOrDefault().Time, LocalScale.LastOrDefault().Time);
        public List<Vector3Keyframe> LocalPositions { get; private set; } = new List<Vector3Keyframe>();
        public List<QuaternionKeyframe> LocalRotations { get; private set; } = new List<QuaternionKeyframe>();
        public List<Vector3Keyframe> LocalScale { get; private set; } = new List<Vector3Keyframe>();
        public List<Vector3Keyframe> Positions { get; private set; } = new List<Vector3Keyframe>();
        public List<QuaternionKeyframe> Rotations { get; private set; } = new List<QuaternionKeyframe>();
        public List<Vector3Keyframe> LossyScale { get; private set; } = new List<Vector3Keyframe>();

        /// <summary>
        /// Full unique transform path with respect to its root.
        /// </summary>
        public readonly string FullPath;

        /// <summary>
        /// Shorter version of <see cref="FullPath"/> for better protobuf packaging.
        /// </summary>
        public readonly string ShortPath;

        /// <summary>
        /// The transform name.
        /// </summary>
        public readonly string Name;

        /// <summary>
        /// Meta data that can be used to identify or extend the animation curve.
        /// </summary>
        public readonly Dictionary<string, object> MetaData = new Dictionary<string, object>();

        /// <summary>
        /// Copies identity and a new MetaData dictionary but no keyframes, so Interpolate and
        /// Reduce start from empty lists they own.
        /// </summary>
        AnimationCurve(AnimationCurve source)
        {
            Transform = source.Transform;
            IsC3DPoint = source.IsC3DPoint;
            FullPath = source.FullPath;
            ShortPath = source.ShortPath;
            Name = source.Name;
            MetaData = new Dictionary<string, object>(source.MetaData);
        }

        public AnimationCurve(Transform t)
        {
            Transform = t;
            IsC3DPoint = Transform.GetComponent<C3DPoint>();
            FullPath = t.GetFullPath();
            // Text after the last ": " in the root name is kept, so a root "Take1: Actor" and
            // child "Hand" give ShortPath "Actor/Hand"; a root without ": " is used whole.
            var fixedRootName = t.root.name.LastIndexOf(": ") is var index && index >= 0
                ? t.root.name.Substring(index + 2)
                : t.root.name;
            ShortPath = $"{fixedRootName}/{t.name}";
            Name = t.name;
        }

        static Vector3Keyframe Lerp(Vector3Keyframe from, Vector3Keyframe to, float t)
        {
            // Equal times would divide by zero, so from is returned as is, with its own time and
            // not t.
            if (to.Time == from.Time) { return from; }

            float normalizedTime = (t - from.Time) / (to.Time - from.Time);

            // Results within 0.001 of either end snap to that key's exact value. Example: keys at
            // 1.0 and 2.0 with t = 1.5 give a factor of 0.5.
            var v = (normalizedTime <= 0.001f) ? from.Value
                : (normalizedTime >= 0.999f) ? to.Value
                : Vector3.Lerp(from.Value, to.Value, normalizedTime);

            return new Vector3Keyframe(t, v);
        }

        static QuaternionKeyframe Slerp(QuaternionKeyframe from, QuaternionKeyframe to, float t)
        {
            if (to.Time == from.Time) { return from; }

            float normalizedTime = (t - from.Time) / (to.Time - from.Time);

            // No snapping here; Quaternion.Slerp clamps the factor to [0, 1].
            var q = Quaternion.Slerp(from.Value, to.Value, normalizedTime);
            return new QuaternionKeyframe(t, q);
        }

        /// <summary>
        /// Assumes input is sorted by ascending Time; output should be empty, because setting
        /// Capacity below Count throws.
        /// </summary>
        static void Interpolate(List<Vector3Keyframe> input, List<Vector3Keyframe> output, int frameRate)
        {
            // Handle empty scenario
            if (input.Count == 0) { return; }

            // One sample per 1/frameRate seconds, starting at 0. Example: a last key at 2.05 s at
            // 30 fps gives floor(61.5) + 1 = 62 samples, the last at 61/30 ≈ 2.033 s. A last key
            // at 0 gives 1 sample. A negative frameRate can give a negative count, and setting
            // Capacity then throws.
            int parts = Mathf.FloorToInt(input.Last().Time * frameRate) + 1;
            output.Capacity = parts;

            // Both bounds start at the first key. Samples before that key's time keep left equal
            // to right, so Lerp returns the first key with its own time.
            var leftKeyframe = input[0];
            var rightKeyframe = input[0];
            int directionIndex = 0;
            int oppositeIndex = 0;

            for (int i = 0; i < parts; ++i)
            {
                float partTime = (float)i / frameRate;

                // Moves right forward to the first key at or after partTime, dragging left with
                // it. Example: keys at 0, 0.5, 1.0 and partTime 0.6 stop with right at 1.0.
                while (partTime > rightKeyframe.Time)
                {
                    // Increase segment only for the next keyframe (starting at 1).
                    // The last keyframe would np longer cause divison by 0 (at Lerp).
                    if (directionIndex < input.Count - 1)
                    {
                        directionIndex = Mathf.Min(directionIndex + 1, input.Count - 1);
                        oppositeIndex = directionIndex;
                        rightKeyframe = leftKeyframe = input[directionIndex];
                        continue;
                    }
                    // Reached only when partTime passes the last key; left and right both stay on
                    // the last key.
                    break;
                }
                // Walks left back to the key before partTime. In the 0.6 example, left moves from
                // 1.0 to 0.5, and Lerp uses a factor of 0.2. A partTime that lands exactly on a
                // key leaves left equal to right.
                while (partTime < leftKeyframe.Time && oppositeIndex > 0)
                {
                    if (oppositeIndex > 0)
                    {
                        oppositeIndex = Mathf.Max(oppositeIndex - 1, 0);// don't go undersegmented
                        leftKeyframe = input[oppositeIndex];
                        continue;
                    }
                    break;
                }

                var interpolatedKeyframe = Lerp(leftKeyframe, rightKeyframe, partTime);
                output.Add(interpolatedKeyframe);
            }
        }

        /// <summary>
        /// Same sample-and-bracket walk as the Vector3 overload, but it blends with Slerp.
        /// </summary>
        static void Interpolate(List<QuaternionKeyframe> input, List<QuaternionKeyframe> output, int frameRate)
        {
            // Handle empty scenario
            if (input.Count == 0) { return; }

            // Create parts based on the framerate.
            int parts = Mathf.FloorToInt(input.Last().Time * frameRate) + 1;
            output.Capacity = parts;

            var leftKeyframe = input[0];
            var rightKeyframe = input[0];
            int directionIndex = 0;
            int oppositeIndex = 0;

            for (int i = 0; i < parts; ++i)
            {
                float partTime = (float)i / frameRate;

                while (partTime > rightKeyframe.Time)
                {
                    // Increase segment only for the next keyframe (starting at 1).
                    // The last keyframe would np longer cause divison by 0 (at Lerp).
                    if (directionIndex < input.Count - 1)
                    {
                        directionIndex = Mathf.Min(directionIndex + 1, input.Count - 1);
                        oppositeIndex = directionIndex;
                        rightKeyframe = leftKeyframe = input[directionIndex];
                        continue;
                    }
                    break;
                }
                while (partTime < leftKeyframe.Time && oppositeIndex > 0)
                {
                    if (oppositeIndex > 0)
                    {
                        oppositeIndex = Mathf.Max(oppositeIndex - 1, 0);// don't go undersegmented
                        leftKeyframe = input[oppositeIndex];
                        continue;
                    }
                    break;
                }

                var interpolatedKeyframe = Slerp(leftKeyframe, rightKeyframe, partTime);
                output.Add(interpolatedKeyframe);
            }
        }

        /// <summary>
        /// Creates a copy of the animation curve with additional data points everty 'n' frames.
        /// See <see cref="Interpolate(int)"/>.
        /// </summary>
        /// <param name="frameRate"></param>
        /// <returns></returns>
        public AnimationCurve Interpolate(int frameRate)
        {
            // Handle empty scenario
            if (IsEmpty) { return new AnimationCurve(this); }

            // Each list is resampled against its own last key time, so lists that end at different
            // times get different sample counts.
            var newCurve = new AnimationCurve(this);

            Interpolate(LocalPositions, newCurve.LocalPositions, frameRate);
            Interpolate(LocalRotations, newCurve.LocalRotations, frameRate);
            Interpolate(LocalScale, newCurve.LocalScale, frameRate);

            Interpolate(Positions, newCurve.Positions, frameRate);
            Interpolate(Rotations, newCurve.Rotations, frameRate);
            Interpolate(LossyScale, newCurve.LossyScale, frameRate);

            return newCurve;
        }

        /// <summary>
        /// Keeps the first and last keys, plus any middle key that differs from a neighbour.
        /// Unity's Vector3 equality is approximate. Example: values A, A, A, B, B keep indices 0,
        /// 2, 3 and 4, which keeps the end of the hold before the change.
        /// </summary>
        static void Reduce(List<Vector3Keyframe> input, List<Vector3Keyframe> output)
        {
            if (input.Count == 0) { return; }

            output.Capacity = input.Count;
            output.Add(input[0]);
            for (int i = 1; i < input.Count - 1; ++i)
            {
                if (input[i + 1].Value != input[i].Value ||
                    input[i - 1].Value != input[i].Value)
                    output.Add(input[i]);
            }
            if (input.Count > 1)
                output.Add(input[input.Count - 1]);

            // A constant run shrinks to its two ends, and here to one key: five A values end as a
            // single A.
            if (output.Count == 2 && output[0].Value == output[1].Value)
                output.RemoveAt(1);
        }

        /// <summary>
        /// Rotations are only shrunk when every key equals the first; otherwise all keys are copied
        /// unchanged.
        /// </summary>
        static void Reduce(List<QuaternionKeyframe> input, List<QuaternionKeyframe> output)
        {
            if (input.Count == 0) { return; }

            output.Capacity = input.Count;
            if (input.Count(k => k.Value == input[0].Value) == input.Count) // only identical keyfraomes?
            {
                output.Add(input[0]);   // keep only first
                return;
            }
            output.AddRange(input); // just 1:1
        }

        public AnimationCurve Reduce()
        {
            // Init empty curve
            if (IsEmpty) { return new AnimationCurve(this); }

            var newCurve = new AnimationCurve(this);

            Reduce(LocalPositions, newCurve.LocalPositions);
            Reduce(LocalRotations, newCurve.LocalRotations);
            Reduce(LocalScale, newCurve.LocalScale);

            Reduce(Positions, newCurve.Positions);
            Reduce(Rotations, newCurve.Rotations);
            Reduce(LossyScale, newCurve.LossyScale);

            return newCurve;
        }

        public List<Vector3Keyframe> GetEulerFilteredRotations()
        {
            return GetEulerFilteredRotations(LocalRotations);
        }
        
        /// <summary>
        /// Each conversion gets the previous filtered result, starting from Vector3.zero, so the
        /// output depends on key order.
        /// </summary>
        public static List<Vector3Keyframe> GetEulerFilteredRotations(List<QuaternionKeyframe> rotations)
        {
            var eulerRotations = new List<Vector3Keyframe>(rotations.Count);
            var lastValue = Vector3.zero;
            for (int i = 0; i < rotations.Count; ++i)
            {
                var rot = rotations[i];
                var filtered = rot.Value.eulerAngles.EulerFilter(lastValue);
                lastValue = filtered;
                eulerRotations.Add(new Vector3Keyframe(rot.Time, filtered));
            }
            return eulerRotations;
        }
        
        /// <summary>
        /// Raw eulerAngles with no dependence between keys, unlike the filtered variant.
        /// </summary>
        public static List<Vector3Keyframe> GetEulerRotations(List<QuaternionKeyframe> rotations)
        {
            var eulerRotations = new List<Vector3Keyframe>(rotations.Count);
            for (int i = 0; i < rotations.Count; ++i)
            {
                var rot = rotations[i];
                var unfiltered = rot.Value.eulerAngles;
                eulerRotations.Add(new Vector3Keyframe(rot.Time, unfiltered));
            }
            return eulerRotations;
        }

        /// <summary>
        /// Appends the current local rotation without the unchanged-key check that CreateKeyframe
        /// applies, and leaves the other lists alone.
        /// </summary>
        public QuaternionKeyframe CreateRotationKeyframe(float time)
        {
            var newRot = new QuaternionKeyframe(time, Transform.localRotation);
            LocalRotations.Add(newRot);
            return newRot;
        }

        /// <summary>
        /// If the last two keys already equal the new value, the last one is overwritten. Example:
        /// A sampled at 0, 1, 2, 3 leaves [A@0, A@3], which keeps the hold's start and latest time.
        /// </summary>
        static void AddAndRemoveUnchanged(List<Vector3Keyframe> input, Vector3Keyframe keyframe)
        {
            int count = input.Count;
            if (count > 1 && input[count - 2].Value == keyframe.Value && input[count - 1].Value == keyframe.Value)
                input[count - 1] = keyframe;
            else
                input.Add(keyframe);
        }

        static void AddAndRemoveUnchanged(List<QuaternionKeyframe> input, QuaternionKeyframe keyframe)
        {
            int count = input.Count;
            if (count > 1 && input[count - 2].Value == keyframe.Value && input[count - 1].Value == keyframe.Value)
                input[count - 1] = keyframe;
            else
                input.Add(keyframe);
        }

        /// <summary>
        /// Samples all six values from the transform at the given time; times should rise between
        /// calls, because Interpolate and Duration rely on ordered lists.
        /// </summary>
        public void CreateKeyframe(float time)
        {
            AddAndRemoveUnchanged(LocalPositions, new Vector3Keyframe(time, Transform.localPosition));
            AddAndRemoveUnchanged(LocalRotations, new QuaternionKeyframe(time, Transform.localRotation));
            AddAndRemoveUnchanged(LocalScale, new Vector3Keyframe(time, Transform.localScale));

            AddAndRemoveUnchanged(Positions, new Vector3Keyframe(time, Transform.position));
            AddAndRemoveUnchanged(Rotations, new QuaternionKeyframe(time, Transform.rotation));
            AddAndRemoveUnchanged(LossyScale, new Vector3Keyframe(time, Transform.lossyScale));
        }
    }

    /// <summary>
    /// Time-value pair; its default has Time 0, which Duration relies on for empty lists.
    /// </summary>
    public struct Vector3Keyframe
    {
        public float Time;
        public Vector3 Value;
        public Vector3Keyframe(float time, Vector3 value)
        {
            Time = time;
            Value = value;
        }
    }

    /// <summary>
    /// Rotation counterpart of Vector3Keyframe, used by the rotation lists and the Slerp path.
    /// </summary>
    public struct QuaternionKeyframe
    {
        public float Time;
        public Quaternion Value;
        public QuaternionKeyframe(float time, Quaternion value)
        {
            Time = time;
            Value = value;
        }
    }
}
