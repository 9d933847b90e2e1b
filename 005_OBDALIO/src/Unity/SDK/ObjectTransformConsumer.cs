/*
 * Keeps one instantiated prefab per object id reported by the engine and copies each update's
 * position, rotation and scale onto it. OnObject looks up or creates the entry by id, picks the
 * prefab whose name equals the object's type or falls back to the first prefab, and reactivates
 * the object. Update hides entries that have gone without updates longer than the hide limit. When
 * SkeletonConsumer's DestroyInactivePersons is on, it also destroys entries past the delete limit,
 * and both limits can be taken from SkeletonConsumer instead.
 */
using System.Collections.Generic;
using System.Linq;
using OBDALIO.GRPC;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    /// <summary>
    /// "Prefabs" are filled with any prefab to be attached to SDK.
    /// Monitors new objects from OBDALIO engine, and updates their transformation data every frame.
    /// </summary>
    public sealed class ObjectTransformConsumer : Singleton<ObjectTransformConsumer>
    {
        /// <summary>
        /// Matched to object types by prefab name; when null or empty, OnObject ignores every
        /// update.
        /// </summary>
        public GameObject[] Prefabs;

        [Tooltip("The number of seconds passed without updates before an object is deleted.")]
        public float InactiveObjectMaxSeconds = 1f;

        [Tooltip("The number of seconds passed without updates before an object is hidden.")]
        public float HideObjectMaxSeconds = 1.0f / 60;

        /// <summary>
        /// When true, the hide and delete limits come from SkeletonConsumer's person settings
        /// instead of the two fields above.
        /// </summary>
        public bool UseSkeletonConsumerParameters = false;

        public IDictionary<string, ObjectInfo> ObjectInfoById { get { return _objectById;}}

        private readonly Dictionary<string, ObjectInfo> _objectById = new Dictionary<string, ObjectInfo>();

        /// <summary>
        /// The entry is made only once per id, so a later update with a different type keeps the
        /// first prefab and name.
        /// </summary>
        private ObjectInfo GetOrCreate(string id, string type)
        {
            if (!_objectById.TryGetValue(id, out var info))
            {
                var prefab = Prefabs.FirstOrDefault(p => p.name == type);
                if (!prefab)
                {
                    prefab = Prefabs[0];
                    Debug.Log(GetType().Name + ".OnObject() could not find prefab of type: " + type +
                              ", defaulting to " + prefab.name + ".");
                }

                // Instantiated under this consumer's transform and named from type and id.
                var gameObject = Instantiate(prefab, transform);
                gameObject.name = type + ": " + id;
                _objectById[id] = info = new ObjectInfo
                {
                    Id = id,
                    Type = type,
                    LastUpdateTime = Time.time,
                    GameObject = gameObject,
                    Transform = gameObject.transform
                };
            }

            return info;
        }

        private void CheckInactive()
        {
            var interactiveObjectMaxSeconds = UseSkeletonConsumerParameters ? SkeletonConsumer.Instance.InactivePersonMaxSeconds : InactiveObjectMaxSeconds;
            var hideObjectMaxSeconds = UseSkeletonConsumerParameters ? SkeletonConsumer.Instance.HidePersonMaxSeconds : HideObjectMaxSeconds;
            
            // Deletion follows SkeletonConsumer's DestroyInactivePersons flag even when
            // UseSkeletonConsumerParameters is false.
            if (SkeletonConsumer.Instance.DestroyInactivePersons)
            {
                // Collected into an array first because the loop removes entries from the
                // dictionary.
                var inactiveObjects = _objectById.Values.Where(p => p.TimeFromLastUpdate > interactiveObjectMaxSeconds).ToArray();
                foreach (var info in inactiveObjects)
                {
                    _objectById.Remove(info.Id);
                    DestroyImmediate(info.GameObject);
                }
            }

            // Only objects still active are hidden; the next OnObject for that id shows the object
            // again.
            var staleObjects = _objectById.Values.Where(p =>
                p.TimeFromLastUpdate > hideObjectMaxSeconds && p.GameObject.activeInHierarchy).ToArray();
            foreach (var info in staleObjects)
            {
                info.GameObject.SetActive(false);
            }
        }

        public void OnObject(ObjectTransform objectTransform)
        {
            if (!enabled || Prefabs == null || !Prefabs.Any())
            {
                return;
            }

            var info = GetOrCreate(objectTransform.Id, objectTransform.Type);
            var transform = info.Transform;

            info.GameObject.SetActive(true);
            transform.position = objectTransform.Position;
            transform.rotation = objectTransform.Rotation;
            transform.localScale = objectTransform.Scale;
            info.LastUpdateTime = Time.time;
        }

        public void Update()
        {
            CheckInactive();
        }

        public class ObjectInfo
        {
            public float LastUpdateTime;
            public string Id, Type;

            /// <summary>
            /// Based on Time.time, so it does not grow while the time scale is zero.
            /// </summary>
            public float TimeFromLastUpdate => Time.time - LastUpdateTime;
            public GameObject GameObject;
            public Transform Transform;

            public bool IsVisible
            {
                get => GameObject.activeSelf;
                set => GameObject.SetActive(value);
            }
        }
    }
}
