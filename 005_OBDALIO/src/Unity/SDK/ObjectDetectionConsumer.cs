/*
 * Turns object detection replies from the server into scene objects: a sphere for each tracked
 * marker and a prefab or a fallback cube for each tracked item, all under one root that follows
 * Origin. Start builds the container hierarchy, waits for the server and then subscribes, so every
 * reply lands in OnObjectDetected after the parents exist. Each reply creates or updates instances
 * in three dictionaries keyed by id, smooths their positions and rotations, and can run a Kalman
 * filter and a proximity hide pass. Update prunes instances not refreshed recently and reapplies
 * the origin every frame.
 */
using System.Collections.Generic;
using System.Linq;
using OBDALIO.GRPC.CVS;
using OBDALIO.Unity.SDK.Playback;
using UnityEngine;

using Plane = UnityEngine.Plane;
using LayerAttribute = OBDALIO.Unity.SDK.Attributes.LayerFieldAttribute;
using Quaternion = UnityEngine.Quaternion;

namespace OBDALIO.Unity.SDK
{
    /// <summary>
    /// Keeps every tracked instance in _instanceById and also in _markersById or _itemsById by
    /// type, so any removal must touch the matching pair of dictionaries.
    /// </summary>
    public class ObjectDetectionConsumer : Singleton<ObjectDetectionConsumer>
    {
        /// <summary>
        /// Template for the fallback cube and for each marker sphere; every marker gets its own
        /// copy of it.
        /// </summary>
        public Material MarkerMaterial;
        /// <summary>
        /// Looked up by exact GameObject name against the detected item's Name; an item with no
        /// match becomes a 0.1-scale cube.
        /// </summary>
        public GameObject[] Prefabs;

        [Tooltip("Specify prefabs for each marker type. Instead of showing the default marker, the system will instantiate the prefab corresponding to the marker type and track its position.")]
        public MarkerItem[] MarkerItems;

        /// <summary>
        /// When false, skeleton markers are skipped entirely in OnObjectDetected rather than
        /// created hidden.
        /// </summary>
        public bool ShowSkeletonMarkers;

        [Header("Object Detection Smoothing")]
        [Range(0, 1)]
        public float SmoothRotationFactor = 0.2f;

        [Range(0, 1)]
        public float SmoothPositionalFactor = 0.2f;

        [Range(0, 90)]
        public float SmoothRotationAngleThreshold = 12f;

        /// <summary>
        /// Distance below which an item's new position is lerped instead of snapped, compared
        /// against localPosition.
        /// </summary>
        public float SmoothPositionalThreshold = 0.03f;

        /// <summary>
        /// Turns on ApplyNMSWorkAround at the end of every reply, which hides markers that appear
        /// on top of already tracked ones.
        /// </summary>
        public bool EnableNMSWorkAround;

        [Header("Object Detection Filtering")]
        public bool EnabledFiltering = false;
        [Layer]
        public int ModelLayer;

        public bool IsDebug;

        public string ModelLayerName => LayerMask.LayerToName(ModelLayer);

        /// <summary>
        /// Reused buffer for instances to destroy, so PruneInactive never edits _instanceById while
        /// enumerating it.
        /// </summary>
        private readonly List<TrackedInstance> _pruningTempList = new List<TrackedInstance>();

        private readonly Dictionary<string, TrackedInstance>
            _instanceById = new Dictionary<string, TrackedInstance>();

        private readonly Dictionary<string, TrackedInstance>
            _markersById = new Dictionary<string, TrackedInstance>();

        private readonly Dictionary<string, TrackedInstance>
            _itemsById = new Dictionary<string, TrackedInstance>();

        /// <summary>
        /// Scratch lists rebuilt on every ApplyNMSWorkAround call; they hold no state between
        /// replies.
        /// </summary>
        private readonly List<TrackedInstance> _nmsNewMarkers = new List<TrackedInstance>();
        private readonly List<TrackedInstance> _nmsOldMarkers = new List<TrackedInstance>();
        /// <summary>
        /// Markers whose id starts with an item id in the current reply, refilled for each reply.
        /// </summary>
        private readonly List<TrackedMarker> _markersAssignedToItems = new List<TrackedMarker>();
        
