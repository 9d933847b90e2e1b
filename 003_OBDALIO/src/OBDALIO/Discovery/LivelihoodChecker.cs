/*
 * Watches one client's registration stream: reads component lists into the container and, on each
 * alive-check signal, writes an IsAliveQuery and arms a reply timeout. Start must be called after
 * construction to launch the read loop. The read loop ending, a failed write and a timeout all
 * lead to Dispose. Dispose runs once, removes the last list, unhooks from the container and
 * completes Task.
 */
namespace OBDALIO.Discovery
{
using OBDALIO.GRPC.OMS;
    using Grpc.Core;
using System;
using System.Collections.Concurrent;
    using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

    public class LivelihoodChecker : StreamContainer
    {
        private IComponentContainer _componentContainer;
        private IServerStreamWriter<IsAliveQuery> _isAliveResponseStream;
        private IAsyncStreamReader<ComponentList> _componentListRequestStream;
        /// <summary>
        /// Created in Start and cancelled in Dispose to stop the pending MoveNext.
        /// </summary>
        private CancellationTokenSource _readCts;

        /// <summary>
        /// Most recent list received; Dispose removes it from the container.
        /// </summary>
        private ComponentList _last;
        private Task _readTask;
        private Task _writeTask;
        private Timer _responseTimeout;

        private readonly object _writeTaskLock = new object();
        private readonly object _disposalLock = new object();

        public Exception Exception { get; private set; }
        public DisposalReason? Reason { get; private set; }
        /// <summary>
        /// Static, so a change applies to every checker the next time its timeout is armed.
        /// </summary>
        public static int KeepAliveTimeoutInMillis { get; set; } = 10 * 1000; 
        private bool _disposed = false;

        private int _checks;

        public LivelihoodChecker(IComponentContainer componentContainer, IAsyncStreamReader<ComponentList> requestStream, IServerStreamWriter<IsAliveQuery> responseStream)
        {
            _componentContainer = componentContainer;
            _isAliveResponseStream = responseStream;
            _componentListRequestStream = requestStream;
            _componentContainer.CheckComponentsAlive += CheckIsAlive;
            // Created disarmed; CheckIsAlive arms it, and when it fires the checker disposes
            // itself with Timeout.
            _responseTimeout = new Timer(_ => Dispose(DisposalReason.Timeout), null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Writes one console line per component and always returns true.
        /// </summary>
        private bool PrintRegistration(ComponentList components)
        {
            foreach (var c in components.Components)
            {
                Console.WriteLine($"{c.Type}:{c.Name} with id: {c.Id} registed from: {c.Ip}:{c.Port} " +
                    $"on platform: {c.Platform} Services: {String.Join("\n", c.Services)}");
            }
            return true;
        }

        public void Start()
        {
            _readCts = new CancellationTokenSource();
            // StartNew with an async lambda returns a task that completes at the lambda's first
            // await, so _readTask does not cover the whole loop.
            _readTask = Task.Factory.StartNew(async () =>
                {
                    try
                    {
                        while (await _componentListRequestStream.MoveNext(_readCts.Token))
                        {
                            // Any incoming list counts as the reply, so the timeout is disarmed
                            // before the list is stored and added.
                            _responseTimeout.Change(Timeout.Infinite, Timeout.Infinite);
                            _last = _componentListRequestStream.Current;

                            _componentContainer.Add(_last);
                        }
                    }
                    finally
                    {
                        // Whether the stream ended, was cancelled or threw, the checker disposes
                        // with ReadLoopEnded; this is ignored if it is already disposed.
                        this.Dispose(DisposalReason.ReadLoopEnded);
                    }
                });
        }

        private void CheckIsAlive(object sender, EventArgs e)
        {
            lock (_writeTaskLock)
            {
                // Keeps at most one query in flight; a tick that arrives while a write is pending
                // is skipped and not counted.
                if (_writeTask != null && !_writeTask.IsCompleted)
                    return;

                _checks++;
                Console.Write($"\r{nameof(ComponentRegistrationService)}: requesting to check is alive: {_checks}");

                try
                {
                    // If the write faults, PostStreamTaskCheck disposes the checker with
                    // StreamTaskFailed.
                    _writeTask = _isAliveResponseStream.WriteAsync(new()).ContinueWith(this.PostStreamTaskCheck);
                    // Armed after the write starts: with the default value, no list within 10 s
                    // disposes the checker with Timeout.
                    _responseTimeout.Change(KeepAliveTimeoutInMillis, Timeout.Infinite);
                }
                catch (InvalidOperationException)
                {
                    this.Dispose(DisposalReason.InvalidOperationException);
                }
                catch (Exception ex)
                {
                    this.Exception = ex;
                    this.Dispose(DisposalReason.UknownException);
                }
            }
        }

        /// <summary>
        /// Guarded by _disposalLock and _disposed, so only the first caller's reason is recorded;
        /// later calls just log.
        /// </summary>
        public override void Dispose(DisposalReason reason)
        {
            Console.WriteLine($"Try dispose. Reason: {reason}");
            lock (_disposalLock)
            {
                if (_disposed)
                {
                    Console.WriteLine($"Dispose cancelled");
                    return;
                }

                Console.WriteLine($"Dispose. Reason: ({reason})");

                _disposed = true;
                this.Reason = reason;

                _responseTimeout?.Dispose();

                // When no list was ever received, _last is null and Remove only logs.
                _componentContainer.Remove(_last);
                _componentContainer.CheckComponentsAlive -= CheckIsAlive;

                // These values will be garbage collected soon
                _componentContainer = null;
                _isAliveResponseStream = null;
                _componentListRequestStream = null;

                // Completes Task, letting whatever awaits this checker finish its stream call.
                _closedCompletionSource.SetResult(true);

                _readCts.Cancel();

                // Waits up to one second for the read task and only writes a debug message if it
                // has not finished.
                _readTask.Wait(1000);
                if (!_readTask.IsCompleted)
                {
                    Debug.WriteLine("_readTask did not end as expected");
                }
            }
        }
    }
}
