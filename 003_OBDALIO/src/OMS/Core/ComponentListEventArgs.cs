/*
 * Carries one component change to ComponentListChanged subscribers: its type and the descriptors
 * it affects, which RegistrationClient passes as an array copy.
 */
using System;
using System.Collections.Generic;
using OBDALIO.GRPC.OMS;

namespace OMS.Core
{
    public class ComponentListEventArgs : EventArgs
    {
        public readonly ComponentChangedType Type;
        public readonly IEnumerable<ComponentDescriptor> ComponentList;

        public ComponentListEventArgs(ComponentChangedType type, IEnumerable<ComponentDescriptor> componentList)
        {
            Type = type;
            ComponentList = componentList;
        }
    }
}