        public bool ShowMarkers = true;
        public bool ShowObjects = true;
        public bool ShowMarkerItems = true;
        public float MarkerSize = 1f;
        public float BasketballRadius = 0.12f;
        public float SkeletonMarkerSize = 0.05f;
        /// <summary>
        /// Compared as a squared distance, so 0.01 means markers closer than one centimetre in
        /// world units.
        /// </summary>
        public float NMSThreshold = 0.01f;

        /// <summary>
        /// Passed to each instance's filter on every ApplyFilter call, so changes take effect on
        /// the next reply.
        /// </summary>
        public double ProcessNoise = 2;
        public double MeasurementNoise = 0.005;
        public double FutureDeltaTime = 0.008333333333333333; // 1/120
        public bool UseDiscreteWhiteNoise = true;
        public bool UseAcceleration = true;
        
        /// <summary>
        /// Replaced with the camera list of the latest reply, and stays empty until the first one.
        /// </summary>
        public List<string> CameraIds { get; } = new List<string>();

        private GameObject _rootGO;
        private GameObject _markersGO;
        private GameObject _itemsGO;

        public Color SkeletonMarkerColor = Color.blue;

        /// <summary>
        /// Its local-to-world matrix is copied onto the root every frame, so moving Origin moves
        /// all markers and items.
        /// </summary>
        public Transform Origin;
        /// <summary>
        /// Runs as a coroutine so the subscription waits for the server; the one-second pause after
        /// the origin is set delays the first reply being handled.
        /// </summary>
        private System.Collections.IEnumerator Start()
        {
            if (!_markersGO)
            {
                _markersGO = new GameObject("ObjectDetectionMarkers");
            }

            if (!_itemsGO)
            {
                _itemsGO = new GameObject("ObjectDetectionItems");
            }

            if (!_rootGO)
            {
                _rootGO = new GameObject("ObjectDetectionRoot");
            }

            // Parenting and resetting are held back until the server exists, and the handler is
            // attached only after that, so CreateMarker and CreateItem always find the containers.
            yield return new WaitUntil(() => ServiceManager.Server != null);

            _markersGO.transform.SetParent(_rootGO.transform, false);
            _itemsGO.transform.SetParent(_rootGO.transform, false);
            _rootGO.transform.Reset();
            _markersGO.transform.Reset();
            _itemsGO.transform.Reset();

            UpdateOrigin();

            yield return new WaitForSeconds(1f);

            ServiceManager.Server.ObjectDetectionClient.OnObjectDetected += OnObjectDetected;
        }
        /// <summary>
        /// Detaches the handler only if the server is still present; if it is gone there is nothing
        /// to detach from.
        /// </summary>
        private void OnDisable()
        {
            if (ServiceManager.Server != null)
                ServiceManager.Server.ObjectDetectionClient.OnObjectDetected -= OnObjectDetected;
        }

        /// <summary>
        /// Skipped while Origin is unset, leaving the root at the pose Start reset it to.
        /// </summary>
        private void UpdateOrigin()
        {
            if (Origin && _rootGO)
            {
                _rootGO.transform.SetLocalToWorld(Origin.localToWorldMatrix);
            }
        }

        /// <summary>
        /// Destroy is deferred by Unity to the end of the frame, but the dictionary entries go at
        /// once, so the same frame never sees the instance again.
        /// </summary>
        private void DestroyTrackedInstance(TrackedInstance trackedInstance)
        {
            if (trackedInstance == null)
            {
                LogError($"trackedInstance is null.");
                return;
            }

            Log($"Destroy tracked instance: {(trackedInstance ? trackedInstance.name : "null")}");
            Destroy(trackedInstance.gameObject);
            _instanceById.Remove(trackedInstance.Id);

            if (trackedInstance.Type == InstanceType.Marker)
                _markersById.Remove(trackedInstance.Id);
            if (trackedInstance.Type == InstanceType.Object)
                _itemsById.Remove(trackedInstance.Id);
        }

