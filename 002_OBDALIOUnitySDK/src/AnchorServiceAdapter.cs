/*
 * Exposes an IAnchorService over gRPC by overriding each anchor and guardian call of the generated
 * AnchorService base. Handlers log their request, pass the work to the service through
 * UnityThread.Invoke, await the result and build the reply message. Where a service result signals
 * failure, the handler sets a cancelled status on the call instead of throwing. Anchor data moves
 * as byte streams in both directions: DownloadAnchor pulls chunks from a stream the service
 * supplies and writes them out, while UploadAnchor gathers every incoming chunk before handing one
 * array to the service. CS1998, the warning for async methods without an await, is disabled for
 * the file.
 */
#pragma warning disable CS1998

using OBDALIO.Core;
using OBDALIO.GRPC.DGS;
using Google.Protobuf;
using Grpc.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace OBDALIO.Unity.SDK
{
    /// <summary>
    /// Provides the gRPC implementation of the anchor service
    /// </summary>
    internal sealed class AnchorServiceAdapter : AnchorService.AnchorServiceBase, IAdapter
    {
        #region Public Properties

        /// <summary>
        /// The service every handler forwards to; within this class it is assigned only in the
        /// constructor.
        /// </summary>
        public IAnchorService AnchorService { get; private set; }

        public bool LogRequests { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the given service as is; no null check is made here.
        /// </summary>
        public AnchorServiceAdapter(IAnchorService anchorService)
        {
            // Set subscribed implementation
            AnchorService = anchorService;
        }

        #endregion

        #region Public Methods

        public override async Task<Empty> CreateAnchor(CreateAnchorRequest r, ServerCallContext context)
        {
            this.Log(r);

            // Create anchor
            await UnityThread.Invoke(() => AnchorService.Create(r.AnchorId, r.ParentId, r.Position, r.Rotation, r.Visible));

            // Return
            return new Empty();
        }

        public override async Task<Empty> DeleteAnchor(AnchorRequest request, ServerCallContext context)
        {
            this.Log(request);

            // Delete anchor
            await UnityThread.Invoke(() => AnchorService.Delete(request.AnchorId));

            // Return
            return new Empty();
        }

        /// <summary>
        /// Reports true only when the id is present in VisibleAnchorIds, so an unknown id yields
        /// false rather than an error.
        /// </summary>
        public override async Task<BoolMessage> GetAnchorVisibility(AnchorRequest request, ServerCallContext context)
        {
            this.Log(request);

            // Result
            BoolMessage result = new BoolMessage();
            // Get visiblility
            result.Value = await UnityThread.Invoke(() => AnchorService.VisibleAnchorIds.Contains(request.AnchorId));
            // Return
            return result;
        }

        public override async Task<Empty> SetAnchorVisibility(SetAnchorVisiliblityRequest request, ServerCallContext context)
        {
            this.Log(request);

            // Set visiblility
            await UnityThread.Invoke(() => AnchorService.SetVisiblity(request.AnchorId, request.Visible));
            // Return
            return new Empty();
        }

        /// <summary>
        /// TapToPlace is started through Invoke and hands back a Task. A null Task is treated as
        /// failure, so the status becomes Cancelled with a message while an empty reply is still
        /// returned. Otherwise the handler awaits that task itself, so the reply is sent only after
        /// placement completes.
        /// </summary>
        public override async Task<Empty> TapToPlaceAnchor(AnchorRequest request, ServerCallContext context)
        {
            this.Log(request);

            // Get task
            Task tapTask = await UnityThread.Invoke(() => AnchorService.TapToPlace(request.AnchorId));
            // Check if task failed
            if (tapTask == null)
                context.Status = new Status(StatusCode.Cancelled, "Failed tap to place");
            else
                await tapTask;
            // Return
            return new Empty();
        }

        /// <summary>
        /// Unlike the other handlers, this one is not async and does not go through
        /// UnityThread.Invoke. It reads AnchorIds and VisibleAnchorIds directly on the calling
        /// thread and returns an already completed Task.
        /// </summary>
        public override Task<AnchorIdsReply> GetAnchorIds(Empty request, ServerCallContext context)
        {
            this.Log(request);

            // Result
            AnchorIdsReply result = new AnchorIdsReply();
            // Create return
            result.AnchorIds.AddRange(AnchorService.AnchorIds);
            result.VisibleAnchorIds.AddRange(AnchorService.VisibleAnchorIds);

            return Task.FromResult(result);
        }

        public override async Task DownloadAnchor(AnchorRequest request, IServerStreamWriter<AnchorBytes> responseStream, ServerCallContext context)
        {
            this.Log(request);

            // Cache id
            var id = request.AnchorId;
            // Create download stream
            var readStream = await UnityThread.Invoke(() => AnchorService.Download(id));
            // Begin reading from stream
            try
            {
                // IsCompleted is checked before every Take, and Take runs through Task.Run so the
                // handler awaits it instead of calling it inline. Each chunk is copied into a
                // ByteString and tagged with the same cached anchor id.
                while (!readStream.IsCompleted)
                {
                    // Take next set of bytes
                    byte[] bytes = await Task.Run(readStream.Take);
                    // Write bytes as anchor message
                    await responseStream.WriteAsync(new AnchorBytes
                    {
                        AnchorId = id,
                        Bytes = ByteString.CopyFrom(bytes)
                    });
                }
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException raised by Take or by the write ends the download.
                // It is logged and swallowed, so the call completes normally after whatever chunks
                // were already sent.
                this.LogError(request, "This happens when the client cancels the send (done with a cancellation token when the client sends a request to the service)");
            }
        }

        /// <summary>
        /// Every chunk is held in memory until the client ends its stream, so the service sees
        /// nothing before then. The id of the last message wins: for example, messages of 4, 4 and
        /// 2 bytes give one 10-byte array under the third message's id. An empty stream still calls
        /// Upload, with string.Empty and zero bytes.
        /// </summary>
        public override async Task<Empty> UploadAnchor(IAsyncStreamReader<AnchorBytes> requestStream, ServerCallContext context)
        {
            // A client stream has no single request message, so an Empty is logged in its place.
            this.Log(new Empty());

            // Create buffer
            var buffer = new List<byte>();
            // Create id
            var anchorId = string.Empty;
            // Start read
            while (await requestStream.MoveNext())
            {
                // Set id
                anchorId = requestStream.Current.AnchorId;
                // Add bytes
                buffer.AddRange(requestStream.Current.Bytes);
            }
            // Upload
            await UnityThread.Invoke(() => AnchorService.Upload(anchorId, buffer.ToArray()));
            // Return
            return new Empty();
        }

        /// <summary>
        /// The single flag in the request is applied to every anchor through SetAllVisibility.
        /// </summary>
        public override async Task<Empty> SetAllAnchorVisibility(BoolMessage request, ServerCallContext context)
        {
            this.Log(request);

            // Action
            await UnityThread.Invoke(() => AnchorService.SetAllVisibility(request.Value));

            // Return
            return new Empty();
        }

        public override async Task<Empty> Clear(Empty request, ServerCallContext context)
        {
            this.Log(request);

            // Action
            await UnityThread.Invoke(AnchorService.Clear);

            // Return
            return new Empty();
        }

        /// <summary>
        /// GetGuardianIds is passed to Invoke as a method group, and the ids it returns are copied
        /// into the repeated reply field.
        /// </summary>
        public override async Task<GetGuardianIdsResponse> GetGuardianIds(Empty request, ServerCallContext context)
        {
            this.Log(request);

            // Response
            var response = new GetGuardianIdsResponse();
            // Get the ids
            var ids = await UnityThread.Invoke(AnchorService.GetGuardianIds);
            // Add to response
            response.GuardianIds.AddRange(ids);
            // Return
            return response;
        }

        public override async Task<GetGuardianResponse> GetGuardian(GuardianRequest request, ServerCallContext context)
        {
            this.Log(request);

            // Response
            var response = new GetGuardianResponse();
            // Get
            var points = await UnityThread.Invoke(() => AnchorService.GetGuardian(request.GuardianId));
            // Apply
            response.GuardianId = request.GuardianId;
            // The requested id is echoed back, and the returned points are packed with
            // ConvertToByteString.
            response.Points = points.ConvertToByteString();
            // Return
            return response;
        }

        public override async Task<Empty> CreateGuardian(CreateGuardianRequest request, ServerCallContext context)
        {
            this.Log(request);

            // Load
            var id = request.GuardianId;
            // The incoming byte string is converted to a float array before being passed to the
            // service with the id and height.
            var points = request.Points.ConvertToArray<float>();
            var height = request.Height;
            // Create, cancel if not true
            if (!await UnityThread.Invoke(() => AnchorService.CreateGuardian(id,points,height)))
                context.Status = Status.DefaultCancelled;
            //Return
            return new Empty();
        }

        public override async Task<Empty> DestroyGuardian(GuardianRequest request, ServerCallContext context)
        {
            this.Log(request);

            // Load
            var id = request.GuardianId;
            // Destroy, cancel if not true
            if (!await UnityThread.Invoke(() => AnchorService.DestroyGuardian(id)))
                context.Status = Status.DefaultCancelled;
            //Return
            return new Empty();
        }

        public override async Task<Empty> ClearGuardians(Empty request, ServerCallContext context)
        {
            this.Log(request);

            // Clear, cancel if not true
            if (!await UnityThread.Invoke(() => AnchorService.ClearGuardians()))
                context.Status = Status.DefaultCancelled;

            //Return
            return new Empty();
        }

        public override async Task<Empty> ShowGuardian(GuardianRequest request, ServerCallContext context)
        {
            this.Log(request);

            // Show
            await UnityThread.Invoke(() => AnchorService.ShowGuardian(request.GuardianId));

            //Return
            return new Empty();
        }

        public override async Task<Empty> HideGuardian(GuardianRequest request, ServerCallContext context)
        {
            this.Log(request);

            // Hide
            await UnityThread.Invoke(() => AnchorService.HideGuardian(request.GuardianId));

            //Return
            return new Empty();
        }

        public override async Task<Empty> ShowAllGuardians(Empty request, ServerCallContext context)
        {
            this.Log(request);

            // Show all
            await UnityThread.Invoke(() => AnchorService.ShowAllGuardians());

            //Return
            return new Empty();
        }

        public override async Task<Empty> HideAllGuardians(Empty request, ServerCallContext context)
        {
            this.Log(request);

            // Hide all
            await UnityThread.Invoke(() => AnchorService.HideAllGuardians());

            //Return
            return new Empty();
        }

        #endregion
    }
}
