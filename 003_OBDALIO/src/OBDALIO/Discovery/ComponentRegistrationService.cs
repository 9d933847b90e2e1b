/*
 * Keeps the registry of components in a concurrent map keyed by each descriptor's unique id, and
 * serves it over gRPC. Register reads lists from one client's stream, adds them, and removes the
 * last list when that stream ends, goes silent or fails. ListenToComponents pushes add and remove
 * events to each subscriber, and GetComponents returns the current set. Add and Remove write under
 * one lock and raise CollectionChanged while holding it, so events follow the order of map writes.
 * Dispose cancels a shared token that ends every open stream call.
 */
namespace OBDALIO.Discovery 
{
    using OBDALIO.Core;
using OBDALIO.GRPC.OMS;
    using Grpc.Core;
    using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
    using System.Linq;
using System.Threading;
    using System.Threading.Tasks;

    public sealed class ComponentRegistrationService
    : RegistrationService.RegistrationServiceBase, IComponentContainer
    {
    /// <summary>
    /// Shared by all stream calls; cancelling it in Dispose or the finalizer ends every
    /// ListenToComponents and Register loop.
    /// </summary>
    private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
    private readonly ConcurrentDictionary<string, ComponentDescriptor> _componentById = new ConcurrentDictionary<string, ComponentDescriptor>();
    /// <summary>
    /// Serializes Add and Remove so each lookup-then-write and its event happen as one step.
    /// </summary>
    private readonly object _writeLock = new object();

    public event EventHandler CheckComponentsAlive;

    public event ComponentChangedEventHandler CollectionChanged;

    public IEnumerable<ComponentDescriptor> Components => _componentById.Values;

    ~ComponentRegistrationService()
    {
        this.Dispose();
    }

    public void Dispose()
    {
        _cancellationTokenSource?.Cancel();
    }

    /// <summary>
    /// Each subscriber gets its own queue; the handler enqueues on whatever thread raises the
    /// event, and this loop drains the queue to the client.
    /// </summary>
    public override async Task ListenToComponents(Empty request, IServerStreamWriter<ComponentsChanged> responseStream, ServerCallContext context)
    {
        var collection = new BlockingCollection<ComponentChangedEventArgs>();

        // A new subscriber first receives every current component as one event whose type is the
        // enum's default value.
        if (Components.Any())
            collection.Add(new(default(ComponentChangedType), Components));

        ComponentChangedEventHandler onCollectionChanged = (sender, e) => collection.TryAdd(e);

        CollectionChanged += onCollectionChanged;

        try
        {
            // Cancelled when the client goes away or the service is disposed; TryTake then throws
            // OperationCanceledException, caught below.
            var cts = CancellationTokenSource.CreateLinkedTokenSource(context.CancellationToken, _cancellationTokenSource.Token);

            // The local collection is never completed, so this loop ends only through cancellation
            // or a failed write.
            while (collection.TryTake(out var @event, Timeout.Infinite, cts.Token))
            {
                ComponentsChanged response = new()
                {
                    Type = @event.Type
                };
                response.Components.AddRange(@event.Components);

                try
                {
                    await responseStream.WriteAsync(response);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine($"Failed in {this.GetType().Name}.ListenToComponents. Error: {ex.Message}. Stack Trace: {ex.StackTrace}");
                    // A failed write ends only this subscriber; the finally block still
                    // unsubscribes.
                    break;
                }
            }
        }
        catch (OperationCanceledException cancelExp)
        {
            Console.Error.WriteLine($"Error: {cancelExp.Message} (listen to componenet)");
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine($"Failed in {this.GetType().Name}.ListenToComponents. Error: {ex.Message}. Stack Trace: {ex.StackTrace}");
        }
        finally
        {
            // Without unsubscribing, later Add and Remove calls would keep queueing into a
            // collection nobody reads.
            CollectionChanged -= onCollectionChanged;
        }
    }

    public override Task<ComponentList> GetComponents(Empty request, ServerCallContext context)
    {
        ComponentList componentList = new();
        componentList.Components.AddRange(Components);
        return Task.FromResult(componentList);
    }

    /// <summary>
    /// Runs a keep-alive exchange: the server writes an empty IsAliveQuery and the client must send
    /// a ComponentList within 100 ms. Each reply is added, the server waits 3 s and asks again.
    /// Example: query at 0 ms, reply at 40 ms is accepted, next query at about 3040 ms.
    /// </summary>
    public override async Task Register(IAsyncStreamReader<ComponentList> requestStream, IServerStreamWriter<IsAliveQuery> responseStream, ServerCallContext context)
    {
        ComponentList componentList = null;
        CancellationTokenSource outterCTS = null, timeoutCTS = null, cts = null;
        try
        {
            // This first query asks the client for its first list.
            await responseStream.WriteAsync(new());

            outterCTS = CancellationTokenSource.CreateLinkedTokenSource(_cancellationTokenSource.Token, context.CancellationToken);
            timeoutCTS = new(100);
            // MoveNext is aborted by service disposal, client cancellation, or 100 ms passing
            // without a message.
            cts = CancellationTokenSource.CreateLinkedTokenSource(outterCTS.Token, timeoutCTS.Token);

            while (await requestStream.MoveNext(cts.Token))
            {
                componentList = requestStream.Current;
                this.Add(componentList);

                // Waits on the outer token only, so the 100 ms reply window cannot cut the pause
                // short.
                await Task.Delay(3000, outterCTS.Token);

                await responseStream.WriteAsync(new());

                cts.Dispose();
                timeoutCTS.Dispose();
                timeoutCTS = new(100);
                // Opens a fresh 100 ms window that starts after the new query is written.
                cts = CancellationTokenSource.CreateLinkedTokenSource(_cancellationTokenSource.Token, timeoutCTS.Token, context.CancellationToken);
            }
        }
        catch (OperationCanceledException cancelExp)
        {

            // Logs the first component of the last message to show which client went silent.
            if (requestStream.Current.Components.Count > 0)
            {
                ComponentDescriptor c = requestStream.Current.Components[0];
                Console.Error.WriteLine($"Keep Alive Client Disconnect: {c.Type}:{c.Name}, id: {c.Id} ({c.Ip}:{c.Port} " +
                    $"on platform: {c.Platform})");
            }

            Console.Error.WriteLine($"Error: {cancelExp.Message} (keep alive)");
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine($"Failed in {this.GetType().Name}.Register. Error: {ex.Message}. Stack Trace: {ex.StackTrace}");
        }
        finally
        {
            // Drops the last received list from the registry, which raises ComponentRemoved for
            // listeners.
            if (componentList != null) this.Remove(componentList);
            cts?.Dispose();
            timeoutCTS?.Dispose();
            outterCTS?.Dispose();
        }
    }

    /// <summary>
    /// Adds each descriptor whose unique id is new. For a known id, it copies only the battery
    /// level into the stored descriptor, so repeated keep-alive lists refresh battery without
    /// raising events.
    /// </summary>
    public void Add(ComponentList componentList)
    {
        // A null list, null components or an empty list is logged and ignored, with no event.
        if (componentList?.Components?.Any() != true)
        {
            Console.Error.WriteLine($"Failed in {this.GetType().Name}.Add(). No items were added.");
            return;
        }

        lock (_writeLock)
        {
            List<ComponentDescriptor> addedComponents = new();
            foreach (var c in componentList.Components)
            {
                string id = c.GetUniqueId();

                if (_componentById.TryGetValue(id, out var currentComponent))
                {
                    // Updates the stored object in place; every other field of the incoming
                    // descriptor is ignored.
                    currentComponent.BatteryLevel = c.BatteryLevel;
                }
                else if (_componentById.TryAdd(id, c))
                {
                    addedComponents.Add(c);
                    Console.WriteLine($"{this.GetType().Name}: new componenet - {c.ToLongString()}");
                }
                else
                {
                    Console.Error.WriteLine($"Error, new item cannot be added in registration for some unknown reason");
                }
            }

            // One event per call, with only the new descriptors; a list of three where one id is
            // known raises an event with two.
            if (addedComponents.Any())
                this.CollectionChanged?.Invoke(this, new(ComponentChangedType.ComponentAdded, addedComponents));
        }
    }

    /// <summary>
    /// Removes descriptors by unique id. The event carries the stored instances, not the ones
    /// passed in. Unknown ids are only logged, and the event fires only if at least one descriptor
    /// was removed.
    /// </summary>
    public void Remove(ComponentList componentList)
    {
        if (componentList?.Components?.Any() != true)
        {
            Console.Error.WriteLine($"Failed in {this.GetType().Name}.Remove. No items were removed.");
            return;
        }

        lock (_writeLock)
        {
            List<ComponentDescriptor> removedComponents = new();

            foreach(var c in componentList.Components)
            {
                string id = c.GetUniqueId();

                if (_componentById.TryRemove(id, out var removedComponent))
                {
                    removedComponents.Add(removedComponent);
                    Console.WriteLine($"{this.GetType().Name}: componenet REMOVED: {c.ToLongString()}");
                }
                else
                {
                    Console.Error.WriteLine($"Failed in {this.GetType().Name}.Remove({id}) Component could not be found: {c.ToLongString()}");
                }
            }

            if (removedComponents.Any())
            {
                this.CollectionChanged?.Invoke(this, new(ComponentChangedType.ComponentRemoved, removedComponents));
            }
        }
    }

    /// <summary>
    /// Called from the factory's timer thread; each subscribed LivelihoodChecker handles the event
    /// synchronously on that thread.
    /// </summary>
    public void CheckIsAlive()
    {
        this.CheckComponentsAlive?.Invoke(this, EventArgs.Empty);
    }
}
}
