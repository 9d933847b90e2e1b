/*
 * Records live scene motion into Animation objects and keeps the list of recordings.
 * StartRecording creates an Animation and starts RecordingLoop, which subscribes to skeleton and
 * detection events. At the end of each frame the loop calls RecordFrame with the seconds since
 * recording began. RecordFrame keys a curve for every tracked transform and fills per-item and
 * per-person curve lookups. StopRecording clears IsRecording and unsubscribes, and
 * AnimationListChanged fires on every add, delete or clear.
 */
namespace OBDALIO.Unity.SDK.Recorder
{
    using UnityEngine;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Playback;

    public sealed class RecorderManager : Singleton<RecorderManager>
    {
        /// <summary>
        /// The index order here is the order of the arrays stored in AnimationCurvesByPersonId.
        /// </summary>
        public static readonly HumanBodyBones[] AllHumanBodyBones = Enum
            .GetValues(typeof(HumanBodyBones))
            .Cast<HumanBodyBones>()
            // Skip LastBone which is auxiliary and throws Exception when calling Animator.GetBoneTransform(bone)
            .Except(new[] { HumanBodyBones.LastBone })
            .ToArray();

        /// <summary>
        /// Holds live recordings and file-loaded ones alike.
        /// </summary>
        private readonly List<Animation> _animations = new List<Animation>();

        private bool _isRecording;
        private SkeletonConsumer _skeletons;
        private ObjectTransformConsumer _objects;
        
        public event EventHandler AnimationListChanged;
        public event EventHandler IsRecordingChanged;

