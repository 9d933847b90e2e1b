/*
 * Wraps the generated Calibration gRPC client over a single insecure channel to one address and
 * port, and exposes camera calibration and capture-bounds calls on it. The channel and client are
 * built in the constructor. Disconnect is also reached from Dispose and from the finalizer; it
 * starts a channel shutdown and drops the client, so the calibration calls only work before it
 * runs.
 */
using OBDALIO.Core;
using OBDALIO.GRPC.CVS;
using Grpc.Core;

namespace OBDALIO.Unity.SDK.Clients
{
    public class CalibrationClient
    {
        Channel _channel;
        Calibration.CalibrationClient _client;
        public Calibration.CalibrationClient Client => _client;
        public string Address { get; private set; }
        public int Port { get; private set; }
        public string EndPoint => string.Format("{0}:{1}", Address, Port);
        /// <summary>
        /// Idle counts as connected as well as Ready, since a channel that has not been used yet,
        /// or has gone quiet, reports Idle.
        /// </summary>
        public bool IsConnected => _channel?.State == ChannelState.Ready || _channel?.State == ChannelState.Idle;

        ~CalibrationClient() {
            Dispose();
        }

        public void Dispose() => Disconnect();

        public void Disconnect() {
            // The shutdown is not awaited, so a failure shows up only as an error logged from the
            // continuation.
            _channel?.ShutdownAsync().ContinueWith(t => {
                if (t.IsFaulted) UnityThread.Log.Error($"{GetType().Name}: Failed shuting down channel");
            });

            _client = null;
        }

        public CalibrationClient(string address, int port)
        {
            Address = address;
            Port = port;
            _channel = new Channel(EndPoint, ChannelCredentials.Insecure);
            _client = new Calibration.CalibrationClient(_channel);
        }

        public void StartCameraCalibration()
            => _client.RunCameraCalibration(new DeviceInfo());

        public void StopCameraCalibration()
            => _client.RunCameraCalibration(new DeviceInfo());

        public void StartDeviceCalibration()
        {

        }
        public void StopDeviceCalibration()
        {

        }

        /// <summary>
        /// This is a blocking unary call, and the reply's center and extents come back as a tuple.
        /// </summary>
        public (Vector3 c, Vector3 ext) GetCaptureBounds()
        {
            var cap = _client.GetCaptureBounds(new Empty());
            return (cap.Center, cap.Extents);
        }

        public void SetCaptureBoundsAsync(Vector3 center, Vector3 extents)
        {
            var cb = new BoundInfo();
            cb.Center = center;
            cb.Extents = extents;
            _client.SetCaptureBoundsAsync(cb);
        }
    }
}
