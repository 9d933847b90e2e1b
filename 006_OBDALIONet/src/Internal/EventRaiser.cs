using Microsoft.Extensions.Logging;

namespace OBDALIO.Net.Internal;

/// <summary>
/// Raises an event so that one handler failing does not keep the others from hearing of the same occurrence.
/// </summary>
/// <remarks>
/// An exception thrown by a handler is logged and is not a reason to stop delivering to the handlers that have not
/// run yet.
/// </remarks>
internal static class EventRaiser
{
    /// <summary>
    /// Raises <paramref name="handlers"/>, invoking each one separately and logging any exception it throws.
    /// </summary>
    public static void Raise<TArgs>(EventHandler<TArgs>? handlers, object sender, TArgs args, ILogger logger, string eventName)
    {
        // A null delegate yields an empty list. Each handler is called on its own, so a throw does
        // not skip the handlers after it.
        foreach (EventHandler<TArgs> handler in handlers?.GetInvocationList() ?? [])
        {
            try
            {
                handler(sender, args);
            }
            catch (Exception exception)
            {
                // Every exception is caught so none reaches the dispatcher loop.
                logger.LogError(exception, "A {Event} handler threw.", eventName);
            }
        }
    }
}
