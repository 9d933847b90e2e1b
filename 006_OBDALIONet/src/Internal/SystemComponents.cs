using System;
using System.Collections.Generic;
using System.Linq;
using OBDALIO.GRPC.OMS;

namespace OBDALIO.Net.Internal;

/// <summary>The components known to the system, from <c>ComponentStateService</c>.</summary>
internal sealed class SystemComponents
{
    /// <summary>The service name a hub publishes skeletons on.</summary>
    public const string SkeletonService = "SkeletonService";

    /// <summary>The service name a hub publishes camera feeds on.</summary>
    public const string CameraFeedService = "CameraFeedService";

    /// <summary>The service name of the calibration service.</summary>
    public const string CalibrationService = "CalibrationService";

    /// <summary>
    /// The list is kept as given, not copied; Registration may be null.
    /// </summary>
    public SystemComponents(IReadOnlyList<ComponentDescriptor> components, ServiceAddress? registration)
    {
        All = components;
        Registration = registration;
    }

    /// <summary>
    /// Used before any component is known; every lookup on it returns null or an empty list.
    /// </summary>
    public static readonly SystemComponents None = new(Array.Empty<ComponentDescriptor>(), null);

    public IReadOnlyList<ComponentDescriptor> All { get; }

    /// <summary>The registration address, if any.</summary>
    public ServiceAddress? Registration { get; }

    /// <summary>The address of the first component publishing <paramref name="service"/>, if any.</summary>
    public ServiceAddress? FindVisionService(string service)
    {
        // List order decides: if several components publish the service, the first one listed
        // wins.
        var component = All.FirstOrDefault(candidate => candidate.Services.Contains(service));
        return component is null ? null : ServiceAddress.ForVision(component.Ip, component.Port);
    }

    /// <summary>Every distinct address publishing <paramref name="service"/>.</summary>
    public IReadOnlyList<ServiceAddress> FindVisionServices(string service) =>
        All.Where(candidate => candidate.Services.Contains(service))
           .Select(component => ServiceAddress.ForVision(component.Ip, component.Port))
           .Distinct()
           .ToList();

    /// <summary>
    /// Where skeletons are served: the component publishing <c>SkeletonService</c>, or else the
    /// first CVS component.
    /// </summary>
    public ServiceAddress? FindSkeletonService()
    {
        var hub = FindVisionService(SkeletonService);
        if (hub.HasValue)
        {
            return hub;
        }

        // No component names SkeletonService, so fall back to the first CVS component in list
        // order.
        var component = All.FirstOrDefault(candidate => candidate.Type == ComponentType.Cvscomponent);
        return component is null ? null : ServiceAddress.ForVision(component.Ip, component.Port);
    }
}

internal static class ComponentChanges
{
    /// <summary>Applies a single <c>ComponentStateService</c> change to a component index.</summary>
    public static void Apply(Dictionary<string, ComponentDescriptor> components, ComponentsChanged change)
    {
        // A current-state change is a full snapshot, so the index is emptied before it is
        // refilled.
        if (change.Type == ComponentChangedType.ComponentCurrentState)
        {
            components.Clear();
        }

        foreach (var component in change.Components)
        {
            var key = KeyOf(component);
            // Removed drops by key; any other type inserts or replaces, so a repeated add is
            // harmless.
            if (change.Type == ComponentChangedType.ComponentRemoved)
            {
                components.Remove(key);
            }
            else
            {
                components[key] = component;
            }
        }
    }

    /// <summary>
    /// The id alone is not the key: the same id at another ip or port is indexed separately, and a
    /// removal must match all three.
    /// </summary>
    private static string KeyOf(ComponentDescriptor component) => $"{component.Id}@{component.Ip}:{component.Port}";
}