        /// <summary>
        /// Hide and destroy limits are read from SkeletonConsumer, so markers and items age out on
        /// the same clock as persons. An instance 3 s stale with a 2 s hide limit is hidden; it is
        /// destroyed only once past the inactive limit and only if DestroyInactivePersons is set.
        /// </summary>
        private void PruneInactive()
        {
            _pruningTempList.Clear();

            foreach (var p in _instanceById.Values)
            {
                var elapsedTimeInSeconds = Time.time - p.LastUpdateTime;
                // Hiding does not remove the instance, so a later reply with the same id
                // reactivates it.
                if (elapsedTimeInSeconds > SkeletonConsumer.Instance.HidePersonMaxSeconds)
                    p.SetGameObjectActive(false);

                if (elapsedTimeInSeconds > SkeletonConsumer.Instance.InactivePersonMaxSeconds &&
                    SkeletonConsumer.Instance.DestroyInactivePersons)
                {
                    _pruningTempList.Add(p);
                }
            }

            foreach (var p in _pruningTempList)
                DestroyTrackedInstance(p);
        }

        /// <summary>
        /// Uses only the first anchor; with no AnchorService or no anchors the result is null and
        /// coordinates pass through unchanged.
        /// </summary>
        private GameObject GetAnchor()
        {
            if (!AnchorService.Instance)
                return null;

            return AnchorService.Instance.Anchors.FirstOrDefault();
        }

        /// <summary>
        /// Maps a world point back into the anchor's local space, the inverse of AnchorTransform,
        /// so positions sent to the server are in the same frame as the positions it reports.
        /// </summary>
        Vector3 AnchorInverseTransform(Vector3 v)
        {
            var anchor = GetAnchor();

            var transformed = v;

            if (anchor)
                transformed = anchor.transform.worldToLocalMatrix.MultiplyPoint(transformed);

            return transformed;
        }

        /// <summary>
        /// Treats server coordinates as local to the anchor and converts them to world space
        /// through its local-to-world matrix.
        /// </summary>
        Vector3 AnchorTransform(GameObject anchor, Core.Vector3 v)
        {
            var transformed = v.ToUnity();

            if (anchor)
                transformed = anchor.transform.localToWorldMatrix.MultiplyPoint(transformed);

            return transformed;
        }

        /// <summary>
        /// Only the rotation part of the anchor's matrix is applied, so anchor scale does not
        /// affect the orientation.
        /// </summary>
        Quaternion AnchorTransform(GameObject anchor, Core.Quaternion v)
        {
            var transformed = v.ToUnity();

            if (anchor)
                transformed = anchor.transform.localToWorldMatrix.rotation * transformed;

            return transformed;
        }

        /// <summary>
        /// Live replies are handled only when there is no PlaybackManager or it is not playing, so
        /// recorded playback is not mixed with live data. Replies whose capture time needs delaying
        /// are queued and replayed through the public overload.
        /// </summary>
        void OnObjectDetected(object sender, ObjectDetectionReply e)
        {
            if ((PlaybackManager.Instance && PlaybackManager.Instance._isPlaying == false) || PlaybackManager.Instance == null)
            {
                if(ServiceManager.Instance.IsEnqueueRequired(e.CaptureTime))
                {
                    ServiceManager.Instance.EnqueueDelayedMessages(e.CaptureTime, () => { OnObjectDetected(e); }, nameof(OnObjectDetected));
                    return;
                }

                OnObjectDetected(e);
            }

        }

