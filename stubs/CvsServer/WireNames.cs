// Part of the vision server stand-in: binds the generated services under the wire names that every
// side of the project uses, "OBDALIO.<Service>" (006's cvs.proto declares its own package).
using Grpc.Core;

namespace CvsServer;

sealed class WireNames : ServiceBinderBase
{
    readonly ServerServiceDefinition.Builder _builder = ServerServiceDefinition.CreateBuilder();

    public static ServerServiceDefinition Bind(Action<ServiceBinderBase> bindService)
    {
        var binder = new WireNames();
        bindService(binder);
        return binder._builder.Build();
    }

    static Method<TRequest, TResponse> Renamed<TRequest, TResponse>(Method<TRequest, TResponse> method) =>
        new(method.Type, "OBDALIO." + method.ServiceName.Split('.')[^1], method.Name, method.RequestMarshaller, method.ResponseMarshaller);

    public override void AddMethod<TRequest, TResponse>(Method<TRequest, TResponse> method, UnaryServerMethod<TRequest, TResponse> handler) =>
        _builder.AddMethod(Renamed(method), handler);

    public override void AddMethod<TRequest, TResponse>(Method<TRequest, TResponse> method, ClientStreamingServerMethod<TRequest, TResponse> handler) =>
        _builder.AddMethod(Renamed(method), handler);

    public override void AddMethod<TRequest, TResponse>(Method<TRequest, TResponse> method, ServerStreamingServerMethod<TRequest, TResponse> handler) =>
        _builder.AddMethod(Renamed(method), handler);

    public override void AddMethod<TRequest, TResponse>(Method<TRequest, TResponse> method, DuplexStreamingServerMethod<TRequest, TResponse> handler) =>
        _builder.AddMethod(Renamed(method), handler);
}
