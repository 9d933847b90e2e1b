/*
 * Formats a component descriptor for console logs in two forms: a long form with type, id,
 * endpoint, platform and each service on its own line, and a short name-and-endpoint form.
 */
namespace OBDALIO.Discovery 
{
using OBDALIO.GRPC.OMS;

using System;

    public static class ComponentDescriptorExtensions
    {
        public static string ToLongString(this ComponentDescriptor c) => $"{c.Type}:{c.Name} with id: {c.Id} registed from: {c.Ip}:{c.Port} " +
                $"on platform: {c.Platform} \nServices: \n~~~~~~~~~~\n{String.Join("\n", c.Services)}";

        public static string ToShortString(this ComponentDescriptor c) => $"{c.Name} on {c.Ip}:{c.Port}";
    }
}