        public bool IsRecording
        {
            get => _isRecording;
            // Raises IsRecordingChanged only when the value actually changes.
            set
            {
                if (_isRecording == value)
                {
                    return;
                }

                _isRecording = value;
                IsRecordingChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public IEnumerable<Animation> Animations => _animations;

        public int AnimationCount => _animations.Count;

        public Animation CurrentAnimation { get; private set; }

        /// <summary>
        /// The consumers are read once here; a missing one is skipped by the null checks in
        /// RecordFrame.
        /// </summary>
        private void Start()
        {
            _skeletons = Singleton<SkeletonConsumer>.Instance;
            _objects = Singleton<ObjectTransformConsumer>.Instance;
        }

        private void OnSkeletonReceived(object sender, SkeletonEventArgs e)
        {
            // Appends to the current animation only while recording; RecordingLoop attaches this
            // handler.
            if (IsRecording == false) return;
            CurrentAnimation.Skeletons.Add(e.Skeleton);
        }

        private void OnObjectDetectionReceived(object sender, GRPC.CVS.ObjectDetectionReply e)
        {
            if (IsRecording == false) return;
            CurrentAnimation.ObjectDetections.Add(e);
        }

        private double GetServerTime()
        {
            // Returns -1 when there is no skeleton consumer or no person yet; otherwise it returns
            // the first person's last capture timestamp.
            if (_skeletons == null) return -1;
            var data = _skeletons.Persons.FirstOrDefault();
            return data?.LastSkeleton.CaptureTimestamp ?? -1;
        }

        private double GetServerStartTime(double serverStartTime)
        {
            // A stored 0 counts as unset. The result is the minimum of the stored value and the
            // latest capture times of every person and tracked instance, so across frames it only
            // stays or falls. For example, stored 0, persons at 105.2 and 103.9 and an instance at
            // 104.0 give 103.9. With no data at all it returns 0.
            double? startTime = serverStartTime == 0 ? null : (double?)serverStartTime;
            if (_skeletons != null && _skeletons.Persons?.Any() == true)
            {
                var skeletonTime = _skeletons.Persons.Min(p => p.LastSkeleton.CaptureTimestamp);
                startTime = startTime.HasValue ? Math.Min(startTime.Value, skeletonTime) : skeletonTime;
            }

            var oc = ObjectDetectionConsumer.Instance;
            if (oc != null && oc.TrackedInstances?.Any() == true)
            {
                var markerTime = oc.TrackedInstances.Min(t => t.CaptureTime);
                startTime = startTime.HasValue ? Math.Min(startTime.Value, markerTime) : markerTime;
            }

            return startTime.GetValueOrDefault();
        }

        /// <summary>
        /// Keyframe data at the time when the data is captured.
        /// This won't affect the platback timestamp since that one is calculated from the server side timestamp.
        /// </summary>
        /// <param name="animation">Where to store the keyframe data</param>
        /// <param name="timestamp">The current timestamp</param>
        public void RecordFrame(Animation animation, float timestamp)
        {
            // Duration ends as the timestamp of the latest recorded frame.
            animation.Duration = timestamp;
            animation.ServerStartTimestamp = GetServerStartTime(animation.ServerStartTimestamp);
            var boneTransforms = _skeletons != null ? _skeletons.Persons.SelectMany(p => p.Bones) : new Transform[0];
            var pointTransforms = _skeletons != null
                ? _skeletons.Persons.SelectMany(p => p.Character.GetComponentsInChildren<C3DPoint>()).Select(c => c.transform)
                    .ToArray()
                : new Transform[0];
            var objectLocationTransforms = _objects != null
                ? _objects.ObjectInfoById.Values.Select(i => i.Transform)
                : new Transform[0];
            // The Unity bool conversion treats a destroyed consumer like null.
            var markerTransforms = Singleton<ObjectDetectionConsumer>.Instance
                ? Singleton<ObjectDetectionConsumer>.Instance.TrackedMarkers.Select(m=>m.transform) 
                : new Transform[0];
            var objectTransforms = Singleton<ObjectDetectionConsumer>.Instance
                ? Singleton<ObjectDetectionConsumer>.Instance.TrackedObjects.Select(m => m.transform)
                : new Transform[0];
            var markerItemTransforms = Singleton<ObjectDetectionConsumer>.Instance
                ? Singleton<ObjectDetectionConsumer>.Instance.TrackedMarkers.Where(m => m.MarkerItem).Select(m => m.MarkerItem.transform).ToArray()
                : new Transform[0];
            
            // GetOrAddCurve is called per transform, so a transform first seen at 2.5 seconds gets
            // keys at 0 and 2.5. One present from the first frame gets a single key at 0.
            foreach (var boneTransform in boneTransforms.Concat(pointTransforms).Concat(objectLocationTransforms).Concat(markerTransforms).Concat(objectTransforms).Concat(markerItemTransforms))
            {
                var animationCurve = animation.GetOrAddCurve(boneTransform);
                if (animationCurve.IsEmpty && timestamp != 0)
                {
                    // if this is the first frame, let's add a keyframe for 0 time
                    animationCurve.CreateKeyframe(0);
                }
                animationCurve.CreateKeyframe(timestamp);
            }

            if (Singleton<ObjectDetectionConsumer>.Instance)
            {
                foreach (var t in Singleton<ObjectDetectionConsumer>.Instance.TrackedObjects)
                {
                    // Maps each tracked object id to its curve once, and only after its transform
                    // got a curve in the loop above; the first mapping for an id is kept.
                    if(animation.AnimationCurvesByItemId.ContainsKey(t.Id) == false
                       && t.transform 
                       && animation.AnimationCurves.TryGetValue(t.transform, out var curve))
                    {
                        curve.Prefab = t.Prefab;
                        animation.AnimationCurvesByItemId.Add(t.Id, curve);
                    }
                }
            }
            
            // caching person animation bone curves
            if (_skeletons == null) return;
            foreach (var person in _skeletons.Persons)
            {
                // Built once per person id. Entry i holds the curve of AllHumanBodyBones[i] when
                // the animator has that bone and it was among the keyed transforms; otherwise it
                // stays null.
                if (animation.AnimationCurvesByPersonId.ContainsKey(person.Id) == false)
                {
                    var curves = new AnimationCurve[AllHumanBodyBones.Length];
                    var animator = person.Model.GetComponent<Animator>();
                    for (var i = 0; i < AllHumanBodyBones.Length; i++)
                    {
                        var humanBodyBone = AllHumanBodyBones[i];
                        var boneTransform = animator.GetBoneTransform(humanBodyBone);
                        if (boneTransform && animation.AnimationCurves.TryGetValue(boneTransform, out var curve))
                        {
                            curve.Prefab = person.CharacterPrefab.gameObject;
                            curves[i] = curve; //assuming currve is at same order as bone
                        }
                    }

                    animation.AnimationCurvesByPersonId.Add(person.Id, curves);
                }
                
                // A second lookup per person, indexed like person.Bones instead of the humanoid
                // bone list; bones without a curve stay null.
                if (animation.AnimationCurveDFSByPersonId.ContainsKey(person.Id) == false)
                {
                    var curves = new AnimationCurve[person.Bones.Length];
                    var animator = person.Model.GetComponent<Animator>();
                    for (var i = 0; i < person.Bones.Length; i++)
                    {
                        var boneTransform = person.Bones[i];
                        if (boneTransform && animation.AnimationCurves.TryGetValue(boneTransform, out var curve))
                        {
                            curves[i] = curve; //assuming currve is at same order as bone
                        }
                    }

                    animation.AnimationCurveDFSByPersonId.Add(person.Id, curves);
                }
            }
        }

        /// <summary>
        /// Runs once per frame until IsRecording turns false; StopRecording removes the event
        /// handlers.
        /// </summary>
        private IEnumerator RecordingLoop(Animation animation)
        {
            // The first record happens at this frame's end, when Time.time still equals this
            // value, so the first keyframes sit at 0.
            var startTime = Time.time;

            // Either consumer may be missing from the scene.
            if (Singleton<SkeletonConsumer>.Instance) Singleton<SkeletonConsumer>.Instance.OnSkeletonReceived += OnSkeletonReceived;
            if (Singleton<ObjectDetectionConsumer>.Instance) Singleton<ObjectDetectionConsumer>.Instance.OnObjectDetectionReceived += OnObjectDetectionReceived;
            // Used only for the comparison log below; the animation's own start time is set by
            // RecordFrame.
            double serverStartTime = GetServerTime();
            while (IsRecording)
            {
                // Started inside a frame, the loop records at that frame's end and once at the
                // end of each frame after.
                yield return new WaitForEndOfFrame();
                float time = Time.time - startTime;
                // -1 means no skeleton had arrived yet, so the read is retried each frame until
                // one does.
                if (serverStartTime == -1)
                {
                    serverStartTime = GetServerTime();
                }
                else
                {
                    var serverTime = GetServerTime() - serverStartTime;
                    Debug.Log($"Server time vs Unity time: Unity: {time}, Server: {serverTime}");    
                }
                
                RecordFrame(animation, time);
            }

            if (Singleton<SkeletonConsumer>.Instance) Singleton<SkeletonConsumer>.Instance.OnSkeletonReceived -= OnSkeletonReceived;
            if (Singleton<ObjectDetectionConsumer>.Instance) Singleton<ObjectDetectionConsumer>.Instance.OnObjectDetectionReceived -= OnObjectDetectionReceived;
        }

        public void StartRecording(string name = null)
        {
            if (IsRecording)
            {
                Debug.LogError("Cannot start new recording session while in recording mode.");
                return;
            }

            // Keeping inactive persons alive keeps their transforms available to RecordFrame
            // across tracking gaps; the setting is not restored when recording stops.
            if (_skeletons && _skeletons.DestroyInactivePersons == true)
            {
                _skeletons.DestroyInactivePersons = false;
                Debug.Log("RecorderManager has disable destruction of inactive person in SkeletonConsumer. i.e. set SkeletonConsumer.DestroyInactivePersons to false");
            }

            // The default name uses local time to the second, so two recordings started in the
            // same second share a name.
            CurrentAnimation = new Animation(name ?? $"untitled-{DateTime.Now:yyyy-MM-dd_HH-mm-ss}");
            _animations.Add(CurrentAnimation);
            AnimationListChanged?.Invoke(this, EventArgs.Empty);
            // IsRecording must be true before the coroutine starts, or its while loop exits
            // without recording.
            IsRecording = true;
            StartCoroutine(RecordingLoop(CurrentAnimation));
        }

        /// <summary>
        /// Adds a playback-only animation that does not become CurrentAnimation and leaves
        /// IsRecording unchanged.
        /// </summary>
        public Animation AddFileRecording(string name, KeyframeCache[] keyframes)
        {
            var animation = new Animation(name, keyframes);
            _animations.Add(animation);
            AnimationListChanged?.Invoke(this, EventArgs.Empty);
            return animation;
        }

        public void StopRecording()
        {
            if (IsRecording == false)
            {
                Debug.LogError("Cannot stop recording session while NOT in recording mode.");
                return;
            }

            IsRecording = false;
            // StopAllCoroutines ends RecordingLoop before it unsubscribes, so that is done here.
            if (Singleton<SkeletonConsumer>.Instance) Singleton<SkeletonConsumer>.Instance.OnSkeletonReceived -= OnSkeletonReceived;
            if (Singleton<ObjectDetectionConsumer>.Instance) Singleton<ObjectDetectionConsumer>.Instance.OnObjectDetectionReceived -= OnObjectDetectionReceived;
            // stop coroutine only if manager is active and enabled
            if (this && isActiveAndEnabled) StopAllCoroutines();
        }

        public void Delete(Animation anim)
        {
            // Only the live recording is stopped; deleting any other animation leaves recording
            // running.
            if (CurrentAnimation == anim && IsRecording)
            {
                StopRecording();
            }

            // Removing an animation that is not in the list changes nothing but still raises
            // AnimationListChanged.
            _animations.Remove(anim);
            AnimationListChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Clear()
        {
            // Stopping first also detaches the event handlers that write into CurrentAnimation.
            if (IsRecording)
            {
                StopRecording();
            }

            _animations.Clear();
            AnimationListChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
