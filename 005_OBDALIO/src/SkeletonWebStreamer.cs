/*
 * Streams the local pose of each visible person's bones over TCP. A main-thread coroutine
 * serializes the transforms into _buffer each frame, snapshots it into _frame and signals
 * _resetEvent; a pool-thread loop connects with retries, sends the validation token once, then for
 * each signal sends a 4-byte length and the frame. OnEnable creates the token source both loops
 * watch, and OnDisable cancels it. A frame is one person-count byte, then per person BoneCount
 * groups of seven floats: position x, y, z and rotation x, y, z, w.
 */
using OBDALIO.Unity.SDK;
using System;
using System.Collections;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

public class SkeletonWebStreamer : Singleton<SkeletonWebStreamer>
{
    public string HostUri = "skeleton-web-server.example";
    public int Port = 13000;

    private TcpClient _tcpClient;
    private float[] _floatArray;
    private byte[] _buffer;
    // A copy of the last serialized buffer, which the sender reads while the main thread writes
    // the next frame into _buffer.
    private byte[] _frame;

    private NetworkStream _networkStream;
    private CancellationTokenSource _cts;

    private AutoResetEvent _resetEvent = new AutoResetEvent(false);

    /// <summary>
    /// Each person takes 93 × 7 = 651 floats, 2604 bytes, in a frame.
    /// </summary>
    const int BoneCount = 93, ValuesPerPerson = BoneCount * 7;
    // Placeholder for the server's validation token.
    const ulong ValidationToken = 0UL;
    static readonly byte[] InitialValidationToken = BitConverter.GetBytes(ValidationToken);

    void OnEnable()
    {
        _floatArray = new float[ValuesPerPerson];
        // Room for one person plus the count byte; SerializeTransforms enlarges both arrays for
        // more persons and never shrinks them.
        _buffer = new byte[ BoneCount * 7 * 4 + 1 ];
        _buffer[ 0 ] = 0;
        _cts = new CancellationTokenSource();

        StartCoroutine(SerializationLoop());
        _ = Task.Run(() => SendSkeletonAsyncLoop());
    }

    void OnDisable()
    {
        _cts?.Cancel();
        StopAllCoroutines();
    }

    /// <summary>
    /// The default hostname and port apply only when a caller omits them; the send loop passes
    /// HostUri and Port.
    /// </summary>
    public async Task<bool> TryConnectAsync(string hostname = "127.0.0.1", int port = 13000)
	{
        var cts = _cts;
		_tcpClient = new();
        _tcpClient.NoDelay = true;

        while ( !_tcpClient.Connected && !cts.IsCancellationRequested )
        // Loop till connected. Must be connected before the loop iteration completes.
        {
            try
            {
                Debug.Log( $"Trying to connect to [{hostname}:{port}]" );

                // Fire and forget in a loop until we connect to the server.
                await _tcpClient.ConnectAsync( hostname, port );
            }
            catch( SocketException ) { /* No big deal! Keep trying. */ }
            catch( Exception ex )
            {
                Debug.LogError( $"Failed in TryConnect. Error: {ex.Message}, Stack: {ex.StackTrace}" );
            }

            if ( !_tcpClient.Connected ) await Task.Delay( 1000 );
        }

        if ( cts.IsCancellationRequested == false )
        {
            Debug.Log( $"Connected." );
            _networkStream = _tcpClient.GetStream();
            // The token goes out once per connection, before any frame, with a blocking write.
            _networkStream.Write( InitialValidationToken, 0, InitialValidationToken.Length );
            Debug.Log("Initial token sent successfully!");
        }
        else
        {
            Debug.Log( $"Connection was cancelled by the user." );
        }

        return true;
	}

