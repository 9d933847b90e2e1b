/*
 * Marshals work onto one designated thread through four static queues: any-phase, fixed-update,
 * update and late-update. Invoke methods called on that thread run the work at once; from any
 * other thread they queue a not-yet-started Task and return it, so callers can await its
 * completion. A subclass instance claims the thread and drains the queues through FixedUpdate,
 * Update or LateUpdate, each of which empties its own phase queue and then the shared any-phase
 * one.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace OBDALIO.Unity.SDK
{
    public abstract class UnityThread
    {
        private static readonly ConcurrentQueue<Task> _onAny = new ConcurrentQueue<Task>();
        private static readonly ConcurrentQueue<Task> _onFixedUpdate = new ConcurrentQueue<Task>();
        private static readonly ConcurrentQueue<Task> _onUpdate = new ConcurrentQueue<Task>();
        private static readonly ConcurrentQueue<Task> _onLateUpdate = new ConcurrentQueue<Task>();

        static Thread _mainThread;

        public static int MaxQueueSize = 100;
        
        public static UnityThread Instance { get; private set; }
        public static ILog Log { get; protected set; }
        public static bool InvokeRequired => !IsMainThread;
        /// <summary>
        /// Until a thread has been recorded, every caller counts as the main thread, so work
        /// submitted then runs inline on the caller.
        /// </summary>
        public static bool IsMainThread => _mainThread == null || Thread.CurrentThread == _mainThread;
        public static int QueueCount => _onAny.Count + _onFixedUpdate.Count + _onUpdate.Count + _onLateUpdate.Count;
        
        /// <summary>
        /// RunSynchronously stores an exception thrown by the work inside the task, where an
        /// awaiting caller sees it; the catch here only logs failures to start the task itself.
        /// </summary>
        static void Run(Task task)
        {
            try
            {
                task.RunSynchronously();
            }
            catch(Exception e)
            {
                Log.Error("Failed in UnityThread. Error: " + e.Message);
            }
        }

        static T EnqueueOrRun<T>(ConcurrentQueue<Task> tasks, T task) where T : Task
        {
            return EnqueueOrRun(tasks, (Task)task) as T;
        }

        static Task EnqueueOrRun(ConcurrentQueue<Task> tasks, Task task)
        {
            if (IsMainThread)
                Run(task);
            else 
                tasks.Enqueue(task);

            return task;
        }

        static Task EnqueueOrRun(ConcurrentQueue<Task> tasks, Action action)
        {
            return EnqueueOrRun(tasks, new Task(action));
        }

        static Task<TResult> EnqueueOrRun<TResult>(ConcurrentQueue<Task> tasks, Func<TResult> func)
        {
            return EnqueueOrRun(tasks, new Task<TResult>(func));
        }

        /// <summary>
        /// Each drain re-records the calling thread as the main thread, then empties the queues in
        /// the order given. Work enqueued while a queue is being emptied runs in the same pass.
        /// </summary>
        void DequeueAndRun(params ConcurrentQueue<Task>[] multiTasks)
        {
            _mainThread = Thread.CurrentThread;

            foreach (var tasks in multiTasks)
                while (tasks.TryDequeue(out var task))
                    Run(task);
        }

        public static Task Invoke(Action action) => EnqueueOrRun(_onAny, action);
        public static Task<TResult> Invoke<TResult>(Func<TResult> func) => EnqueueOrRun(_onAny, func);
        public static Task<TResult> InvokeOnFixedUpdate<TResult>(Func<TResult> func) => EnqueueOrRun(_onFixedUpdate, func);
        public static Task InvokeOnFixedUpdate(Action action) => EnqueueOrRun(_onFixedUpdate, action);
        public static Task InvokeOnUpdate(Action action) => EnqueueOrRun(_onUpdate, action);
        public static Task<TResult> InvokeOnUpdate<TResult>(Func<TResult> func) => EnqueueOrRun(_onUpdate, func);
        public static Task InvokeOnLateUpdate(Action action) => EnqueueOrRun(_onLateUpdate, action);
        public static Task<TResult> InvokeOnLateUpdate<TResult>(Func<TResult> func) => EnqueueOrRun(_onLateUpdate, func);

        public UnityThread()
        {
            _mainThread = Thread.CurrentThread;
            Instance = this;
        }

        public interface ILog
        {
            void Info(string s);
            void Warning(string s);
            void Error(string s);
        }
        
        protected void FixedUpdate() => DequeueAndRun(_onFixedUpdate, _onAny);
        protected void Update() => DequeueAndRun(_onUpdate, _onAny);
        protected void LateUpdate() => DequeueAndRun(_onLateUpdate, _onAny);

        internal class UnityThreadImpl : UnityThread
        {
            public UnityThreadImpl()
            {
                Log = new ConsoleLog();

                // The loop runs on a thread-pool thread that claims itself as main once it starts;
                // until then, the constructing thread recorded by the base constructor counts as
                // main. Each pass drains the fixed, late and update queues in that order, so
                // any-phase work queued before a pass runs in its FixedUpdate drain. The pass then
                // sleeps about 16 ms by blocking that thread.
                Task.Run(() => {
                    _mainThread = Thread.CurrentThread;
                    while (true) {
                        FixedUpdate();
                        LateUpdate();
                        Update();
                        Task.Delay(16).GetAwaiter().GetResult();
                    }
                }).ContinueWith(t => {
                    if(t.IsFaulted)
                        Console.WriteLine("Failed in unity thread implementation. Error: " + t.Exception.Message);
                });
            }

            class ConsoleLog : ILog
            {
                public void Info(string s) => Console.WriteLine(s);
                public void Warning(string s) => Console.WriteLine(s);
                public void Error(string s) => Console.Error.WriteLine(s);
            }
        }
    }
}
