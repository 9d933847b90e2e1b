/*
 * Serves the UnityService gRPC calls by running each requested action against an IUnityService on
 * the Unity thread. Scene objects and components never cross the wire; each one returned to a
 * caller gets a long id in two dictionaries guarded by one lock, and later requests name it by
 * that id. Id lookups happen on the gRPC thread, while destroyed checks and the actual work run
 * inside UnityThread.Invoke, and any object found destroyed is dropped from the maps. The time
 * calls bypass the Unity thread and touch PyTime directly.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using OBDALIO.Core;
using OBDALIO.GRPC.DGS;
using Grpc.Core;

namespace OBDALIO.Unity.SDK
{
    internal sealed class UnityServiceAdapter : UnityService.UnityServiceBase, IAdapter
    {
        public bool LogRequests { get; set; }
        public IUnityService UnityService { get; private set; }

        /// <summary>
        /// A two-way map between registered objects and their ids; AssignId and RemoveObject change
        /// both directions together under _mapLock, so each stays the inverse of the other.
        /// </summary>
        readonly Dictionary<object, long> _idByObj = new Dictionary<object, long>();
        readonly Dictionary<long, object> _objById = new Dictionary<long, object>();  
        readonly object _mapLock = new object();
        
        public UnityServiceAdapter(IUnityService unityService) => UnityService = unityService;
        /// <summary>
        /// An unknown id, including the -1 handed out for null, resolves to null.
        /// </summary>
        object GetObjectById(long id)
        {
            lock (_mapLock)
            {
                return _objById.TryGetValue(id, out var obj) ? obj : null;
            }
        }

        /// <summary>
        /// Resolves a parent id but treats a destroyed object as absent and unregisters it. It is
        /// called from inside Unity-thread lambdas, so the destroyed check runs on that thread.
        /// </summary>
        object GetParent(long id)
        {
            var obj = GetObjectById(id);

            if (obj != null)
            {
                if (!UnityService.IsDestroyed(obj))
                {
                    return obj;
                }

                RemoveObject(obj);
            }

            return null;
        }

        /// <summary>
        /// The same object in gives the same id out: an object already in the map keeps its id, and
        /// null gets -1 without being stored.
        /// </summary>
        long AssignId(object obj)
        {
            if (obj == null)
            {
                //I dont like error codes, too easy to miss
                return -1;
            }

            lock (_mapLock)
            {
                if (!_idByObj.TryGetValue(obj, out var id))
                {
                    // On a miss, id starts at 0 (the default that TryGetValue leaves) and climbs
                    // to the first free slot. With 0, 1 and 2 taken and 1 since removed, a new
                    // object gets 1, so freed ids are handed out again.
                    while (_objById.ContainsKey(id))
                    {
                        id++;
                    }

                    _idByObj[obj] = id;
                    _objById[id] = obj;
                }

                return id;
            }
        }

        /// <summary>
        /// Drops both map entries for an object; null or an unregistered object is ignored.
        /// </summary>
        void RemoveObject(object obj)
        {
            if (obj == null)
            {
                return;
            }

            lock (_mapLock)
            {
                if (_idByObj.TryGetValue(obj, out var id))
                {
                    _idByObj.Remove(obj);
                    _objById.Remove(id);
                }
            }
        }

        /// <summary>
        /// Action form of the helper below. The wrapper lambda returns an Empty only so it fits the
        /// generic version, and the caller gets a fresh Empty even when the object was destroyed
        /// and the action was skipped.
        /// </summary>
        async Task<Empty> UnityThreadEnsureInvoke(long id, Action<object> func)
        {
            await UnityThreadEnsureInvoke(id, obj => {
                func.Invoke(obj);
                return new Empty();
            });

            return new Empty();
        }

        /// <summary>
        /// Looks the object up on the calling thread, then checks on the Unity thread that it is
        /// still alive before running func. A destroyed object is unregistered and the call yields
        /// default(TResult), so callers see null for names or messages and false for flags instead
        /// of an error.
        /// </summary>
        async Task<TResult> UnityThreadEnsureInvoke<TResult>(long id, Func<object, TResult> func)
        {
            var obj = GetObjectById(id);
            return await UnityThread.Invoke(() =>
            {
                if (UnityService.IsDestroyed(obj))
                {
                    RemoveObject(obj);
                    return default(TResult);
                }

                return func.Invoke(obj);
            });
        }

        /// <summary>
        /// The three time calls run on the gRPC thread without queuing and read or write the shared
        /// PyTime values directly.
        /// </summary>
        public override Task<Float64Message> GetPyTime(Empty request, ServerCallContext context)
            => Task.FromResult(new Float64Message { Value = PyTime.Time });

        public override Task<Float64Message> GetPyTimeOffset(Empty request, ServerCallContext context)
            => Task.FromResult(new Float64Message { Value = PyTime.Offset });

        public override Task<Empty> SetPyTimeOffset(Float64Message request, ServerCallContext context)
        {
            PyTime.Offset = request.Value;
            return Task.FromResult(new Empty());
        }

        public override async Task<ObjectIdMessage> Instantiate(InstantiateRequest r, ServerCallContext context)
        {
            this.Log(r);

            // The parent id is resolved inside the Unity-thread lambda so its destroyed check runs
            // on that thread; an unknown or destroyed parent becomes null.
            var go = await UnityThread.Invoke(
                () => UnityService.Instantiate(r.Name, r.Position, r.Rotation, r.Scale, r.Color, GetParent(r.ParentId))
            );

            //This sets the GameObject Id if non-null and -1 if null.
            
            var id = AssignId(go);

            return new ObjectIdMessage {Id = id};
        }

        public override async Task<ObjectIdMessage> FindGameObject(NameRequest request, ServerCallContext context)
        {
            this.Log(request);

            var go = await UnityThread.Invoke(() => UnityService.FindGameObject(request.Name));

            var id = AssignId(go);
            return new ObjectIdMessage { Id = id };
        }

        public override async Task<ObjectIdMessage> FindAnchorGameObject(AnchorRequest request, ServerCallContext context)
        {
            this.Log(request);
            
            var go = await UnityThread.Invoke(() => UnityService.FindAnchorGameObject(request.AnchorId));
            var id = AssignId(go);
            return new ObjectIdMessage { Id = id };
        }

        public override async Task<ObjectIdMessage> GetMainCamera(Empty request, ServerCallContext context)
        {
            this.Log(request);
            
            var go = await UnityThread.Invoke(() => UnityService.MainCamera);
            var id = AssignId(go);
            return new ObjectIdMessage { Id = id };
        }

        public override async Task<Empty> ClearInstances(Empty request, ServerCallContext context)
        {
            this.Log(request);
            await UnityThread.Invoke(() => UnityService.ClearInstances());
            return new Empty();
        }

        public override async Task<Empty> Destroy(ObjectIdMessage request, ServerCallContext context)
        {
            this.Log(request);

            // The mapping is dropped before the destroy is queued, so the id stops resolving at
            // once, even while the destroy waits for the Unity thread. An unknown id passes null
            // on to IUnityService.Destroy.
            var go = GetObjectById(request.Id);
            RemoveObject(go);
            await UnityThread.Invoke(()  => UnityService.Destroy(go));
            
            return new Empty(); 
        }

        public override async Task<ObjectIdMessage> CreatePrimitive(CreatePrimitiveRequest request, ServerCallContext context)
        {
            this.Log(request);

            var i = request.Instance;

            var go = await UnityThread.Invoke(() =>
                UnityService.CreatePrimitive((int)request.PritmiveType, i.Name, i.Position, i.Rotation, i.Scale, i.Color, GetParent(i.ParentId))
            );

            var id = AssignId(go);
            
            return new ObjectIdMessage { Id = id };
        }

        public override async Task<ObjectIdMessage> NewGameObject(NameRequest request, ServerCallContext context)
        {
            this.Log(request);

            var go = await UnityThread.Invoke(() 
                => UnityService.NewGameObject(request.Name)
            );

            var id = AssignId(go);
            return new ObjectIdMessage { Id = id };
        }

        public override async Task<Empty> SetParent(SetParentRequest request, ServerCallContext context)
        {
            this.Log(request);

            var child = GetObjectById(request.Id);
            var parent = GetObjectById(request.ParentId);

            return await UnityThread.Invoke(() => {
                // The child is checked first: if it is destroyed, only the child is unregistered,
                // the parent is not checked and nothing is reparented. The reply is an empty
                // message either way, so the caller cannot tell a skipped reparent from a
                // completed one.
                if (UnityService.IsDestroyed(child))
                {
                    RemoveObject(child);
                }
                else if (UnityService.IsDestroyed(parent))
                {
                    RemoveObject(parent);
                }
                else
                {
                    UnityService.SetParent(child, parent);
                }

                return new Empty();
            });
        }

        public override async Task<NameRequest> GetName(ObjectIdMessage request, ServerCallContext context)
        {
            this.Log(request);

            var name = await UnityThreadEnsureInvoke(request.Id, go => UnityService.GetName(go));
            // A destroyed object yields a null name, which is sent as an empty string.
            return new NameRequest { Name = name ?? string.Empty };
        }

        public override async Task<Empty> SetName(SetNameRequest request, ServerCallContext context)
        {
            this.Log(request);
            
            await UnityThreadEnsureInvoke(request.Id, go => UnityService.SetName(go, request.Name));

            return new Empty();
        }

        public override async Task<ActiveMessage> GetActive(ObjectIdMessage request, ServerCallContext context)
        {
            this.Log(request);

            var active = await UnityThreadEnsureInvoke(request.Id, go => UnityService.GetActive(go));
            return new ActiveMessage { IsActive = active };
        }

        public override async Task<ActiveMessage> SetActive(ActiveMessage request, ServerCallContext context)
        {
            this.Log(request);

            // The reply carries whatever IUnityService.SetActive returns, or false if the object
            // was destroyed.
            var active = await UnityThreadEnsureInvoke(request.Id, go => UnityService.SetActive(go, request.IsActive));

            return new ActiveMessage { IsActive = active };
        }

        public override async Task<TransformMessage> GetTransform(GetTransformRequest request, ServerCallContext context)
        {
            this.Log(request);

            var value = await UnityThreadEnsureInvoke(request.GameObjectId, go =>
                UnityService.GetTransform(go, request.Type)
            );

            var msg = new TransformMessage();
            // A null transform, such as one from a destroyed object, goes out as an empty float
            // array, so the client gets zero bytes rather than a null field.
            msg.Value = (value ?? new float[0]).ConvertToByteString();
            return msg;
            
        }

        public override async Task<Empty> SetTransform(SetTransformRequest request, ServerCallContext context)
        {
            this.Log(request);

            await UnityThreadEnsureInvoke(request.GameObjectId, go =>
            {
                UnityService.SetTranform(go, request.Type, request.Value.ConvertToArray<float>());
            });

            return new Empty();
        }

        public override async Task StreamTransform(GetTransformRequest request, IServerStreamWriter<TransformMessage> responseStream, ServerCallContext context)
        {
            this.Log(request);

            // The object is resolved once, before the loop, so later changes to the id map do not
            // change what is streamed.
            var go = GetObjectById(request.GameObjectId);

            try
            {
                // Each pass waits for one Unity-thread turn to read the transform and then for the
                // write, so the send rate follows how often the Unity thread drains its queue. The
                // loop has no exit of its own. It ends only when a read or write throws, for
                // example once the response stream can no longer be written to, and that exception
                // is logged and swallowed so the call returns normally.
                while (true)
                {
                    var value = await UnityThread.Invoke(() => UnityService.GetTransform(go, request.Type));
                    await responseStream.WriteAsync(new TransformMessage{Value = value.ConvertToByteString()});
                }
            }
            catch (Exception e)
            {
                UnityThread.Log.Error("Failed in Stream Transform. Error: " + e.Message);
            }
        }

        public override async Task<ObjectIdMessage> GetComponent(ComponentRequest request, ServerCallContext context)
        {
            this.Log(request);

            var component = await UnityThreadEnsureInvoke(request.GameObjectId, go => UnityService.GetComponent(go, request.ComponentType));

            // The component is registered in the same id map as game objects, so GetComponentField
            // and SetComponentField address it by this id.
            var id = AssignId(component);
            return new ObjectIdMessage { Id = id };
        }

        public override async Task<ComponentFieldMessage> GetComponentField(ComponentFieldMessage request, ServerCallContext context)
        {
            this.Log(request);

            var name = request.FieldName;

            // The field is read by name through GrpcHelper on the Unity thread as an object and is
            // then converted to bytes on the gRPC thread.
            var value = await UnityThreadEnsureInvoke(request.ComponentId, component => {
                return GrpcHelper.GetFieldValue<object>(component, name);
            });

            return new ComponentFieldMessage { Value = value.ConvertToByteString() };
        }

        public override async Task<Empty> SetComponentField(ComponentFieldMessage request, ServerCallContext context)
        {
            this.Log(request);

            var name = request.FieldName;
            // The bytes are passed to GrpcHelper exactly as they arrived in the request.
            var value = request.Value.ToByteArray();

            return await UnityThreadEnsureInvoke(request.ComponentId, component => {
                GrpcHelper.SetFieldValue<object>(component, name, value);
            });
        }

        public override async Task<Empty> SetCameraProject(TransformMessage request, ServerCallContext context)
        {
            this.Log(request);
            
            // No object id is involved, so this goes through plain UnityThread.Invoke without a
            // destroyed check.
            await UnityThread.Invoke(() => UnityService.SetCameraProject(request.Value.ConvertToArray<float>()));
            return new Empty();
        }

        public override async Task<Empty> SetRendererEnabled(SetRendererEnabledRequest request, ServerCallContext context)
        {
            this.Log(request);

            return await UnityThreadEnsureInvoke(request.GameObjectId, go => 
                UnityService.SetRendererEnable(go, request.Enabled)
            );
        }

        public override async Task<Empty> SetMaterialTexture(SetMaterialTextureRequest request, ServerCallContext context)
        {
            this.Log(request);

            return await UnityThreadEnsureInvoke(request.GameObjectId, go => UnityService.SetMaterialTexture(go, request.TextureName, request.Jpg.ToByteArray(), request.Shared, request.DestroyCurrentTexture));
        }

        /// <summary>
        /// Shared by the Int32 and Float setters, with T following the type of each request's Value
        /// field; a destroyed object skips the call and still yields an Empty.
        /// </summary>
        async Task<Empty> SetMaterialField<T>(long gameObjectId, string name, T value, bool shared)
        {
            return await UnityThreadEnsureInvoke(gameObjectId, go => UnityService.SetMaterialField(go, name, value, shared));
        }

        public override Task<Empty> SetMaterialInt32(SetMaterialInt32Request request, ServerCallContext context)
        {
            this.Log(request);
            return SetMaterialField(request.GameObjectId, request.Name, request.Value, request.Shared);
        }

        public override Task<Empty> SetMaterialFloat(SetMaterialFloatRequest request, ServerCallContext context)
        {
            this.Log(request);
            return SetMaterialField(request.GameObjectId, request.Name, request.Value, request.Shared);
        }

        public override Task<Color> GetMaterialColor(GetMaterialColorRequest request, ServerCallContext context)
        {
            this.Log(request);
            // A destroyed object makes this return default(Color) rather than a color read from a
            // material.
            return UnityThreadEnsureInvoke(request.GameObjectId, go => UnityService.GetMaterialColor(go, request.Name, request.Shared));
        }

        public override Task<Empty> SetMaterialColor(SetMaterialColorRequest request, ServerCallContext context)
        {
            this.Log(request);
            return UnityThreadEnsureInvoke(request.GameObjectId, go => UnityService.SetMaterialColor(go, request.Name, request.Color, request.Shared));
        }
    }


}