    void SerializeTransforms()
    {
        try
        {
            var nonNullPersons = Singleton<SkeletonConsumer>.Instance.Persons.Where(p => p.IsModelVisible).ToArray();
            int lengths = nonNullPersons.Length, newSize = ValuesPerPerson * lengths;
            if (lengths > 0)
            {
                if (_floatArray.Length < newSize)
                {
                    _floatArray = new float[ newSize ];
                    _buffer = new byte[ newSize * 4 + 1 ];
                }

                // The visible-person count goes in the first byte, which the sender reads back to
                // size the message.
                _buffer[ 0 ] = (byte)lengths;

                for (int k = 0; k < lengths; ++k)
                {
                    int globalOffset = ValuesPerPerson * k;

                    var localToParentTransforms = nonNullPersons[k].RootBoneDFS;
                    // Bone i of person k starts at float 651 × k + 7 × i; bone 2 of person 1
                    // starts at 665.
                    for (int l = localToParentTransforms.Length, i = 0; i < l; ++i)
                    {
                        int offset = globalOffset + (i * 7);

                        // Negating the x position and the y and z rotation parts mirrors each pose
                        // along the x axis.
                        _floatArray[offset + 0] = -localToParentTransforms[i].localPosition.x;
                        _floatArray[offset + 1] = localToParentTransforms[i].localPosition.y;
                        _floatArray[offset + 2] = localToParentTransforms[i].localPosition.z;
                        _floatArray[offset + 3] = localToParentTransforms[i].localRotation.x;
                        _floatArray[offset + 4] = -localToParentTransforms[i].localRotation.y;
                        _floatArray[offset + 5] = -localToParentTransforms[i].localRotation.z;
                        _floatArray[offset + 6] = localToParentTransforms[i].localRotation.w;
                    }
                }

                // Copies the whole float array, so bytes past the visible persons may hold earlier
                // data; the sender cuts the frame to the count in byte 0.
                Buffer.BlockCopy(_floatArray, 0, _buffer, 1, _buffer.Length - 1);
            }
            else _buffer[0] = 0;
        }
        catch (Exception ex)
        {
            LogError($"Exception: {ex}", nameof(SerializeTransforms));
        }
    }

    IEnumerator SerializationLoop()
    {
        while (!_cts.IsCancellationRequested)
        {
            SerializeTransforms();
            _frame = (byte[])_buffer.Clone();

            _resetEvent.Set();

            yield return new WaitForEndOfFrame();
        }
    }

    async Task SendSkeletonAsyncLoop()
    {
        // Each enable's loop keeps the token of that enable, so after a disable and enable the
        // earlier loop ends instead of connecting and sending beside the new one.
        var cts = _cts;
        while (!cts.IsCancellationRequested)
        {
            await TryConnectAsync( HostUri, Port );
            // The inner loop ends once _tcpClient reports not connected, and the outer loop then
            // connects a new client.
            while ( _tcpClient.Connected && !cts.IsCancellationRequested )
            {
                try
                {
                    // Blocks a pool thread until the next frame has been serialized, or until a
                    // disable, which stops the serialization loop, cancels this loop.
                    WaitHandle.WaitAny( new[] { _resetEvent, cts.Token.WaitHandle } );
                    if ( cts.IsCancellationRequested ) break;

                    // AutoResetEvent holds one signal, so frames made during a send collapse and
                    // only the newest _frame goes out.
                    var frame = _frame;
                    // Two persons give 2 × 651 × 4 + 1 = 5209 bytes; an empty frame still sends a
                    // length of 1 and the zero byte. The prefix from BitConverter uses the
                    // machine's byte order.
                    int byteCount = frame[ 0 ] * ValuesPerPerson * 4 + 1;
                    await _networkStream.WriteAsync( BitConverter.GetBytes( byteCount ), 0, 4, cts.Token );
                    if ( !cts.IsCancellationRequested )
                    {
                        await _networkStream.WriteAsync( frame, 0, byteCount, cts.Token );
                    }
                }
                catch ( Exception ex )
                {
                    Debug.LogError( $"Failed in send skeleton loop. Error: {ex.Message}, Stack: {ex.StackTrace}" );
                }
            }
        }
    }
}
