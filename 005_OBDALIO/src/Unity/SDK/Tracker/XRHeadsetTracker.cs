/*
 * Publishes each connected XR device's headset pose, expressed in that device's spatial-anchor
 * space, as object transforms. Once the service manager has a server, registration changes keep
 * one Tracker per XR device. Each Tracker runs a background gRPC loop that streams the anchor's
 * world-to-local matrix and the main camera's local-to-world matrix. Update multiplies the two
 * latest matrices per device, decomposes the result, hands it to ObjectTransformConsumer, and can
 * append each pose to a per-device text file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using System.Threading;
using System.Threading.Tasks;
using OBDALIO.Core;
using OBDALIO.GRPC.DGS;
using OBDALIO.Unity.SDK.Clients;
using Grpc.Core;
using Vector3 = UnityEngine.Vector3;
using Quaternion = UnityEngine.Quaternion;

namespace OBDALIO.Unity.SDK.Tracker
{
    using AnchorService = GRPC.DGS.AnchorService;
    using UnityService = GRPC.DGS.UnityService;

    /// <summary>
    /// Tracks the headset position of connected XR devices in spatial anchor coordinates.
    /// Add this script to an empty GameObject in your scene to start tracking.
    /// </summary>
    public sealed class XRHeadsetTracker : Singleton<XRHeadsetTracker>
    {
        /// <summary>
        /// Holds the latest two matrices for one device. The background streaming task writes them
        /// and Update reads them each frame; both stay identity until the first messages arrive,
        /// which puts the headset at the anchor origin.
        /// </summary>
        class Tracker
        {
            public Device Device { get; private set; }
            public Matrix4x4 WorldToAnchor;
            public Matrix4x4 CameraToWorld;
            private CancellationTokenSource _cts;

            public Tracker(Device device)
            {
                Device = device;
                WorldToAnchor = Matrix4x4.identity;
                CameraToWorld = Matrix4x4.identity;

                // Starts the streaming loop on a pool thread; the continuation logs the task's
                // exception if the task faults.
                Task.Factory.StartNew(ConsumeTransform).ContinueWith(e =>
                {
                    if( e.IsFaulted )
                    {
                        Debug.LogError( e.Exception.Message );
                    }
                });

                _cts = new CancellationTokenSource();
            }

            /// <summary>
            /// Cancels the stream if the tracker is collected without Stop having been called.
            /// </summary>
            ~Tracker()
            {
                _cts?.Cancel();
            }

            /// <summary>
            /// Cancelling ends the pending MoveNext, after which the loop exits and the stop
            /// message is logged.
            /// </summary>
            public void Stop()
            {
                _cts.Cancel();
            }

            private async void ConsumeTransform()
            {
                try
                {
                    AnchorService.AnchorServiceClient serviceClient  = Device.AnchorClient;
                    UnityService.UnityServiceClient serviceClientOld = Device.UnityClient;

                    // Only the first anchor id the device reports is used; an empty list throws,
                    // which is caught below and ends this tracker's loop.
                    AnchorIdsReply anchorIds = await serviceClient.GetAnchorIdsAsync( new Empty() );
                    ObjectIdMessage anchorId = await serviceClientOld.FindAnchorGameObjectAsync( new AnchorRequest(){
                        AnchorId = anchorIds.AnchorIds.First()
                    } );
                    ObjectIdMessage cameraId = await serviceClientOld.GetMainCameraAsync( new Empty() );

                    var anchorTracking = serviceClientOld.StreamTransform( new GetTransformRequest(){
                        GameObjectId = anchorId.Id,
                        Type = TransformTypes.WorldToLocalMatrix
                    });

                    var cameraTracking = serviceClientOld.StreamTransform( new GetTransformRequest(){
                        GameObjectId = cameraId.Id,
                        Type = TransformTypes.LocalToWorldMatrix
                    });

                    // The two streams are read in lockstep, one anchor matrix and then one camera
                    // matrix; the loop ends when either stream finishes or the token is cancelled.
                    while( await anchorTracking.ResponseStream.MoveNext( _cts.Token ) )
                    {
                        // Each message's bytes are reinterpreted as floats and shaped into a
                        // Matrix4x4.
                        WorldToAnchor = anchorTracking.ResponseStream.Current.Value.ToByteArray().ConvertToArray<float>().ToMatrix4x4();

                        if( !await cameraTracking.ResponseStream.MoveNext( _cts.Token ) ) break;

                        CameraToWorld = cameraTracking.ResponseStream.Current.Value.ToByteArray().ConvertToArray<float>().ToMatrix4x4();
                    }

                }
                catch( Exception e )
                {
                    UnityThread.Log.Info("Error: " + e.Message + ", Stack: " + e.StackTrace);
                }

                UnityThread.Log.Info("Tracker for " + Device.Descriptor.Name + " stopped.");
            }
        }

        public bool ExportToFile = false;
        /// <summary>
        /// Folder the exported files are written to.
        /// </summary>
        public string FilePath;


        /// <summary>
        /// Keyed by Device, so the lookups and the Except below rely on Device equality.
        /// </summary>
        private readonly Dictionary<Device, Tracker> _trackerByDevice = new Dictionary<Device, Tracker>();
        private DateTime _startTime;
        /// <summary>
        /// The server the registration hook was last attached to, so that re-enabling does not
        /// attach a second hook to the same server.
        /// </summary>
        private object _hookedServer;

        /// <summary>
        /// The handler unsubscribes itself so that it runs only once per enable; the registration
        /// hook is attached only once per server.
        /// </summary>
        private void OnServiceManager_Started(object sender, EventArgs e)
        {
            Singleton<ServiceManager>.Instance.OnStarted -= OnServiceManager_Started;
            
            if (!ReferenceEquals(_hookedServer, ServiceManager.Server))
            {
                _hookedServer = ServiceManager.Server;
                ServiceManager.Server.OnRegistrationChanged += (ss,ee) => UnityThread.InvokeOnUpdate(OnRegistrationChanged);
            }
            // Runs once now to pick up devices that registered before the hook existed.
            OnRegistrationChanged();
        }

        private void OnRegistrationChanged()
        {
            // The registration hook stays attached after disable or destroy, so this guard makes
            // later callbacks do nothing; !this is Unity's destroyed-object check.
            if (!this || !isActiveAndEnabled) return;
            Device[] xrDevices = ServiceManager.Server.Devices.Where( d => d.IsXRDevice ).ToArray();
            foreach (var device in xrDevices)
            {
                if (!_trackerByDevice.ContainsKey(device))
                {
                    _trackerByDevice.Add(device, new Tracker(device));
                }
            }

            // Devices no longer registered as XR have their stream cancelled before they are
            // removed.
            var toRemove = _trackerByDevice.Keys.Except(xrDevices).ToArray();
            foreach(var device in toRemove)
            {
                _trackerByDevice[device].Stop();
                _trackerByDevice.Remove(device);
            }
        }

        void Clear()
        {
            // Iterates over a copy of the keys, because removing from a Dictionary while
            // enumerating it throws.
            foreach (Device p in _trackerByDevice.Keys.ToArray())
            {
                _trackerByDevice[p].Stop();
                _trackerByDevice.Remove(p);
            }
        }

        void OnEnable()
        {
            // The start time names this session's export files.
            _startTime = DateTime.Now;
            
            Singleton<ServiceManager>.Instance.OnStarted += OnServiceManager_Started;
            // If a server already exists, the handler runs right away instead of waiting for
            // OnStarted.
            if (ServiceManager.Server != null) OnServiceManager_Started(Singleton<ServiceManager>.Instance, EventArgs.Empty);
        }

        void OnDisable()
        {
            if(Singleton<ServiceManager>.Instance) Singleton<ServiceManager>.Instance.OnStarted -= OnServiceManager_Started;
            Clear();
        }

        void OnDestroy()
        {
            Clear();
        }

        void Update()
        {
            // Update transforms for each player from the ones we're tracking.
            foreach (Tracker tracker in _trackerByDevice.Values)
            {
                Vector3 t;
                Quaternion r;
                Vector3 s;
                // Camera-local to world, then world to anchor: the product gives the headset pose
                // in anchor space.
                Matrix4x4 cameraTransform = tracker.WorldToAnchor * tracker.CameraToWorld;

                cameraTransform.Decompose(out t,out r, out s);
                // The device id and the label "XR" identify the headset to the consumer.
                ObjectTransform xrHeadset = new ObjectTransform(tracker.Device.Id, "XR", t, r, s);

                Singleton<ObjectTransformConsumer>.Instance.OnObject( xrHeadset );

                // Write the transforms to file
                if (ExportToFile) WriteToFile(tracker, t,r);
            }
        }

        /// <summary>
        /// Appends one comma-separated line: Time.time, the position x, y, z, then the Euler angles
        /// x, y, z in degrees. The file name is the device name plus the session start year, month,
        /// day, hour and minute, so each enable gets its own file unless two start in the same
        /// minute.
        /// </summary>
        private void WriteToFile(Tracker trackers, Vector3 t, Quaternion r)
        {
            Vector3 rEuler = r.eulerAngles;
            string aLine = string.Format("{0},{1},{2},{3},{4},{5},{6}\n",Time.time,t.x,t.y,t.z,rEuler.x,rEuler.y,rEuler.z);
            File.AppendAllText(Path.Combine(FilePath,trackers.Device.Descriptor.Name + string.Format("_{0}-{1:00}_{2:00}-{3:00}-{4:00}.txt",_startTime.Year,_startTime.Month,_startTime.Day,_startTime.Hour,_startTime.Minute)), aLine); 
        } 
    }
}
