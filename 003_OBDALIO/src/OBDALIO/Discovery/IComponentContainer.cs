/*
 * Defines the registry contract used by both the gRPC service and LivelihoodChecker: the current
 * components, adding and removing by list, a change event, and a periodic alive-check signal.
 */
namespace OBDALIO.Discovery
{
using OBDALIO.GRPC.OMS;

using System;
    using System.Collections.Generic;

    public delegate void ComponentChangedEventHandler(object sender, ComponentChangedEventArgs e);

    public interface IComponentContainer
    {
        IEnumerable<ComponentDescriptor> Components { get; }

        event EventHandler CheckComponentsAlive;
        event ComponentChangedEventHandler CollectionChanged;

        void Add(ComponentList componentList);
        void Remove(ComponentList componentList);
    }
}
