// Stands in for the vision server's tracking input: the frames file that the stand-in plays back
// in place of cameras and detection. One JSON object a line: a camera ({"camera":{...}}) or a
// frame ({"t":seconds,"skeletons":[...],"objects":[...],"markers":[...]}). Positions are metres
// (x, y, z, y up), keypoints in the order of 005's Keypoints enum.
using System.Diagnostics;
using System.Text.Json;

namespace CvsServer;

sealed class CameraLine
{
    public string Id { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }
    public int Fps { get; set; }
    /// <summary>4x4, row by row, as CvsCameraInfo carries it.</summary>
    public float[] Intrinsic { get; set; }
    /// <summary>World to camera, 4x4, row by row.</summary>
    public float[] Extrinsic { get; set; }
    public float[] Distortion { get; set; }
}

sealed class SkeletonLine
{
    public string Id { get; set; }
    public float[] Positions { get; set; }
    public float[] Confidence { get; set; }
}

sealed class ObjectLine
{
    public string Id { get; set; }
    public string Name { get; set; }
    public float[] Position { get; set; }
    public float[] Rotation { get; set; }
    public string[] Markers { get; set; }
}

sealed class MarkerLine
{
    public string Id { get; set; }
    public string Type { get; set; }
    public float[] Position { get; set; }
    public float Radius { get; set; }
}

sealed class FrameLine
{
    public CameraLine Camera { get; set; }
    public double? T { get; set; }
    public SkeletonLine[] Skeletons { get; set; } = [];
    public ObjectLine[] Objects { get; set; } = [];
    public MarkerLine[] Markers { get; set; } = [];
}

/// <summary>
/// The file's cameras and frames, and one clock that plays the frames in time order at the
/// file's times, looping; every stream and GetSkeleton read it.
/// </summary>
sealed class Frames
{
    readonly Stopwatch _clock = Stopwatch.StartNew();
    readonly double _period;
    readonly DateTimeOffset _started = DateTimeOffset.UtcNow;

    public readonly CameraLine[] Cameras;
    public readonly FrameLine[] Items;

    public Frames(string path)
    {
        var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
        var lines = File.ReadLines(path).Where(l => !string.IsNullOrWhiteSpace(l))
            .Select(l => JsonSerializer.Deserialize<FrameLine>(l, options)).ToArray();
        Cameras = lines.Where(l => l.Camera != null).Select(l => l.Camera).ToArray();
        Items = lines.Where(l => l.T.HasValue).OrderBy(l => l.T.Value).ToArray();
        if (Items.Length == 0) throw new InvalidDataException($"{path} holds no frames.");
        // A loop lasts from the first frame to one frame interval past the last.
        var span = Items[^1].T.Value - Items[0].T.Value;
        _period = span + (Items.Length > 1 ? span / (Items.Length - 1) : 1.0 / 30);
    }

    /// <summary>
    /// The frame playing now, as a step that grows across loops, and the seconds until the next.
    /// </summary>
    public (long Step, FrameLine Frame, double Wait) Now()
    {
        var elapsed = _clock.Elapsed.TotalSeconds;
        var loop = (long)(elapsed / _period);
        var into = elapsed - loop * _period + Items[0].T.Value;
        var i = Array.FindLastIndex(Items, f => f.T.Value <= into);
        var next = i + 1 < Items.Length ? Items[i + 1].T.Value : Items[0].T.Value + _period;
        return (loop * Items.Length + i, Items[i], next - into);
    }

    /// <summary>Seconds since the Unix epoch at which the frame of this step was captured.</summary>
    public double CaptureTime(long step) =>
        _started.ToUnixTimeMilliseconds() / 1000.0 + step / Items.Length * _period + Items[step % Items.Length].T.Value - Items[0].T.Value;

    /// <summary>
    /// Calls send once for each frame from now on, in time order, until the token is cancelled.
    /// </summary>
    public async Task Play(Func<long, FrameLine, Task> send, CancellationToken token)
    {
        long last = -1;
        while (!token.IsCancellationRequested)
        {
            var (step, frame, wait) = Now();
            if (step != last) await send(step, frame);
            last = step;
            await Task.Delay(TimeSpan.FromSeconds(Math.Max(wait, 0.001)), token).ContinueWith(_ => { });
        }
    }
}
