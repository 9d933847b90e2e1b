using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OBDALIO.GRPC.OMS;
using Grpc.Core;
using OBDALIO.Core;

namespace OBDALIO.Discovery
{
    /// <summary>
    /// One listener per client ListenToComponents stream. It pushes every container change to that
    /// client until disposed.
    /// </summary>
    public class ComponentListener : StreamContainer
    {
        private readonly object _lock = new object();
        private IComponentContainer _componentContainer;

        private IServerStreamWriter<ComponentsChanged> _responseStream;
        private bool _isDisposed = false;
        private Task _pendingWrite = Task.CompletedTask;

        public ComponentListener(IComponentContainer componentContainer, IServerStreamWriter<ComponentsChanged> responseStream)
        {
            _responseStream = responseStream;
            _componentContainer = componentContainer;
            // Subscribing before sending the snapshot means a change that happens in between is
            // not lost, though it may arrive twice.
            _componentContainer.CollectionChanged += OnCollectionChanged;

            SendComponents(ComponentChangedType.ComponentAdded, _componentContainer.Components);
        }

        private void SendComponents(ComponentChangedType type, IEnumerable<ComponentDescriptor> components)
        {
            // Nothing is sent for an empty list. A client connecting to an empty container gets no
            // first message until something is added.
            if (components == null || !components.Any()) return;

            var message = new ComponentsChanged()
            {
                Type = type
            };

            message.Components.AddRange(components);
            try
            {
                // Fire and forget. Writes are chained so that only one is pending on the stream at a time.
                lock (_lock)
                {
                    var stream = _responseStream;
                    if (stream == null) return;
                    _pendingWrite = _pendingWrite.ContinueWith(_ => _isDisposed ? Task.CompletedTask : stream.WriteAsync(message)).Unwrap();
                    _pendingWrite.ContinueWith(this.PostStreamTaskCheck);
                }
                // Accessing WriteAsync(message).IsFaulted can result in .NET falling over on 
                // an unobserved exception in a task that did fail
                // despite us having a catch clause in our call to WriteAsync.
                // So we no longer inspect the returned task here.
            }
            catch (System.InvalidOperationException)
            {
                // Disposing of this component listener externally will do the following:
                //  * It dispose gRPC's client_call_streaming_handler_complete in AsyncStreamWriter
                //  * The gRPC function call that created this ComponentListener will return
                //  * @ this point program flow continues in the caller code
                Dispose(DisposalReason.StreamTaskFailed);
            }
        }

        private void OnCollectionChanged(object sender, ComponentChangedEventArgs e) => SendComponents(e.Type, e.Components);

        public override void Dispose(DisposalReason reason)
        {
            // The flag under _lock makes a second call a no-op. This stops the completion source
            // from being set twice, which would throw.
            lock (_lock)
            {
                if (_isDisposed) return;
                _isDisposed = true;

                _componentContainer.CollectionChanged -= OnCollectionChanged;
                _componentContainer = null;

                // With the stream cleared, a later SendComponents call writes nothing.
                _responseStream = null;

                _closedCompletionSource.SetResult(true);
            }
        }
    }
}
