/*
 * Carries one change notification for the registry: whether components were added or removed, and
 * the descriptors involved, forwarded to each listening stream.
 */
namespace OBDALIO.Discovery
{
    using OBDALIO.GRPC.OMS;

    using System;
    using System.Collections.Generic;

    public class ComponentChangedEventArgs : EventArgs
    {
        public readonly ComponentChangedType Type;
        public readonly IEnumerable<ComponentDescriptor> Components;

        public ComponentChangedEventArgs(ComponentChangedType type, IEnumerable<ComponentDescriptor> components)
        {
            this.Type = type;
            this.Components = components;
        }
    }
}
