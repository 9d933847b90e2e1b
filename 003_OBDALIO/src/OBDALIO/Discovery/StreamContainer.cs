/*
 * Base for objects that each wrap one gRPC stream. It exposes a Task that completes when the
 * subclass disposes, defines the disposal reasons, and provides a continuation that disposes after
 * a faulted write.
 */
namespace OBDALIO.Discovery
{
using System;
using System.Diagnostics;
using System.Threading.Tasks;

    public abstract class StreamContainer
    {
        /// <summary>
        /// Subclasses set its result exactly once, inside Dispose.
        /// </summary>
        protected TaskCompletionSource<bool> _closedCompletionSource = new TaskCompletionSource<bool>();

        public Task Task => _closedCompletionSource.Task;

        public enum DisposalReason
        {
            StreamTaskFailed,
            ReadLoopEnded,
            InvalidOperationException,
            UknownException,
            Timeout,
            Test
        }

        public abstract void Dispose(DisposalReason reason);

        /// <summary>
        /// Used as a ContinueWith callback. Completed or cancelled writes are ignored; any fault
        /// disposes with StreamTaskFailed, and only unexpected faults are logged.
        /// </summary>
        protected void PostStreamTaskCheck(Task streamTask)
        {
            if (streamTask.IsFaulted)
            {
                if (streamTask.Exception != null && !IsKnownWriteException(streamTask.Exception))
                {
                    Log($"Uknown write exception: {streamTask.Exception}");
                }

                this.Dispose(DisposalReason.StreamTaskFailed);
            }
        }

        /// <summary>
        /// A fault counts as known only with exactly one inner exception, and only if it is an
        /// InvalidOperationException; two of them count as unknown.
        /// </summary>
        private bool IsKnownWriteException(AggregateException exception)
        {
            return exception.InnerExceptions.Count == 1 &&
                exception.InnerExceptions[0] is InvalidOperationException;
        }

        /// <summary>
        /// Goes to debug output, not the console.
        /// </summary>
        protected void Log(string mesasge) => Debug.WriteLine(mesasge);
    }
}
