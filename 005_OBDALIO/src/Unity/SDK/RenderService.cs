/*
 * Renders the scene from the viewpoints of remote cameras and serves the results as JPEG streams.
 * Each camera, keyed by id, address and port, gets one CameraRenderer built from
 * RenderCameraPrefab under this object. The renderer registers with the server's camera feed
 * client, takes that camera's field of view and pose, and queues the JPEG frames it receives. At
 * most FrameRate times a second it draws the newest frame as background, renders its camera
 * offscreen at that frame's size and adds the JPEG of the result to its RenderFeed. StopRendering
 * completes that feed, destroys the renderer and forgets it, so a later request builds a fresh
 * one.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace OBDALIO.Unity.SDK
{
  public sealed class RenderService : Singleton<RenderService>, IRenderService
  {
    public GameObject RenderCameraPrefab;
    public bool LogDroppedFrames;
    /// <summary>
    /// A layer bitmask: 0xFF selects layers 0 through 7.
    /// </summary>
    public LayerMask RenderCameraCullingMask = 0xFF;

    /// <summary>
    /// GetCameraRenderer sets CameraId, Address and Port right after adding this component, before
    /// Unity calls its Start.
    /// </summary>
    private class CameraRenderer : MonoBehaviour, ICameraFeedListener
    {
      /// <summary>
      /// Consumers block on this; it is completed when rendering stops, so a consumer's Take ends
      /// when the renderer is destroyed.
      /// </summary>
      public readonly BlockingCollection<byte[]> RenderFeed = new BlockingCollection<byte[]>();

      /// <summary>
      /// Filled by OnCameraFeedReceived and drained by Update; being concurrent, it lets the
      /// callback enqueue from another thread while Update dequeues.
      /// </summary>
      private readonly ConcurrentQueue<byte[]> _jpgFrames = new ConcurrentQueue<byte[]>();

      private Camera _camera;
      private CameraFeedClient _feedClient;
      private RawImage _backgroundImage;
      private float _lastFrame;

      private Texture2D _screenTexture;
      private Texture2D _backgroundJpgTexture;

      public string CameraId;
      public string Address;
      public int Port;
      public int FrameRate;
      public int Width;
      public int Height;
      public int JpgQuality;
      public Matrix4x4 Intrinsic;
      public Matrix4x4 Extrinsic;

      public void Start()
      {
        _camera = gameObject.EnsureComponent<Camera>();
        _backgroundImage = _camera.GetComponentInChildren<RawImage>();
        // Disabled so the camera draws only through the explicit Render call in Update.
        _camera.enabled = false;

        CameraFeedClient feedClient = ServiceManager.Server.GetCameraFeedClient(Address, Port);
        if (feedClient == null)
        {
          UnityThread.Log.Error($"Could not find camera feed client for {Address}:{Port}");
          // A disabled component gets no Update, so a renderer whose feed or camera is missing
          // never produces frames.
          enabled = false;
          return;
        }

        var info = feedClient.GetCameraInfo(CameraId);
        if (info == null)
        {
          UnityThread.Log.Error($"Could not find camera: {CameraId}@{Address}:{Port}");
          enabled = false;
          return;
        }
        Intrinsic = info.GetIntrisic();
        Extrinsic = info.GetExtrinsic();

        // These fixed values replace whatever the fields held before.
        FrameRate = 30;
        JpgQuality = 30;
        feedClient.Register(CameraId, this);
        _feedClient = feedClient;

        // A 1 by 1 placeholder; LoadImage resizes it to each decoded frame.
        _backgroundJpgTexture = new Texture2D(1, 1);

        transform.GetComponent<Camera>().fieldOfView = info.GetVerticalFOV();
        // Extrinsic maps world to camera coordinates, so its inverse places this camera at the
        // remote camera's pose.
        transform.SetLocalToWorld(Extrinsic.inverse);
      }

      public void Update()
      {
        // At 30 frames a second Update works at most once every 0.033 seconds and returns early in
        // between.
        float frameDuration = 1f / FrameRate;
        if (Time.time - _lastFrame < frameDuration)
        {
          return;
        }
        _lastFrame = Time.time;

        // drop all frames except the last one
        int dropCount = 0;
        // Keeps one frame: with 4 queued, 3 are dropped and the newest is rendered.
        while (_jpgFrames.Count > 1 && _jpgFrames.TryDequeue(out _))
        {
          dropCount++;
        }
        if (dropCount > 0 && Singleton<RenderService>.Instance.LogDroppedFrames)
        {
          Debug.LogError($"{GetType().Name} drop {dropCount} frames");
        }

        if (_jpgFrames.TryDequeue(out byte[] jpg))
        {
          _backgroundJpgTexture.LoadImage(jpg);

          Width = _backgroundJpgTexture.width;
          Height = _backgroundJpgTexture.height;
          // Sized to the incoming frame, so the output matches the remote image, with a 24-bit
          // depth buffer.
          RenderTexture tempTarget = RenderTexture.GetTemporary(Width, Height, 24);
          _camera.targetTexture = tempTarget;
          _backgroundImage.texture = _backgroundJpgTexture;

          // ReadPixels reads from the active render texture, so the previous one is saved here and
          // restored after reading.
          RenderTexture tempActive = RenderTexture.active;
          RenderTexture.active = _camera.targetTexture;
          _camera.Render();
          // Reallocated only when the frame size changes.
          if (!_screenTexture || _screenTexture.width != Width || _screenTexture.height != Height)
          {
            _screenTexture = new Texture2D(Width, Height);
          }
          _screenTexture.ReadPixels(new Rect(0, 0, Width, Height), 0, 0);
          _screenTexture.Apply();
          RenderTexture.active = tempActive;
          RenderTexture.ReleaseTemporary(tempTarget);

          // Once StopRendering has completed the feed, Add would throw InvalidOperationException,
          // so late frames are discarded.
          if (!RenderFeed.IsAddingCompleted)
          {
            RenderFeed.Add(_screenTexture.EncodeToJPG(JpgQuality));
          }
        }
      }

      /// <summary>
      /// Destroyed by StopRendering: the feed registration ends with the renderer.
      /// </summary>
      public void OnDestroy() => _feedClient?.Unregister(CameraId, this);

      /// <summary>
      /// Only queues the JPEG; decoding and rendering wait for Update.
      /// </summary>
      public void OnCameraFeedReceived(object sender, CameraFeedEventArgs e)
      {
        _jpgFrames.Enqueue(e.Jpg);
      }
    }

    /// <summary>
    /// Keys come from GetKey in the form cameraId@address:port; GetKey("a", "b", 1) gives "a@b:1".
    /// </summary>
    private readonly Dictionary<string, CameraRenderer> _rendererByCamId = new Dictionary<string, CameraRenderer>();

    private string GetKey(string cameraId, string address, int port)
    {
      return $"{cameraId}@{address}:{port}";
    }

    /// <summary>
    /// Builds the renderer on first request, so RenderCameraPrefab must hold a Camera and a
    /// RawImage in its children.
    /// </summary>
    private CameraRenderer GetCameraRenderer(string cameraId, string address, int port)
    {
      string key = GetKey(cameraId, address, port);
      if (!_rendererByCamId.TryGetValue(key, out CameraRenderer renderer))
      {
        GameObject cameraRendererGo = Instantiate(RenderCameraPrefab);
        cameraRendererGo.name = "CameraRenderer: " + cameraId;
        cameraRendererGo.transform.SetParent(transform);
        cameraRendererGo.GetComponent<Camera>().cullingMask = RenderCameraCullingMask;
        renderer = cameraRendererGo.AddComponent<CameraRenderer>();
        renderer.CameraId = cameraId;
        renderer.Address = address;
        renderer.Port = port;
        _rendererByCamId.Add(key, renderer);
      }
      return renderer;
    }

    public BlockingCollection<byte[]> GetFeed(string cameraId, string address, int port)
    {
      // Creates the renderer if none exists yet for this key.
      return GetCameraRenderer(cameraId, address, port).RenderFeed;
    }

    public BlockingCollection<byte[]> StartRendering(string cameraId, string address, int port,
        int width, int height, int frameRate, int jpgQuality)
    {
      string key = GetKey(cameraId, address, port);
      print($"{GetType().Name} initializing rendering for camera: {key}");

      CameraRenderer renderer = GetCameraRenderer(cameraId, address, port);

      print($"{GetType().Name} rendering for camera: {key} started successfully!");
      return renderer.RenderFeed;
    }

    public void StopRendering(string cameraId, string address, int port)
    {
      string key = GetKey(cameraId, address, port);
      print($"{GetType().Name} stopping rendering for camera: {key}");

      // An unknown key makes GetCameraRenderer build a renderer, which is then torn down at once.
      CameraRenderer renderer = GetCameraRenderer(cameraId, address, port);
      // Completing before Destroy wakes consumers blocked on Take.
      renderer.RenderFeed.CompleteAdding();
      Destroy(renderer.gameObject);
      // Dropping the key makes the next StartRendering or GetFeed build a new renderer with a new
      // feed.
      _rendererByCamId.Remove(key);

      print($"{GetType().Name} rendering for camera: {key} stopped successfully!");
    }
  }
}