        /// <summary>
        /// Splits non-skeleton markers into new ones, which have had a TrackedMarker assigned only
        /// once, and old ones. A new marker within NMSThreshold of any old marker is hidden; for
        /// example with 0.01, a new marker 0.005 away (0.000025 squared) is hidden and one 0.02
        /// away stays.
        /// </summary>
        void ApplyNMSWorkAround()
        {
            _nmsNewMarkers.Clear();
            _nmsOldMarkers.Clear();

            foreach (var instance in _instanceById.Values)
            {
                if (instance.IsSkeletonMarker)
                    continue;

                if (instance.Type != InstanceType.Marker)
                    continue;

                if (instance.PrevTrackedMarker == null)
                {
                    _nmsNewMarkers.Add(instance);
                }
                else
                {
                    _nmsOldMarkers.Add(instance);
                }
            }

            foreach (var newMarker in _nmsNewMarkers)
            {
                foreach (var oldMarker in _nmsOldMarkers)
                {
                    var distance = (oldMarker.Position - newMarker.Position).sqrMagnitude;

                    if (distance < (NMSThreshold * NMSThreshold))
                    {
                        newMarker.SetGameObjectActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// True only when SkeletonConsumer's bounds check is on and the world position lies outside
        /// its active bounds; such detections are skipped before any instance is created.
        /// </summary>
        private bool IsIgnoredOutOfBounds(Vector3 position)
        {
            return SkeletonConsumer.Instance.IgnoreOutOfBounds &&
                    !SkeletonConsumer.Instance.ActiveBounds.Contains(position);
        }

        /// <summary>
        /// Public so queued and playback replies can enter here directly. Markers are handled
        /// first, then items, then filtering and the proximity pass, so the later steps see the
        /// positions just written.
        /// </summary>
        public void OnObjectDetected(ObjectDetectionReply e)
        {
            // A zero capture time is replaced by local time minus the server clock offset, so
            // filtering still gets usable time deltas.
            if (e.CaptureTime == 0f)
                e.CaptureTime = Time.time - SkeletonConsumer.Instance.CVSTimeDifference;

            // Subscribers get the reply before any instance is touched, including any capture time
            // filled in above.
            OnObjectDetectionReceived?.Invoke(this, e);
            CameraIds.Clear();
            CameraIds.AddRange(e.Cameras);

            var anchor = GetAnchor();
            
            if (ShowMarkers || ShowSkeletonMarkers || ShowMarkerItems)
            {
                // Matches by id prefix: with an item "ball1", markers "ball1_a" and "ball1_b" are
                // treated as belonging to it.
                _markersAssignedToItems.Clear();
                if (ShowMarkerItems)
                {
                    foreach (var item in e.Items)
                    {
                        foreach (var marker in e.Markers)
                        {
                            if (marker.Id.StartsWith(item.Id))
                                _markersAssignedToItems.Add(marker);
                        }
                    }
                }

                foreach (var m in e.Markers)
                {
                    // Skeleton markers depend only on ShowSkeletonMarkers; other markers are
                    // processed unless both ShowMarkers and ShowMarkerItems are off, so a marker
                    // item can show while its sphere is hidden.
                    if ((m.IsSkeletonMarker()) ? !ShowSkeletonMarkers : (!ShowMarkers && !ShowMarkerItems))
                        continue;

                    // The position will be set in SetPosition below
                    var position = AnchorTransform(anchor, m.Position);

                    if (IsIgnoredOutOfBounds(position))
                        continue;

                    // Also recreates when the stored instance was destroyed in Unity but its id is
                    // still in the dictionary.
                    if (!_instanceById.TryGetValue(m.Id, out var trackedInstance) || !trackedInstance)
                        trackedInstance = CreateMarker(m);

                    // Assigning shifts the old value into PrevTrackedMarker, which the proximity
                    // pass reads.
                    trackedInstance.TrackedMarker = m;
                    trackedInstance.CaptureTime = e.CaptureTime;
                    trackedInstance.LastUpdateTime = Time.time;

                    trackedInstance.Rays.Source = m.Rays;
                    trackedInstance.RayColors.Source = m.RayColors;
                    trackedInstance.Radius = m.Radius;

                    trackedInstance.SetGameObjectActive(true);

                    if (trackedInstance.IsSkeletonMarker)
                    {
                        trackedInstance.Color = SkeletonMarkerColor;
                        // Writes to this marker's own material copy made in CreateMarker, so other
                        // markers keep their colors.
                        trackedInstance.Renderer.sharedMaterial.color = SkeletonMarkerColor;
                        trackedInstance.transform.localScale = SkeletonMarkerSize * Vector3.one;
                        trackedInstance.Renderer.enabled = ShowSkeletonMarkers;
                    }
                    else if (m.Type.Contains("ball"))
                    {
                        // Ball
                        trackedInstance.transform.localScale = BasketballRadius * Vector3.one;
                        trackedInstance.Renderer.enabled = ShowMarkers;
                    }
                    else
                    {
                        // Scaled by the reported radius, e.g. MarkerSize 1 and radius 0.02 give a
                        // uniform scale of 0.02.
                        trackedInstance.transform.localScale = MarkerSize * m.Radius * Vector3.one;
                        trackedInstance.Renderer.enabled = ShowMarkers;
                    }

                    // Called without thresholds, so the distance test inside never passes and
                    // markers always snap to the new position.
                    trackedInstance.SetPosition(position);

                    if (trackedInstance.MarkerItem != null && trackedInstance.MarkerItemDescriptor != null)
                    {
                        // Compares raw server positions within 0.1 units; a marker that is itself
                        // assigned to an item matches itself at distance 0, so its item prefab
                        // stays hidden and the sphere shows instead if ShowMarkers is on.
                        var isMarkerItemActive = ShowMarkerItems && trackedInstance.MarkerItemDescriptor.Enabled;
                        foreach (var markerAssignedToItem in _markersAssignedToItems)
                        {
                            if (Vector3.Distance(markerAssignedToItem.Position.ToUnity(), m.Position.ToUnity()) < .1f)
                            {
                                isMarkerItemActive = false;
                                break;
                            }
                        }

                        trackedInstance.Renderer.enabled = !isMarkerItemActive && ShowMarkers;
                        trackedInstance.MarkerItem.SetGameObjectActive(isMarkerItemActive);
                    }
                }
            }

            if (ShowObjects)
            {
                foreach (var m in e.Items)
                {
                    // The position will be set in SetPosition below
                    var position = AnchorTransform(anchor, m.Position);

                    if (IsIgnoredOutOfBounds(position))
                        continue;

                    if (!_instanceById.TryGetValue(m.Id, out var trackedInstance) || !trackedInstance)
                        trackedInstance = CreateItem(m);

                    trackedInstance.CaptureTime = e.CaptureTime;
                    trackedInstance.LastUpdateTime = Time.time;

                    // ShowObjects is always true inside this branch, so this reactivates items
                    // that pruning had hidden.
                    trackedInstance.SetGameObjectActive(ShowObjects);

                    // Example with threshold 0.03 and factor 0.2: a 0.02 step is lerped 80%,
                    // moving 0.016, while a 0.05 step snaps.
                    trackedInstance.SetPosition(position, SmoothPositionalThreshold, SmoothPositionalFactor);

                    var newRotation = AnchorTransform(anchor, m.Rotation);
                    var prevRotation = trackedInstance.gameObject.transform.localRotation;
                    // Small turns are slerped to damp jitter; a turn past the threshold, such as
                    // 30 degrees against 12, is applied at once.
                    if (Mathf.Abs(Quaternion.Angle(prevRotation, newRotation)) < SmoothRotationAngleThreshold)
                        trackedInstance.gameObject.transform.localRotation = Quaternion.Slerp(prevRotation, newRotation, 1f - SmoothRotationFactor);
                    else
                        trackedInstance.gameObject.transform.localRotation = newRotation;

                    
                }
            }

            // Runs after positions are written, so the filter measures the already smoothed
            // positions; each instance is then shown where the filter puts it FutureDeltaTime ahead.
            if (EnabledFiltering)
            {
                foreach (var m in e.Markers)
                {
                    // Looks up through _markersById, so markers skipped earlier in this reply but
                    // known from before are filtered too.
                    if (_markersById.TryGetValue(m.Id, out var instance) && instance)
                        instance.ApplyFilter(ProcessNoise, MeasurementNoise, UseDiscreteWhiteNoise, UseAcceleration, FutureDeltaTime);
                }

                foreach (var m in e.Items)
                {
                    if (_itemsById.TryGetValue(m.Id, out var instance) && instance)
                        instance.ApplyFilter(ProcessNoise, MeasurementNoise, UseDiscreteWhiteNoise, UseAcceleration, FutureDeltaTime);
                }
            }

            if (EnableNMSWorkAround)
            {
                ApplyNMSWorkAround();
            }

        }

        /// <summary>
        /// Items keep a reference to the matched prefab, which is null for the fallback cube.
        /// </summary>
        TrackedInstance CreateItem(TrackedObject m)
        {
            Log($"Creating new item, Name: {m.Name}, Id; {m.Id}");

            GameObject go = null;

            var prefab = Prefabs.FirstOrDefault(p => p.name == m.Name);
            if (!prefab)
            {
                Debug.LogWarning($"Failed in OnObjectDetected. Could not find prefab named: {m.Name} defaulting to a cube");

                go = GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Cube);
                go.GetComponent<Renderer>().material = MarkerMaterial;
                go.transform.localScale = .1f * Vector3.one;
            }
            else
            {
                go = Instantiate(prefab);
            }
            
            // Put on the model layer so cameras and raycasts can select detected objects by layer.
            go.SetLayer(ModelLayerName);

            // Parented without keeping world position, so the prefab's own local pose becomes
            // relative to the items container.
            go.transform.SetParent(_itemsGO.transform, false);
            go.name = m.Id;

            // EnsureComponent reuses a TrackedInstance already on the prefab instead of adding a
            // second one.
            var instance = go.EnsureComponent<TrackedInstance>();
            instance.Id = m.Id;
            instance.Type = InstanceType.Object;
            instance.Renderer = go.GetComponent<Renderer>();
            instance.Prefab = prefab;

            _instanceById[instance.Id] = instance;
            _itemsById[instance.Id] = instance;

            Log($"New item created, Name: {m.Name}, Id; {m.Id}");
            return instance;
        }

        private TrackedInstance CreateMarker(TrackedMarker m)
        {
            // Unlike items, markers always use a sphere primitive; any prefab comes from
            // MarkerItems as a child.
            var go = GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Sphere);
            go.SetLayer(ModelLayerName);
            go.transform.SetParent(_markersGO.transform);
            go.name = m.Id;

            var instance = go.AddComponent<TrackedInstance>();
            instance.Id = m.Id;
            instance.Type = InstanceType.Marker;
            instance.ColorName = m.Type;
            instance.IsSkeletonMarker = m.IsSkeletonMarker();

            var colorParsed = m.Type.Contains(":")
                ? m.Type.Substring(m.Type.LastIndexOf(":"))
                : m.Type;

            instance.Color = Color.white.Parse(colorParsed);

            instance.Renderer = go.GetComponent<Renderer>();
            // A new Material per marker, so setting its color here or later never changes
            // MarkerMaterial or other markers.
            instance.Renderer.sharedMaterial = new Material(MarkerMaterial);
            instance.Renderer.sharedMaterial.color = Color.white.Parse(m.Type);

            // Matched case-insensitively on the full marker type; the first match wins.
            instance.MarkerItemDescriptor = MarkerItems.FirstOrDefault(mi => mi.MarkerType.Equals(m.Type, System.StringComparison.OrdinalIgnoreCase));
            if (instance.MarkerItemDescriptor != null && instance.MarkerItemDescriptor.Prefab)
            {
                instance.MarkerItem = GameObject.Instantiate(instance.MarkerItemDescriptor.Prefab);
                instance.MarkerItem.transform.SetParent(go.transform);
                instance.MarkerItem.SetLayer(ModelLayerName);

                // Drives the item's scale from the root's scale with unit offset, so the item
                // keeps its prefab size instead of shrinking with the marker sphere it is parented
                // to.
                var constraint = instance.MarkerItem.EnsureComponent<UnityEngine.Animations.ScaleConstraint>();
                var source = new UnityEngine.Animations.ConstraintSource()
                {
                    sourceTransform = _rootGO.transform,
                    weight = 1f
                };
                constraint.AddSource(source);
                constraint.scaleOffset = Vector3.one;
                constraint.constraintActive = true;
            }

            _instanceById[instance.Id] = instance;
            _markersById[instance.Id] = instance;

            go.SetGameObjectActive(true);

            return instance;
        }

        /// <summary>
        /// Pruning runs before the origin update, so hidden or destroyed instances are handled
        /// before the root moves.
        /// </summary>
        private void Update()
        {
            PruneInactive();
            UpdateOrigin();
        }

        /// <summary>
        /// Registers a rigid object on the server from the selected markers: their color names plus
        /// positions in anchor space relative to their mean. For markers at (0,0,0) and (2,0,0) the
        /// mean is (1,0,0) and the sent offsets are (-1,0,0) and (1,0,0).
        /// </summary>
        public void AddTrackedObject(string name, TrackedInstance[] markers)
        {
            if (ServiceManager.Server?.ObjectDetectionClient == null)
            {
                Debug.LogError($"Failed in {GetType().Name}.AddTrackedObject. Object Detection Client is null.");
                return;
            }

            // Colors and positions are built in the same order, so index i of each describes the
            // same marker.
            var colors = markers.Select(m => m.ColorName).ToArray();

            var positions = markers.Select(m => AnchorInverseTransform(m.transform.position)).ToArray();
            Vector3 avgPosition = Vector3.zero;
            foreach (var p in positions)
                avgPosition += p;
            avgPosition /= positions.Length;

            Core.Vector3[] relativePositions = new Core.Vector3[positions.Length];
            for (int i = 0; i < positions.Length; i++)
            {
                positions[i] -= avgPosition;
                relativePositions[i] = positions[i].ToCore();
            }

            ServiceManager.Server.ObjectDetectionClient.AddTrackedObject(name, colors, relativePositions);
        }

        /// <summary>
        /// Asks the server to stop tracking the named object; local instances remain until pruning
        /// or ResetModels removes them.
        /// </summary>
        public void RemoveTrackedObject(string name)
        {
            if (ServiceManager.Server?.ObjectDetectionClient == null)
            {
                Debug.LogError($"Failed in {GetType().Name}.RemoveTrackedObject. Object Detection Client is null.");
                return;
            }

            ServiceManager.Server.ObjectDetectionClient.RemoveTrackedObject(name);
        }

        /// <summary>
        /// Clears every tracked instance at once; the next reply recreates whatever it still
        /// reports.
        /// </summary>
        public void ResetModels()
        {
            foreach(var instance in _instanceById.Values)
            {
                Destroy(instance.gameObject);
            }
            _instanceById.Clear();
            _markersById.Clear();
            _itemsById.Clear();
        }

        public event System.EventHandler<ObjectDetectionReply> OnObjectDetectionReceived;
        /// <summary>
        /// These return the live dictionary views, so enumerating them while a reply is handled or
        /// pruning runs can fail.
        /// </summary>
        public IEnumerable<TrackedInstance> TrackedInstances => _instanceById.Values;
        public IEnumerable<TrackedInstance> TrackedMarkers => _markersById.Values;
        public IEnumerable<TrackedInstance> TrackedObjects => _itemsById.Values;

        public enum InstanceType
        {
            Marker,
            Object,
        }

        /// <summary>
        /// One per tracked id, holding the last two capture times and markers so each reply can be
        /// compared with the one before.
        /// </summary>
        public class TrackedInstance : MonoBehaviour
        {
            public string Id;
            public InstanceType Type;
            public string ColorName;
            public Color Color;
            /// <summary>
            /// Set from Time.time on each refresh and read by PruneInactive to measure staleness.
            /// </summary>
            public float LastUpdateTime;
            public float Radius;

            public TrackedMarker PrevTrackedMarker { get; private set; }
            TrackedMarker _trackedMarker;
            public TrackedMarker TrackedMarker
            {
                get => _trackedMarker;
                set
                {
                    PrevTrackedMarker = _trackedMarker;
                    _trackedMarker = value;
                }
            }

            public Renderer Renderer;
            public GameObject Prefab;
            public bool IsSkeletonMarker;

            /// <summary>
            /// Handed the reply's ray arrays as Source and converted to Unity types through these
            /// lambdas.
            /// </summary>
            public LazyGrpcArray<Vector3, Core.Vector3> Rays =
                new LazyGrpcArray<Vector3, Core.Vector3>(v => v.ToUnity());

            public LazyGrpcArray<Color, Core.Color> RayColors =
                new LazyGrpcArray<Color, Core.Color>(c => c.ToUnity());
            public MarkerItem MarkerItemDescriptor;
            public GameObject MarkerItem;

            /// <summary>
            /// Created lazily on the first ApplyFilter, with a first time step of 1/120 s; later
            /// steps are the capture time deltas. useAcceleration is read only at that moment.
            /// </summary>
            KalmanWrapper _filter;

            /// <summary>
            /// Stays 0 until CaptureTime has been set twice, which is what holds back the first
            /// filter step.
            /// </summary>
            double _prevCaptureTime;

            double _captureTime;
            public double CaptureTime
            {
                get => _captureTime;
                set
                {
                    _prevCaptureTime = _captureTime;
                    _captureTime = value;
                }
            }
            /// <summary>
            /// Records the world position before each SetPosition, while the smoothing inside works
            /// in local space.
            /// </summary>
            public Vector3 PrevPosition { get; private set; }
            public Vector3 Position => transform.position;

            /// <summary>
            /// The filter measures the position SetPosition just wrote, then the transform is moved
            /// to the estimate futureDeltaTime ahead. With captures at 10.000 and 10.010 it
            /// predicts 0.01 s, updates, then extrapolates 1/120 s.
            /// </summary>
            public void ApplyFilter(double processNoise, double measurementNoise, bool useDiscreteWhiteNoise, bool useAcceleration, double futureDeltaTime)
            {
                if (_filter == null)
                {
                    _filter = new KalmanWrapper(Position, 1.0 / 120.0, processNoise, measurementNoise, useDiscreteWhiteNoise, useAcceleration);
                }
                else
                {
                    // Noise settings are refreshed on every call so inspector changes apply to
                    // existing filters; acceleration is left as first given.
                    _filter.ProcessNoise = processNoise;
                    _filter.MeasurementNoise = measurementNoise;
                    _filter.UseDiscreteWhiteNoise = useDiscreteWhiteNoise;
                }


                // On the first capture the filter is created but neither predicts nor moves the
                // instance, since no time delta exists yet.
                if (_prevCaptureTime == 0f)
                    return;

                double timeDelta = _captureTime - _prevCaptureTime;
                _filter.Predict(timeDelta);
                _filter.Update(Position);
                transform.position = _filter.Extrapolate(futureDeltaTime);
            }

            /// <summary>
            /// Markers also show their color name, which items do not have.
            /// </summary>
            public override string ToString()
            {
                if (Type == InstanceType.Marker)
                    return string.Format("{0}: {1}-{2} {3}", Type, ColorName, Id, gameObject.transform.position);
                else
                    return string.Format("{0}:{1}@{2}", Type, Id, gameObject.transform.position);
            }

            /// <summary>
            /// With both thresholds at their default 0, the smoothing branch never runs and the
            /// position is set directly; the input is returned unchanged.
            /// </summary>
            public Vector3 SetPosition(Vector3 position, float SmoothPositionalThreshold = 0f, float SmoothPositionalFactor = 0f)
            {
                PrevPosition = Position;

                // smooth position
                if ((position - transform.localPosition).magnitude < SmoothPositionalThreshold)
                {
                    transform.localPosition = Vector3.Lerp(transform.localPosition, position, 1f - SmoothPositionalFactor);
                }
                else
                {
                    transform.localPosition = position;
                }

                return position;
            }
        }

        /// <summary>
        /// Inspector entry tying a marker type to a prefab shown in place of the sphere; Enabled
        /// turns that replacement off without removing the entry.
        /// </summary>
        [System.Serializable]
        public class MarkerItem
        {
            public string MarkerType;
            public GameObject Prefab;
            public bool Enabled = true;
        }
    }

    /// <summary>
    /// Immutable holder for an id, type and pose; omitted rotation defaults to identity and omitted
    /// scale to one.
    /// </summary>
    public class ObjectTransform
    {
        public string Id { get; private set; }
        public string Type { get; private set; }
        public Vector3 Position { get; private set; }
        public Quaternion Rotation { get; private set; }
        public Vector3 Scale { get; private set; }

        public ObjectTransform(string id, string type, Vector3 position)
            : this(id, type, position, Quaternion.identity, Vector3.one)
        {

        }

        public ObjectTransform(string id, string type, Vector3 position, Quaternion rotation)
            : this(id, type, position, rotation, Vector3.one)
        {

        }

        public ObjectTransform(string id, string type, Vector3 position, Quaternion rotation, Vector3 scale)
        {
            this.Id = id;
            this.Type = type;
            this.Position = position;
            this.Rotation = rotation;
            this.Scale = scale;
        }

        public override string ToString()
        {
            // Type comes first and a tab separates the id from the pose values.
            return string.Format("{0}-{1}-\t T: {2}, R: {3}, S: {4}", Type, Id, Position, Rotation, Scale);
        }
    }
}
