using Microsoft.Extensions.Logging;

namespace OBDALIO.Net.Internal;

/// <summary>
/// Keeps one long-running feed running for each target while active, starting and stopping feeds as the targets
/// change.
/// </summary>
/// <remarks>
/// A feed that ends or fails is started again after a short delay. A feed started for a key whose previous feed is
/// still stopping waits for that one to finish first.
/// </remarks>
internal sealed class FeedSet<TKey> where TKey : notnull
{
    private readonly ILogger _logger;
    private readonly TimeSpan _retryDelay;
    private readonly string _feedName;
    private readonly Func<TKey, CancellationToken, Task> _runOnce;
    private readonly object _gate = new();
    private readonly Dictionary<TKey, Loop> _loops = [];
    private readonly Dictionary<TKey, Task> _retiringByKey = [];
    private IReadOnlyList<TKey> _targets = [];
    private bool _active;

    public FeedSet(ILogger logger, TimeSpan retryDelay, string feedName, Func<TKey, CancellationToken, Task> runOnce)
    {
        _logger = logger;
        _retryDelay = retryDelay;
        _feedName = feedName;
        _runOnce = runOnce;
    }

    /// <summary>
    /// Whether the feeds are currently active.
    /// </summary>
    public bool IsActive
    {
        get { lock (_gate) return _active; }
    }

    /// <summary>
    /// Sets the targets to follow.
    /// </summary>
    public void SetTargets(IEnumerable<TKey> targets)
    {
        // Enumerated outside the lock, so caller code never runs while it is held.
        List<TKey> resolved = targets.Distinct().ToList();
        lock (_gate)
        {
            _targets = resolved;
            ApplyUnderLock();
        }
    }

    /// <summary>
    /// Starts following the targets.
    /// </summary>
    public void Activate()
    {
        lock (_gate)
        {
            _active = true;
            ApplyUnderLock();
        }
    }

    /// <summary>
    /// Stops following and waits for the feeds to finish.
    /// </summary>
    public Task DeactivateAsync()
    {
        List<Task> retiring;
        lock (_gate)
        {
            _active = false;
            ApplyUnderLock();
            // Read after ApplyUnderLock so it includes the loops just stopped as well as older
            // ones still finishing.
            retiring = [.. _retiringByKey.Values];
        }
        return Task.WhenAll(retiring);
    }

    // Brings the set of running loops in line with the activity and the targets. Called with the lock held.
    private void ApplyUnderLock()
    {
        HashSet<TKey> wanted = _active ? _targets.ToHashSet() : [];

        // ToList first because RetireUnderLock removes entries from _loops.
        foreach (TKey key in _loops.Keys.Where(key => !wanted.Contains(key)).ToList())
            RetireUnderLock(key);

        foreach (TKey key in wanted.Where(key => !_loops.ContainsKey(key)))
        {
            // The new loop waits for the retiring loop with the same key, so two feeds for one key
            // never run at once.
            _loops[key] = Loop.Start(_retiringByKey.GetValueOrDefault(key), stop => RunForeverAsync(key, stop));
        }
    }

    private void RetireUnderLock(TKey key)
    {
        Loop loop = _loops[key];
        _loops.Remove(key);
        loop.Stop();
        // Replacing an older entry is fine: the newer loop waited for it, so it finishes later.
        _retiringByKey[key] = loop.Completion;

        loop.Completion.ContinueWith(
            finished => ForgetRetired(key, finished),
            CancellationToken.None,
            TaskContinuationOptions.ExecuteSynchronously,
            TaskScheduler.Default);
    }

    private void ForgetRetired(TKey key, Task finished)
    {
        lock (_gate)
        {
            // A late continuation from an older loop must not remove a newer retiring task for the
            // same key.
            if (_retiringByKey.TryGetValue(key, out Task? retiring) && ReferenceEquals(retiring, finished))
                _retiringByKey.Remove(key);
        }
    }

    private async Task RunForeverAsync(TKey key, CancellationToken stop)
    {
        // The loop can start synchronously inside the lock, so yielding keeps _runOnce from
        // running while the lock is held.
        await Task.Yield();
        while (!stop.IsCancellationRequested)
        {
            try
            {
                await _runOnce(key, stop).ConfigureAwait(false);
            }
            catch (Exception) when (stop.IsCancellationRequested)
            {
                return;
            }
            catch (Exception exception)
            {
                _logger.LogWarning("The {Feed} from {Key} failed: {Error} Retrying.",
                    _feedName, key, exception.Message);
            }

            try
            {
                // The delay follows normal completion too. Cancelling it ends the loop.
                await Task.Delay(_retryDelay, stop).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                return;
            }
        }
    }

    private sealed class Loop
    {
        public Task Completion { get; }

        private readonly CancellationTokenSource _stop = new();

        private Loop(Task after, Func<CancellationToken, Task> run) =>
            Completion = RunAfterAsync(after ?? Task.CompletedTask, run, _stop.Token);

        public static Loop Start(Task? after, Func<CancellationToken, Task> run) => new(after!, run);

        public void Stop() => _stop.Cancel();

        private static async Task RunAfterAsync(Task after, Func<CancellationToken, Task> run, CancellationToken stop)
        {
            await after.ConfigureAwait(false);
            await run(stop).ConfigureAwait(false);
        }
    }
}
