/*
 * Implements the draw RPCs of a gRPC service by forwarding each request's settings and geometry to
 * an IDrawService. Each handler logs the request with Extensions.Log, hands the draw call to
 * UnityThread.Invoke and awaits it, so the Empty reply is returned only after that task completes.
 * Request values are passed on unchanged, and nothing is validated here.
 */
using System.Threading.Tasks;
using OBDALIO.Core;
using OBDALIO.GRPC.DGS;
using Grpc.Core;

namespace OBDALIO.Unity.SDK
{
    internal sealed class DrawServiceAdapter : DrawService.DrawServiceBase, IAdapter
    {
        public IDrawService DrawService { get; private set; }
        public bool LogRequests { get; set; }

        public DrawServiceAdapter(IDrawService drawService)
        {
            // The only place DrawService is assigned, because its setter is private.
            DrawService = drawService;
        }

        public override async Task<Empty> Line2D(DrawLine2DRequest r, ServerCallContext context)
        {
            Extensions.Log(this, r, "Line2D");
            // The lambda captures r, so the settings and points are read when the invoked delegate
            // runs, not on this line.
            await UnityThread.Invoke(() => DrawService.DrawLine2D(r.Settings.Text, r.Settings.Color, r.Settings.LineWidth, r.From, r.To));
            return new Empty();
        }

        public override async Task<Empty> Line3D(DrawLine3DRequest r, ServerCallContext context)
        {
            Extensions.Log(this, r, "Line3D");
            // The same parameter order as Line2D, using the 3D From and To values of this request
            // type.
            await UnityThread.Invoke(() => DrawService.DrawLine3D(r.Settings.Text, r.Settings.Color, r.Settings.LineWidth, r.From, r.To));
            return new Empty();
        }

        public override async Task<Empty> Rect(DrawRectRequest r, ServerCallContext context)
        {
            Extensions.Log(this, r, "Rect");
            // Rect and Cube also pass FillColor; the line calls do not.
            await UnityThread.Invoke(() => DrawService.DrawRect(r.Settings.Text, r.Settings.Color, r.Settings.FillColor, r.Settings.LineWidth, r.Center, r.Size));
            return new Empty();
        }

        public override async Task<Empty> Cube(DrawCubeRequest r, ServerCallContext context)
        {
            Extensions.Log(this, r, "Cube");
            await UnityThread.Invoke(() => DrawService.DrawCube(r.Settings.Text, r.Settings.Color, r.Settings.FillColor, r.Settings.LineWidth, r.Center, r.Size));
            return new Empty();
        }

        public override async Task<Empty> Circle(DrawCircleRequest r, ServerCallContext context)
        {
            Extensions.Log(this, r, "Circle");
            // Circle adds Radius and Segments after the fill and line-width values, and passes
            // both through as given.
            await UnityThread.Invoke(() => DrawService.DrawCircle(r.Settings.Text, r.Settings.Color, r.Settings.FillColor, r.Settings.LineWidth, r.Center, r.Radius, r.Segments));
            return new Empty();
        }

        public override async Task<Empty> Sphere(DrawSphereRequest r, ServerCallContext context)
        {
            Extensions.Log(this, r, "Sphere");
            // Sphere sends no line width or fill color, only text, color, center and radius.
            await UnityThread.Invoke(() => DrawService.DrawSphere(r.Settings.Text, r.Settings.Color, r.Center, r.Radius));
            return new Empty();
        }

        public override async Task<Empty> Clear(Empty request, ServerCallContext context)
        {
            Extensions.Log(this, request, "Clear");
            // Clear takes no arguments, so the method group is passed directly. The Empty request
            // carries no data.
            await UnityThread.Invoke(DrawService.Clear);
            return new Empty();
        }
    }
}
