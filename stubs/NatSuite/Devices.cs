// Stand-in for the NatSuite camera-device plug-in (NatSuite.Devices: MediaDeviceQuery,
// ICameraDevice, CameraDevice, and the Doc attribute of NatSuite.Devices.Internal): plain. The
// query finds one generic camera; that camera keeps what is set on it, and once running its
// preview is a blank placeholder texture of the requested preview resolution.
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace NatSuite.Devices
{
    public interface ICameraDevice
    {
        (int width, int height) previewResolution { get; set; }
        int frameRate { get; set; }
        Task<Texture2D> StartRunning();
        void StopRunning();
    }

    public class CameraDevice : ICameraDevice
    {
        public (int width, int height) previewResolution { get; set; } = (1280, 720);
        public int frameRate { get; set; } = 30;
        public float exposureBias { get; set; }
        public bool exposureLock { get; set; }
        public (float min, float max) exposureRange => (-2f, 2f);
        public bool focusLock { get; set; }

        public Task<Texture2D> StartRunning() => Task.FromResult(new Texture2D(previewResolution.width, previewResolution.height));

        public void StopRunning() { }
    }

    public sealed class MediaDeviceQuery
    {
        public static class Criteria
        {
            public static readonly Predicate<ICameraDevice> GenericCameraDevice = device => device is CameraDevice;
        }

        readonly ICameraDevice[] _devices;

        public MediaDeviceQuery(Predicate<ICameraDevice> criterion)
        {
            _devices = new ICameraDevice[] { new CameraDevice() }.Where(d => criterion(d)).ToArray();
        }

        public ICameraDevice currentDevice => _devices.FirstOrDefault();
    }
}

namespace NatSuite.Devices.Internal
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DocAttribute : Attribute
    {
        public DocAttribute(string descriptionKey) { }
    }
}
