using System.Threading.Channels;
using Microsoft.Extensions.Logging;

namespace OBDALIO.Net.Internal;

/// <summary>
/// Delivers the connection's events one at a time, in order, from a single loop reading a channel.
/// </summary>
/// <remarks>
/// Each occurrence is queued and delivered by one loop, so handlers never run concurrently and never run on the
/// thread that raised the event.
/// </remarks>
internal sealed class EventDispatcher : IAsyncDisposable
{
    /// <summary>
    /// Marks the flow that is running a delivery, so DisposeAsync called from a handler does not
    /// wait on its own loop.
    /// </summary>
    private static readonly AsyncLocal<EventDispatcher?> s_dispatching = new();

    private readonly Channel<Action> _queue = Channel.CreateUnbounded<Action>(new UnboundedChannelOptions { SingleReader = true });
    private readonly ILogger _logger;
    private readonly Task _loop;

    public EventDispatcher(ILogger logger)
    {
        _logger = logger;
        _loop = Task.Run(DeliverAsync);
    }

    /// <summary>
    /// Queues one event occurrence for delivery on the dispatcher's thread.
    /// </summary>
    public void Raise<TArgs>(EventHandler<TArgs>? handlers, object sender, TArgs args, string eventName)
    {
        // The delegate is captured now, so handlers subscribed after this call do not see this
        // occurrence.
        if (handlers is null)
            return;

        // TryWrite on an unbounded channel fails only after the writer is completed by
        // DisposeAsync.
        if (!_queue.Writer.TryWrite(() => EventRaiser.Raise(handlers, sender, args, _logger, eventName)))
            _logger.LogDebug("The {Event} event was not delivered: the client is disposed.", eventName);
    }

    public async ValueTask DisposeAsync()
    {
        _queue.Writer.TryComplete();
        // Awaiting here from a handler would wait forever. The loop still drains the queued items
        // once the handler returns.
        if (s_dispatching.Value == this)
            return;

        await _loop.ConfigureAwait(false);
    }

    private async Task DeliverAsync()
    {
        await foreach (Action deliver in _queue.Reader.ReadAllAsync().ConfigureAwait(false))
        {
            s_dispatching.Value = this;
            try
            {
                // EventRaiser catches handler exceptions, so one throwing handler does not end the
                // loop.
                deliver();
            }
            finally
            {
                s_dispatching.Value = null;
            }
        }
    }
}
