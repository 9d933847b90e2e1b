/*
 * Holds one camera recording mode as six read-only fields. Instances compare and hash by value,
 * print as a compact label, and convert to the gRPC VideoRecordingSettings message.
 */
#pragma warning disable 1591

using OBDALIO.Core;
using OBDALIO.GRPC.DGS;

namespace OBDALIO.Unity.SDK
{
	public sealed class VideoRecordingSetting
	{
		public readonly string CameraId;
		public readonly int Width;
		public readonly int Height;
		public readonly int FrameRate;
		public readonly LensFacing LensFacing;
		public readonly bool IsHighSpeed;

		public VideoRecordingSetting(string cameraId, int width, int height, int frameRate, LensFacing lensFacing, bool isHighSpeed)
		{
			CameraId = cameraId;
			Width = width;
			Height = height;
			FrameRate = frameRate;
			LensFacing = lensFacing;
			IsHighSpeed = isHighSpeed;
		}

		/// <summary>
		/// Compares all six fields through null-conditional access, so two nulls are equal. A null
		/// and a non-null are unequal, because the non-null side yields values where the null side
		/// yields nulls.
		/// </summary>
		public static bool Equals(VideoRecordingSetting a, VideoRecordingSetting b) => a?.CameraId == b?.CameraId && a?.Width == b?.Width && a?.Height == b?.Height && a?.FrameRate == b?.FrameRate && a?.LensFacing == b?.LensFacing && a?.IsHighSpeed == b?.IsHighSpeed;
		public override bool Equals(object obj) => Equals(this, obj as VideoRecordingSetting);
		/// <summary>
		/// Hashes the same six fields that Equals compares.
		/// </summary>
		public override int GetHashCode() => this.GetHashCode(CameraId, Width, Height, FrameRate, LensFacing, IsHighSpeed);
		/// <summary>
		/// Example: id "0" with 1920, 1080, 30 and not high speed prints as 0(&lt;lens&gt;):
		/// 1920x1080@30. A high-speed mode adds HS after the frame rate.
		/// </summary>
		public override string ToString() => $"{CameraId}({LensFacing}): {Width}x{Height}@{FrameRate}{(IsHighSpeed ? "HS" : "")}";
		internal VideoRecordingSettings ToGRPC() => new VideoRecordingSettings()
		{
			CameraId = CameraId,
			Width = Width,
			Height = Height,
			FrameRate = FrameRate,
			LensFacing = LensFacing,
			IsHighSpeed = IsHighSpeed,
		};
	}
}

#pragma warning restore 1591
