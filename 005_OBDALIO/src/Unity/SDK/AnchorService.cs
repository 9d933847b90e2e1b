/*
 * Keeps a registry of anchor visualizations and guardian boundaries under one root object, and
 * simulates anchor storage with in-memory byte arrays. Creating or uploading an anchor
 * instantiates a prefab under the root and records it by id; creating also generates a 16 MiB
 * payload that Download later streams back in 1 MiB packets, through a BlockingCollection fed by a
 * coroutine. Visibility is tracked in a set kept in step with the renderers, and Delete and Clear
 * drop the object, its set entry and its payload together. Guardians are BoundaryVisualization
 * instances held in a list; the one named by the boundary adapter is rebuilt from the adapter's
 * points whenever it is read or the list is cleared. Start must run before any create call,
 * because it builds the root.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
namespace OBDALIO.Unity.SDK
{
    public sealed class AnchorService : Singleton<AnchorService>, IAnchorService
    {
        /// <summary>
        /// Ids whose renderers are currently enabled; only SetVisiblity, Delete and Clear change
        /// it, so it stays a subset of the keys of _anchorVisById.
        /// </summary>
        private readonly HashSet<string> _visibleAnchorIds = new HashSet<string>();
        
        private readonly Dictionary<string, GameObject> _anchorVisById = new Dictionary<string, GameObject>();
        /// <summary>
        /// Parent of every anchor and guardian instance; it stays null until Start runs, so
        /// creating before then fails at the SetParent or Instantiate call.
        /// </summary>
        private GameObject _root;
        
        /// <summary>
        /// Simulated anchor payloads keyed by id; StartFakeDownload completes the stream at once for
        /// an id that was never saved or uploaded.
        /// </summary>
        private readonly Dictionary<string, byte[]> _fakeAnchorBytes = new Dictionary<string, byte[]>();
        
        #region unity specific

        private readonly Dictionary<string, List<byte>> _anchorBytesById = new Dictionary<string, List<byte>>();
        /// <summary>
        /// A live view over the dictionary rather than a copy, so callers should not enumerate it
        /// while anchors are created or deleted.
        /// </summary>
        public IEnumerable<GameObject> Anchors => _anchorVisById.Values;
        public GameObject AnchorVisualization;

        public AnchorVisualization TapToPlaceAnchor;
        private byte[] GenerateFakeBytes(string id)
        {
            // Always 16 MiB, which StartFakeDownload splits into sixteen 1 MiB packets.
            byte[] b = new byte[1024 * 1024 * 16];
            for (int i = 0; i < b.Length; i++)
            {
                // Fills the buffer with a repeating 0..254 pattern; 255 never appears, since i %
                // 255 tops out at 254.
                b[i] = (byte) (i % 255);
            }
            // Overwrites any earlier payload stored for the same id.
            _fakeAnchorBytes[id] = b;
            return b;
        }
        /// <summary>
        /// Runs as a coroutine started by Download, so the .4 second waits happen on Unity's frame
        /// loop and do not block the caller, which reads packets from the stream as they are added.
        /// </summary>
        private System.Collections.IEnumerator StartFakeDownload(BlockingCollection<byte[]> stream, string id)
        {
            Stopwatch sw = Stopwatch.StartNew();
            if (!_fakeAnchorBytes.TryGetValue(id, out byte[] bytes))
            {
                // Completing the stream immediately lets a consumer that enumerates it finish with
                // no packets instead of blocking forever.
                stream.CompleteAdding();
                // Each exit path calls Restore, undoing the Disable that Download performed before
                // starting this coroutine.
                SpatialMappingStatus.Restore();
                Debug.LogError($"{GetType().Name}: FAKE Anchor id: {id} has no stored bytes.");
                yield break;
            }
            int packetSize = 1024*1024;
            // A trailing partial packet counts as one; 16 MiB gives exactly 16.
            int packets = (bytes.Length + packetSize - 1) / packetSize;
            List<byte> src = bytes.ToList();
            float totalMB = 0f;
            for (int i = 0; i < packets; i++)
            {
                // With 16 packets at .4 seconds each, a full transfer takes about 6.4 seconds.
                yield return new WaitForSeconds(.4f);
                try
                {
                    int index = i * packetSize;
                    // Clamps the last packet to the bytes left.
                    int arraySize = Math.Min(packetSize, src.Count - index);
                    byte[] packet = (src.GetRange(index, arraySize)).ToArray();
                    stream.Add(packet);
                    totalMB = packet.Length / (1024f * 1024f);
                    print($"{GetType().Name}: FAKE Anchor id: {id} exported {totalMB:N3}MB at {sw.Elapsed.TotalSeconds}.");
                }
                catch (Exception e)
                {
                    stream.CompleteAdding();
                    Debug.LogError($"{0}:" +
                                        $"FAKE failed sending anchor id: {id} ({totalMB:N2}MB) in {sw.Elapsed.TotalSeconds:N2} seconds. " +
                                        $"Error: {e.Message}");
                    SpatialMappingStatus.Restore();
                }
            }
            sw.Stop();
            // Marks the stream finished so a consumer's enumeration ends after the last packet.
            stream.CompleteAdding();
            SpatialMappingStatus.Restore();
            totalMB = bytes.Length / (1024f * 1024f);
            print($"{GetType().Name}: FAKE Anchor id: {id} successfully sent {totalMB:N3}MB at {sw.Elapsed.TotalSeconds}.");
        }

        /// <summary>
        /// Turns the spatial mapping and understanding objects off while a download runs and back
        /// on afterwards; each object is touched only when it is set and its matching Was...Active
        /// flag is true.
        /// </summary>
        private static class SpatialMappingStatus
        {
            public static void Disable()
            {
                if (SpatialMappingGO && WasSpatialMappingActive)
                {
                    SpatialMappingGO.SetActive(false);
                }
                if (SpatialUnderstandingGO && WasSpatialUnderstandingActive)
                {
                    SpatialUnderstandingGO.SetActive(false);
                }
            }
            
            public static void Restore()
            {
                if (SpatialMappingGO && WasSpatialMappingActive)
                {
                    SpatialMappingGO.SetActive(true);
                }
                if (SpatialUnderstandingGO && WasSpatialUnderstandingActive)
                {
                    SpatialUnderstandingGO.SetActive(true);
                }
            }

            private static GameObject SpatialMappingGO;
            private static bool WasSpatialMappingActive;
            private static GameObject SpatialUnderstandingGO;
            private static bool WasSpatialUnderstandingActive;
        }
        
        #endregion

        /// <summary>
        /// The transform is reset before SetParent, and SetParent keeps world position by default,
        /// so the new object starts at the world origin with identity rotation and unit scale.
        /// </summary>
        private GameObject CreateVisualization(GameObject prefab, string id, bool visible)
        {
            GameObject anchor = Instantiate(prefab);
            anchor.transform.localPosition = Vector3.zero;
            anchor.transform.localRotation = Quaternion.identity;
            anchor.transform.localScale = Vector3.one;
            anchor.transform.SetParent(_root.transform);
            anchor.name = id;
            // Assigning by index replaces the entry when the id already exists, and the entry must
            // exist before SetVisiblity looks it up.
            _anchorVisById[id] = anchor;
            SetVisiblity(id, visible);
            return anchor;
        }

        private GameObject CreateVisualization(string id, bool visible)
            => CreateVisualization(AnchorVisualization, id, visible);

        private void Start()
        {
            if (!AnchorVisualization)
            {
                Debug.LogError($"{GetType().Name}: AnchorVisualization prefab is not set!");
            }
            // Created here rather than in a field initializer because a GameObject can only be
            // made once Unity runs the component.
            _root = new GameObject("AnchorVisRoot");
            // Parenting to the service means the anchors and guardians move with it and are
            // destroyed with it.
            _root.transform.SetParent(transform);
        }

        /// <summary>
        /// Both properties return snapshot arrays, so callers may keep or modify them while the
        /// dictionary or set changes.
        /// </summary>
        public string[] AnchorIds => _anchorVisById.Keys.ToArray();
        public string[] VisibleAnchorIds => _visibleAnchorIds.ToArray();
        /// <summary>
        /// Counts the visualizations in _anchorVisById.
        /// </summary>
        public int AnchorCount => _anchorVisById.Count;
        public bool IsVisible(string id)
            => _visibleAnchorIds.Contains(id);
        /// <summary>
        /// A linear scan over the visualizations, as is GetAnchorId, so cost grows with the anchor
        /// count.
        /// </summary>
        public bool IsAnchor(GameObject go)
            => _anchorVisById.Values.Contains(go);
        public string GetAnchorId(GameObject go)
        {
            if (!IsAnchor(go))
            {
                return null;
            }
            // Safe to call First here because IsAnchor has just confirmed a matching value exists.
            return _anchorVisById.First(p => p.Value == go).Key;
        }

        /// <summary>
        /// Returns the visualization and drops its simulated payload, leaving the dictionary entry
        /// and visibility to the caller; the indexer throws KeyNotFoundException for an unknown id.
        /// </summary>
        internal GameObject RemoveAnchor(string id)
        {
            GameObject go = _anchorVisById[id];
            if (_fakeAnchorBytes.ContainsKey(id))
            {
                _fakeAnchorBytes.Remove(id);
            }

            return go;
        }
        
        public GameObject GetAnchorById(string anchorId)
        {
            // TryGetValue leaves the out value null when the id is unknown, so a missing anchor
            // returns null rather than throwing.
            _anchorVisById.TryGetValue(anchorId, out GameObject anchor);
            return anchor;
        }

        public string AttachAnchor(Transform t)
        {
            // Builds name@scene@timestamp, then turns every '/' and ':' into '-', so a transform
            // named "Rig/Head" contributes "Rig-Head" and the time part reads HH-mm-ss.
            string anchorId = $"{t.name}@{SceneManager.GetActiveScene().name}@{DateTime.Now:yyyy-MM-dd_HH:mm:ss}";
            anchorId = anchorId.Replace("/", "-").Replace(":", "-");
            Create(anchorId, null, t.position, t.rotation, visible:false);
            return anchorId;
        }

        public void Create(string id, string parentId, Vector3 position, Quaternion rotation, bool visible)
        {
            print($"{GetType().Name} creating anchor id: {id}.");
            GameObject anchor = CreateVisualization(id, visible);
            // Applied after CreateVisualization, so position and rotation are relative to the
            // anchor root rather than the world.
            anchor.transform.localPosition = position;
            anchor.transform.localRotation = rotation;
            // This is what makes the anchor downloadable: it stores a generated payload under the
            // id.
            SaveWorldAnchor(id, anchor);
            print($"{GetType().Name} created anchor {id} in P: {anchor.transform.localPosition}, R: {anchor.transform.localRotation}.");
        }
        
        public void Create(string id, string parentId, OBDALIO.Core.Vector3 position, OBDALIO.Core.Quaternion rotation, bool visible)
            => Create(id, parentId, position.ToUnity(), rotation.ToUnity(), visible);

        public void Delete(string id)
        {
            print($"{GetType().Name} deleting anchor id: {id}.");
            // RemoveAnchor reads the object before the dictionary entry is removed on the next
            // line; reversing the two would throw on the lookup.
            GameObject anchor = RemoveAnchor(id);
            _anchorVisById.Remove(id);
            if (_visibleAnchorIds.Contains(id))
            {
                _visibleAnchorIds.Remove(id);
            }
            // Destroy takes effect at the end of the frame, so the object can still be found by
            // other code during the current frame.
            Destroy(anchor);
            print($"{GetType().Name} deleted anchor {id}.");
        }

        public void SetVisiblity(string id, bool visible)
        {
            // GetComponentsInChildren without arguments skips inactive children, so their
            // renderers keep their current state.
            Renderer[] anchorRenderers = _anchorVisById[id].GetComponentsInChildren<Renderer>();
            foreach (Renderer renderer in anchorRenderers)
            {
                renderer.enabled = visible;
            }

            // HashSet Add and Remove ignore duplicates and absent ids, so calling this repeatedly
            // with the same value is harmless.
            if (visible)
            {
                _visibleAnchorIds.Add(id);
            }
            else
            {
                _visibleAnchorIds.Remove(id);
            }
        }

        public void PerformTapToPlace()
        {
            string datetime = DateTime.Now.ToString("yyyy_MM_dd-HH-mm-ss");
            string id = $"ExampleVenueAnchor@ExampleLocation@" + datetime;
            // The returned Task is discarded, so callers of this method get no completion or
            // result.
            TapToPlace(id);
        }
        
        /// <summary>
        /// Returns an already completed task in both branches; the second one carries false, so
        /// awaiting it never waits.
        /// </summary>
        public Task TapToPlace(string id)
        {
            if (!TapToPlaceAnchor)
            {
                string erroneousState = $"Could not tap to place for id: {id}. TapToPlaceAnchor is not set!";
                LogError(erroneousState, nameof(TapToPlace));
                return Task.CompletedTask;
            }
            print($"{GetType().Name} is tapping to place anchor with id: {id}");
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
            Debug.LogError($"AnchorService: TapToPlace Not Supported: Platform={Application.platform}");
            tcs.SetResult(false);
            return tcs.Task;
        }

        private static void LogCreatedAnchor(string id, AnchorVisualization anchor)
            => print($"AnchorService: Created Anchor: Id=" + id +  " " +
                     $"Position={anchor.transform.position}, " +
                     $"Rotation: {anchor.transform.rotation}.");

        /// <summary>
        /// Only the id matters here; the root object is not read.
        /// </summary>
        internal void SaveWorldAnchor(string id, GameObject root)
        {
            // Fake Bytes Generation
            var bytes = GenerateFakeBytes(id);
        }

        public BlockingCollection<byte[]> Download(string id)
        {
            var stream = new BlockingCollection<byte[]>();
            print($"{GetType().Name} received Download request for anchor id: {id}.");
            // Disabled here and restored by StartFakeDownload once the stream ends or fails.
            SpatialMappingStatus.Disable();
            StartCoroutine(StartFakeDownload(stream, id));
            return stream;
        }

        public void Upload(string id, byte[] bytes)
        {
            print($"{GetType().Name} received upload request for anchor id: {id}.");
            var s = Stopwatch.StartNew();
            s.Stop();
            float totalMB = bytes.Length / (1024f * 1024f);
               
            // The visualization starts hidden, and the stored bytes make the id available to a
            // later Download.
            CreateVisualization(id, visible:false);
            _fakeAnchorBytes[id] = bytes;
            print($"{GetType().Name}: FAKE Anchor id: {id} successfully sent {totalMB:N2}MB in {s.Elapsed.TotalSeconds:N2} seconds.");
            SpatialMappingStatus.Restore();
        }

        #region guardians

        private readonly List<BoundaryVisualization> _boundaries = new List<BoundaryVisualization>();

        public Transform DefaultBoundary;
        public BoundaryVisualization BoundaryVisualizationPrefab;

        #endregion

        public void SetAllVisibility(bool visible)
        {
            print($"{GetType().Name} SetAllVisibility({visible}).");
            // Safe to enumerate Keys while calling SetVisiblity, which changes only
            // _visibleAnchorIds, not the dictionary.
            foreach (string id in _anchorVisById.Keys)
            {
                SetVisiblity(id, visible);
            }
        }

        public void Clear()
        {
            print($"{GetType().Name} starting to clear anchors.");
            // Guardian boundaries are not touched by Clear; ClearGuardians handles them.
            foreach (GameObject anchor in _anchorVisById.Values)
            {
                Destroy(anchor);
            }
            _visibleAnchorIds.Clear();
            _anchorVisById.Clear();
            _fakeAnchorBytes.Clear();
            print($"{GetType().Name} cleared all anchors.");
        }
        
        /// <summary>
        /// An empty or null id stands for the adapter's native boundary; returns null when no
        /// guardian has that id.
        /// </summary>
        private BoundaryVisualization FindGuardian(string id)
        {
            IBoundaryAdapter adapter = BoundaryAdapterFactory.GetAdapter();
            if (string.IsNullOrEmpty(id))
            {
                id = adapter.BoundaryName;
            }
            return _boundaries.FirstOrDefault(boundary => boundary.Id == id);
        }

        public List<string> GetGuardianIds()
            => _boundaries.Select(g => g.Id).ToList();

        public float[] GetGuardian(string id)
        {
            IBoundaryAdapter adapter = BoundaryAdapterFactory.GetAdapter();
            if (string.IsNullOrEmpty(id))
            {
                id = adapter.BoundaryName;
            }
            // Reading the native boundary first rebuilds it from the adapter, so the returned
            // points reflect its current shape.
            if (id == adapter.BoundaryName)
            {
                RefreshNativeBoundary();
            }
            BoundaryVisualization boundary = FindGuardian(id);
            // Each point's ToArray output is concatenated into one flat array; an unknown id
            // yields an empty array rather than null.
            return boundary?.Points.SelectMany(p => p.ToArray()).ToArray() ?? Array.Empty<float>();
        }

        private void RefreshNativeBoundary()
        {
            Log($"RefreshingNativeBoundary", nameof(RefreshNativeBoundary));
            IBoundaryAdapter adapter = BoundaryAdapterFactory.GetAdapter();
            BoundaryVisualization boundary = FindGuardian(adapter.BoundaryName);
            if (boundary  != null)
            {
                // The old native guardian is destroyed before a new one is created, so the list
                // holds one copy of it.
                DestroyGuardian(boundary);
            }
            // A null point set from the adapter becomes an empty array, which still produces a
            // guardian with no points.
            Vector3[] points = adapter.GetPoints() ?? Array.Empty<Vector3>();
            CreateGuardian(adapter.BoundaryName, points.SelectMany(p => p.ToArray()).ToArray(), 2.5f);
            Log($"NativeBoundaryRefreshComplete: Name={adapter.BoundaryName}, Points={points.Length}", nameof(RefreshNativeBoundary));
        }

        public bool CreateGuardian(string id, float[] points, float height)
        {
            try
            {
                Log($"TryingToCreateGuardian", nameof(CreateGuardian));
                IBoundaryAdapter adapter = BoundaryAdapterFactory.GetAdapter();
                // A second guardian requested under the native boundary name gets " (generated)"
                // appended, when a boundary's object name already matches the id.
                if (id == adapter.BoundaryName && _boundaries.Any(boundary => boundary.name == id))
                {
                    id = adapter.BoundaryName + " (generated)";
                }
                AddNewGuardian(id, points, height);
            }
            catch (Exception e)
            {
                Debug.LogError($"failed to create new boundary: Id={id}, " +
                               $"Points={points?.Length ?? 0}, Height={height}.\n" +
                               $"Error: {e.Message}");
                return false;
            }
            return true;
        }

        private void AddNewGuardian(string id, float[] points, float height)
        {
            // Converts the flat float list to Vector3 values by going through a byte form.
            Vector3[] pointsArr = points.ConvertToBytes().ConvertToArray<Vector3>().ToArray();
            var boundary = Instantiate(BoundaryVisualizationPrefab, _root.transform);
            boundary.Id = id;
            boundary.Points = pointsArr;
            boundary.Height = height;
            // New guardians start hidden; ShowGuardian or ShowAllGuardians reveals them.
            boundary.Visible = false;
            _boundaries.Add(boundary);
        }

        private bool DestroyGuardian(BoundaryVisualization boundary)
        {
            if (boundary == null)
            {
                return false;
            }
            _boundaries.Remove(boundary);
            Destroy(boundary.gameObject);
            return true;
        }

        public bool DestroyGuardian(string id)
        {
            IBoundaryAdapter adapter = BoundaryAdapterFactory.GetAdapter();
            // The native boundary cannot be removed by name; the && stops before the lookup when
            // the id matches it.
            return id != adapter.BoundaryName && DestroyGuardian(FindGuardian(id));
        }

        public bool ClearGuardians()
        {
            try
            {
                // Iterates backwards because DestroyGuardian removes each entry from _boundaries,
                // and a forward loop would skip elements as indexes shift.
                for (int i = _boundaries.Count - 1; i >= 0; i--)
                {
                    DestroyGuardian(_boundaries[i]);
                }
            }
            catch (Exception e)
            {
                Debug.LogError("failed to clear all boundaries\n" + e.Message);
                return false;
            }
            // Rebuilds the native boundary, so after a successful clear the list holds that one
            // guardian again.
            RefreshNativeBoundary();
            return true;
        }

        public void ShowGuardian(string id)
        {
            // FindGuardian returns null for an unknown id, which makes this line throw
            // NullReferenceException.
            FindGuardian(id).Visible = true;
            Task.Run(() =>
            {
                // The cast binds before the multiply, so 15f gives 15000 ms, while 2.7f would give
                // 2000 ms.
                System.Threading.Thread.Sleep((int) BoundaryToggleTimeout * 1000);
                // The hide call is sent back to Unity's update loop because the delay runs on a
                // worker thread, where the guardian object cannot be changed.
                UnityThread.InvokeOnUpdate(() => HideGuardian(id));
            });
        }

        public void HideGuardian(string id)
        {
            FindGuardian(id).Visible = false;
        }

        public void ShowAllGuardians()
        {
            _boundaries.ForEach(boundary => boundary.Visible = true);
        }

        public void HideAllGuardians()
        {
            _boundaries.ForEach(boundary => boundary.Visible = false);
        }

        /// <summary>
        /// Seconds that ShowGuardian waits before hiding the guardian again.
        /// </summary>
        public float BoundaryToggleTimeout = 15f;
    }
}
