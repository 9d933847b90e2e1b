/*
 * Represents one remote device described by a ComponentDescriptor and reaches it through a single
 * insecure gRPC channel that several generated service clients share. The game, Unity and camera
 * clients are created lazily on first use and log when that happens, while the anchor client is
 * built in the constructor. Platform checks classify the device as mobile or XR from its
 * descriptor. The helper methods chain blocking calls across the Unity and anchor services.
 */
using System.Linq;
using OBDALIO.GRPC;
using OBDALIO.GRPC.DGS;
using OBDALIO.GRPC.OMS;
using AnchorRequest = OBDALIO.Core.AnchorRequest;
using Empty = OBDALIO.Core.Empty;
using Grpc.Core;

namespace OBDALIO.Unity.SDK.Clients
{
    using System;
    using OBDALIO.Core;
    using GameService = GRPC.DGS.GameService;
    using UnityService = GRPC.DGS.UnityService;
    using CameraService = GRPC.DGS.CameraService;
    using AnchorService = GRPC.DGS.AnchorService;

    public sealed class Device
    {
        /// <summary>
        /// Platforms counted as XR; IsXRDevice also excludes anything that IsMobileDevice matches.
        /// </summary>
        public static readonly PlatformType[] XRDeviceTypes = new[]
        {
            PlatformType.MetaQuest
        };

        readonly Lazy<GameService.GameServiceClient> _gameClient;
        readonly Lazy<UnityService.UnityServiceClient> _unityClient;
        readonly Lazy<CameraService.CameraServiceClient> _cameraService;
        readonly Lazy<AnchorService.AnchorServiceClient> _anchorClient;

        public bool IsLocalDevice { get; private set; }
        public ComponentDescriptor Descriptor { get; private set; }
        public string Id => Descriptor.Id;
        public string Address => Descriptor.Ip;
        public int Port => Descriptor.Port;
        public PlatformType Platform => Descriptor.Platform;

        public bool IsXRDevice => XRDeviceTypes.Contains(Platform) && !IsMobileDevice;
        /// <summary>
        /// A device counts as mobile if its platform is Android or its descriptor name contains the
        /// fixed substring, so a device on a listed XR platform can still count as mobile and
        /// therefore not as XR.
        /// </summary>
        public bool IsMobileDevice => Platform == PlatformType.Android || Descriptor.Name.Contains("Galaxy");
        public string EndPoint => string.Format("{0}:{1}", Address, Port);
        public Channel Channel { get; private set; }
        public GameService.GameServiceClient GameClient => _gameClient.Value;
        public UnityService.UnityServiceClient UnityClient => _unityClient.Value;
        public CameraService.CameraServiceClient CameraClient => _cameraService.Value;
        public AnchorService.AnchorServiceClient AnchorClient { get; private set; }

        void Log(string msg)
            => UnityThread.Log.Info($"DeviceClient - {Descriptor.Name}@{EndPoint}: {msg}");

        public Device(bool isLocalDevice, ComponentDescriptor descriptor)
        {
            IsLocalDevice = isLocalDevice;
            Descriptor = descriptor;
            // There is one channel per device, built from the descriptor's IP and port, and every
            // service client below shares it.
            Channel = new Channel(descriptor.Ip, descriptor.Port, ChannelCredentials.Insecure);
            
            _gameClient = new Lazy<GameService.GameServiceClient>(() =>
            {
                Log("Connecting to GameService.");
                return new GameService.GameServiceClient(Channel);
            });

            _unityClient = new Lazy<UnityService.UnityServiceClient>(() =>
            {
                Log("Connecting to UnityService.");
                return new UnityService.UnityServiceClient(Channel);

            });

            _cameraService = new Lazy<CameraService.CameraServiceClient>(() =>
            {
                Log("Connecting to CameraService.");
                return new CameraService.CameraServiceClient(Channel);
            });

            AnchorClient = new AnchorService.AnchorServiceClient(Channel);
        }

        /// <summary>
        /// Asks the device for its main camera's id and then for its anchor ids; if there are none,
        /// it returns the camera's local-to-world matrix bytes straight away. Otherwise the first
        /// anchor id is resolved to a game object and its transform is requested too, and the
        /// camera's matrix bytes are what is returned in both cases. Every step is a blocking call,
        /// and the first use of UnityClient creates that client and logs it.
        /// </summary>
        public byte[] GetMainCameraLocalToWorldMatrix()
        {
            var idMessage = UnityClient.GetMainCamera(new Empty());
            var mainCamGoId = idMessage.Id;
            var anchorIdMessage = AnchorClient.GetAnchorIds(new Empty());
            if (anchorIdMessage.AnchorIds.Count == 0)
                return UnityClient.GetTransform(new GetTransformRequest() {GameObjectId = mainCamGoId, Type = TransformTypes.LocalToWorldMatrix}).Value.ToByteArray();
            var anchorId = anchorIdMessage.AnchorIds[0];
            var anchorGoId = UnityClient.FindAnchorGameObject(new AnchorRequest() {AnchorId = anchorId}).Id;
            var objMatrix = UnityClient.GetTransform(new GetTransformRequest() {GameObjectId = mainCamGoId, Type = TransformTypes.LocalToWorldMatrix});
            var mapMatrix = UnityClient.GetTransform(new GetTransformRequest() {GameObjectId = anchorGoId, Type = TransformTypes.LocalToWorldMatrix});
            return objMatrix.Value.ToByteArray();
        }
        /// <summary>
        /// Sends an empty StartRecordingRequest and creates the camera client on first use.
        /// </summary>
        public void StartRecording() {
            var message = new StartRecordingRequest();
            CameraClient.StartRecording(message);
        }
    }
}
