/*
 * Holds one captured skeleton frame: identifiers, timestamps and joint data kept as raw byte
 * arrays. The Get methods convert those arrays on demand to arrays of a chosen struct type. One
 * constructor builds the frame from a CVS SkeletonReply by chaining to the general constructor and
 * then filling the fields only a reply carries. The general constructor serves any source and
 * replaces missing hand arrays with empty ones.
 */
using System;
using System.Linq;
using OBDALIO.Core;
using OBDALIO.GRPC.CVS;
using Google.Protobuf;

namespace OBDALIO.Unity.SDK
{
	public sealed class Skeleton
	{
		public readonly SkeletonReply skeletonReply;

		public readonly string Id;
		public readonly string AnchorId;

		internal readonly byte[] RawPositions;
		internal readonly byte[] RawLeftHandRotations;
		internal readonly byte[] RawRightHandRotations;
		internal readonly byte[] RawLeftHandPositions;
		internal readonly byte[] RawRightHandPositions;
		internal readonly byte[] RawLeftHandRawPositions;
		internal readonly byte[] RawRightHandRawPositions;

		public readonly Boolean HasHeadLocalRotation;
		public readonly Quaternion HeadLocalRotation;

		public readonly Boolean HasWristPositions;
		public readonly Vector3 LeftWristPosition;
		public readonly Vector3 RightWristPosition;

		public readonly MultiControllerInfoRequest MultiControllerInfo;

		public string CharacterPrefab;
		public String DeviceId;

		/// <summary>
		/// When set, GetPositions and ToString use these bytes instead of RawPositions.
		/// </summary>
		public byte[] OverridePositions { get; set; }

		public Skeleton( SkeletonReply skeleton ) : this( skeleton.CaptureTime, skeleton.Id, skeleton.AnchorId, skeleton.Positions.ToByteArray(), skeleton.DeviceId, skeleton.CharacterPrefab, skeleton.LeftHandRotation.ToByteArray(), skeleton.RightHandRotation.ToByteArray(), skeleton.LeftHandPositions.ToByteArray(), skeleton.RightHandPositions.ToByteArray() )
		{
			// This body runs after the field initializers and the chained constructor. So Source
			// changes from Other to CVS here, and the empty hand raw-position arrays set there are
			// replaced below.
			skeletonReply = skeleton;
			Source = Sources.CVS;
			CaptureTimestamp = skeleton.CaptureTime;
			MultiControllerInfo = skeleton.MultiControllerInfo;
			HasHeadLocalRotation = skeleton.HasHeadLocalRotation;
			// When the flag is false, HeadLocalRotation keeps its default value; the wrist
			// positions follow the same rule.
			if ( HasHeadLocalRotation )
				HeadLocalRotation = skeleton.HeadLocalRotation;

			HasWristPositions = skeleton.HasWristPositions;
			if ( HasWristPositions )
			{
				LeftWristPosition = skeleton.LeftWristPosition;
				RightWristPosition = skeleton.RightWristPosition;
			}

			RawLeftHandRawPositions = skeleton.LeftHandRawPositions.ToByteArray();
			RawRightHandRawPositions = skeleton.RightHandRawPositions.ToByteArray();
		}

		public enum Sources { CVS, Other }
		public readonly Sources Source = Sources.Other;

		public readonly Double CaptureTimestamp = 0.0;
		/// <summary>
		/// Read once, when the object is built, so it records creation time, while CaptureTimestamp
		/// carries the capture time passed in.
		/// </summary>
		public readonly Double ReceivedTimestamp = PyTime.Time;
		public Skeleton( Double captureTime, string id, string anchorId, byte[] rawPositions, String deviceId = "", String characterPrefab = "", byte[] rawLeftHandRotations = null, byte[] rawRightHandRotations = null, byte[] rawLeftHandPositions = null, byte[] rawRightHandPositions = null )
		{
			CaptureTimestamp = captureTime;

			Id = id;
			AnchorId = anchorId;
			// RawPositions is stored as given and may be null, unlike the hand arrays, which
			// default to empty.
			RawPositions = rawPositions;

			DeviceId = deviceId;
			CharacterPrefab = characterPrefab;

			RawLeftHandRotations = rawLeftHandRotations ?? new Byte[ 0 ];
			RawRightHandRotations = rawRightHandRotations ?? new Byte[ 0 ];

			RawLeftHandPositions = rawLeftHandPositions ?? new Byte[ 0 ];
			RawRightHandPositions = rawRightHandPositions ?? new Byte[ 0 ];

			RawLeftHandRawPositions = new Byte[ 0 ];
			RawRightHandRawPositions = new Byte[ 0 ];
		}

		public T[] GetPositions<T>() where T : struct => ( OverridePositions ?? RawPositions ).ConvertToArray<T>();

		public T[] GetLeftHandRotations<T>() where T : struct => RawLeftHandRotations.ConvertToArray<T>();
		public T[] GetRightHandRotations<T>() where T : struct => RawRightHandRotations.ConvertToArray<T>();

		public T[] GetLeftHandPositions<T>() where T : struct => RawLeftHandPositions.ConvertToArray<T>();
		public T[] GetRightHandPositions<T>() where T : struct => RawRightHandPositions.ConvertToArray<T>();

		public T[] GetLeftHandRawPositions<T>() where T : struct => RawLeftHandRawPositions.ConvertToArray<T>();
		public T[] GetRightHandRawPositions<T>() where T : struct => RawRightHandRawPositions.ConvertToArray<T>();

		public override String ToString() => $"Id: {Id}, AnchorId: {AnchorId}, Positions: {String.Join( ", ", GetPositions<Single>() )}";

		/// <summary>
		/// Shared placeholder with id "Empty", a null anchor and zero position bytes.
		/// </summary>
		public static readonly Skeleton Empty = new Skeleton( 0, nameof( Empty ), null, new byte[ 0 ] );
	}
}
