/*
 * Presents hand skeletons built from Transforms assigned in the inspector through the
 * IHandsAdapter interface. Awake flattens each HandMapping into one array, wrist first and then
 * the thumb, index, middle, ring and pinky joints, and pairs entry i with entry i of
 * HandJointTypes.GetTypes(). The joint-info methods read those Transforms on demand and report
 * them with full confidence. Update can also drive the wrist Transform each frame, either from the
 * active person's skeleton or from the adapter that HandsAdapterFactory returns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OBDALIO.Unity.SDK.Components
{
    public class CustomHandsAdapter : MonoBehaviour, IHandsAdapter
    {
        /// <summary>
        /// Filled in Awake; it lines up index for index with _leftJoints and _rightJoints, because
        /// GetJointsInfo pairs them by position.
        /// </summary>
        HandJointType[] _jointTypes;
        /// <summary>
        /// Flattened per-hand Transform arrays built by GenerateJoints; index 0 is the wrist, which
        /// the wrist-tracking methods rely on.
        /// </summary>
        Transform[] _leftJoints, _rightJoints;

        /// <summary>
        /// Chosen in the inspector; None leaves the wrist Transforms wherever the scene puts them.
        /// </summary>
        public WristTrackingModeType WristTrackingMode = WristTrackingModeType.None;
        public HandMapping LeftHand;
        public HandMapping RightHand;

        public enum WristTrackingModeType
        {
            None, TrackActivePerson, TrackDeviceAdapter
        }

        public string SourceDevice => "CustomHandModel";

        /// <summary>
        /// Any value other than LeftHand returns the right-hand array.
        /// </summary>
        public Transform[] GetJoints(HandType type) => type == HandType.LeftHand ? _leftJoints : _rightJoints;
        public HandMapping GetHand(HandType type) => type == HandType.LeftHand ? LeftHand : RightHand;
        public HandJointInfo[] GetRightJointInfos() => GetJointsInfo(HandType.RightHand);
        public HandJointInfo[] GetLeftJointInfos() => GetJointsInfo(HandType.LeftHand);

        /// <summary>
        /// Builds one HandJointInfo per joint type with confidence 1.0 and the Transform's current
        /// world position and rotation. It needs Awake to have run, and the joint array must be at
        /// least as long as _jointTypes; an unassigned Transform in the mapping makes the position
        /// read throw.
        /// </summary>
        HandJointInfo[] GetJointsInfo( HandType handType )
        {
            Transform[] joints = GetJoints( handType );
            HandJointInfo[] infos = new HandJointInfo[ _jointTypes.Length ];

            for ( int i = 0; i < _jointTypes.Length; i++ )
            {
                HandJointType type = _jointTypes[ i ];
                Transform joint = joints[ i ];

                infos[ i ] = new HandJointInfo( handType, type, 1.0f, joint.position, joint.rotation );
            }

            return infos;
        }

        void Update()
        {
            UpdateWrist();
        }

        void UpdateWrist()
        {
            if ( WristTrackingMode == WristTrackingModeType.None ) return;

            switch( WristTrackingMode )
            {
                case WristTrackingModeType.TrackActivePerson:
                    TrackActivePersonWrists( HandType.LeftHand );
                    TrackActivePersonWrists( HandType.RightHand );
                    break;

                case WristTrackingModeType.TrackDeviceAdapter:
                    TrackDeviceAdapter( HandType.LeftHand );
                    TrackDeviceAdapter( HandType.RightHand );
                    break;
            }
        }

        /// <summary>
        /// Copies the wrist pose, position and rotation, from the first joint info of another
        /// adapter, treated as the wrist. An empty array or a confidence at or below 0.1 falls back
        /// to the active person's wrist; for example 0.05 falls back, while 0.5 is used.
        /// </summary>
        void TrackDeviceAdapter( HandType handType )
        {
            IHandsAdapter adapter = HandsAdapterFactory.GetAdapter();
            HandJointInfo[] infos = handType == HandType.LeftHand ? adapter.GetLeftJointInfos() : adapter.GetRightJointInfos();

            if ( infos.Length > 0 && infos[ 0 ].Confidence > 0.1f )
            {
                Transform wristJoint = GetJoints( handType )[ 0 ];
                wristJoint.position = infos[ 0 ].Position;
                wristJoint.rotation = infos[ 0 ].Rotation;
            }
            else
            {
                TrackActivePersonWrists( handType );
            }
        }

        /// <summary>
        /// Moves only the wrist position onto the active person's matching wrist joint and leaves
        /// its rotation as it is. It returns silently when there is no SkeletonConsumer or active
        /// person, so the wrist keeps its last pose.
        /// </summary>
        void TrackActivePersonWrists( HandType handType )
        {
            SkeletonConsumer consumer = Singleton<SkeletonConsumer>.Instance;
            if ( consumer == null ) return;

            Person activePerson = consumer.ActivePerson;
            if ( activePerson == null ) return;

            Transform wristJoint = handType == HandType.LeftHand ? activePerson.LeftWristJoint : activePerson.RightWristJoint;
            GetJoints( handType )[ 0 ].position = wristJoint.position;
        }

        /// <summary>
        /// Runs before the first Update, so the arrays exist when wrist tracking first uses them;
        /// mappings changed after Awake are not picked up.
        /// </summary>
        private void Awake()
        {
            _jointTypes = HandJointTypes.GetTypes();
            _leftJoints = GenerateJoints( LeftHand );
            _rightJoints = GenerateJoints( RightHand );
        }

        /// <summary>
        /// Produces 23 Transforms: 1 wrist, 5 thumb, 4 each for index, middle and ring, and 5
        /// pinky, in each finger class's ToArray order. Unassigned entries stay in place as nulls,
        /// so the indices never shift.
        /// </summary>
        static Transform[] GenerateJoints(HandMapping hand)
        {
            List<Transform> list = new List<Transform>();
            list.Add( hand.Wrist );
            list.AddRange( hand.Thumb.ToArray() );
            list.AddRange( hand.Index.ToArray() );
            list.AddRange( hand.Middle.ToArray() );
            list.AddRange( hand.Ring.ToArray() );
            list.AddRange( hand.Pinky.ToArray() );
            return list.ToArray();
        }
        
        /// <summary>
        /// Serializable so Unity shows and stores the mapping in the inspector.
        /// </summary>
        [Serializable]
        public class HandMapping
        {
            public HandType Type;
            public GameObject Source;
            public Transform Wrist;
            public ThumbJoints Thumb;
            public IndexJoints Index;
            public MiddleJoints Middle;
            public RingJoints Ring;
            public PinkyJoints Pinky;
        }

        [Serializable]
        public class ThumbJoints
        {
            public Transform Trapezium;
            public Transform MetaCarpal;
            public Transform Proximal;
            public Transform Distal;
            public Transform Tip;

            /// <summary>
            /// This array's order is the order the thumb joints take in the flattened hand array,
            /// right after the wrist.
            /// </summary>
            public Transform[] ToArray()
            {
                return new Transform[]{
                    Trapezium,
                    MetaCarpal,
                    Proximal,
                    Distal,
                    Tip
                };
            }
        }

        [Serializable]
        public class IndexJoints
        {
            public Transform Proximal;
            public Transform Intermediate;
            public Transform Distal;
            public Transform Tip;

            public Transform[] ToArray()
            {
                return new Transform[]{
                    Proximal,
                    Intermediate,
                    Distal,
                    Tip
                };
            }
        }

        [Serializable]
        public class MiddleJoints
        {
            public Transform Proximal;
            public Transform Intermediate;
            public Transform Distal;
            public Transform Tip;

            public Transform[] ToArray()
            {
                return new Transform[]{
                    Proximal,
                    Intermediate,
                    Distal,
                    Tip
                };
            }
        }

        [Serializable]
        public class RingJoints
        {
            public Transform Proximal;
            public Transform Intermediate;
            public Transform Distal;
            public Transform Tip;

            public Transform[] ToArray()
            {
                return new Transform[]{
                    Proximal,
                    Intermediate,
                    Distal,
                    Tip
                };
            }
        }

        [Serializable]
        public class PinkyJoints
        {
            public Transform MetaCarpal;
            public Transform Proximal;
            public Transform Intermediate;
            public Transform Distal;
            public Transform Tip;

            /// <summary>
            /// Five entries, base to tip; the pinky joints close the flattened array, ending at
            /// index 22.
            /// </summary>
            public Transform[] ToArray()
            {
                return new Transform[]{
                    MetaCarpal,
                    Proximal,
                    Intermediate,
                    Distal,
                    Tip
                };
            }
        }
    }
}
