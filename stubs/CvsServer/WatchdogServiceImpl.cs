// Stands in for the Watchdog that launches and quits the vision server process and starts and
// stops its tracking: the stand-in's own process and tracking state. While the process is dead or
// tracking is stopped, the skeleton and object streams send nothing.
using System.Diagnostics;
using Grpc.Core;
using OBDALIO.GRPC.Watchdog;

namespace CvsServer;

sealed class WatchdogServiceImpl : WatchdogService.WatchdogServiceBase
{
    readonly object _gate = new();
    readonly Stopwatch _uptime = Stopwatch.StartNew();
    ProcessState _process = ProcessState.Alive;
    SystemState _system = SystemState.Running;

    public bool IsTracking { get { lock (_gate) return _process == ProcessState.Alive && _system == SystemState.Running; } }

    Task<OperationResult> Change(string what, Func<string> refusal, Action change)
    {
        lock (_gate)
        {
            var refused = refusal();
            if (refused == null) change();
            Console.WriteLine($"Watchdog {what}: {refused ?? $"process {_process}, system {_system}"}");
            return Task.FromResult(new OperationResult { Success = refused == null, Message = refused ?? $"{what} done" });
        }
    }

    public override Task<GetStatusResponse> GetStatus(GetStatusRequest request, ServerCallContext context)
    {
        lock (_gate)
            return Task.FromResult(new GetStatusResponse
            {
                ProcessState = _process,
                SystemState = _system,
                Pid = _process == ProcessState.Alive ? Environment.ProcessId.ToString() : "",
                Uptime = _process == ProcessState.Alive ? $"{(int)_uptime.Elapsed.TotalSeconds}s" : "",
                Version = typeof(WatchdogServiceImpl).Assembly.GetName().Version?.ToString() ?? ""
            });
    }

    public override Task<OperationResult> ReviveProcess(ReviveProcessRequest request, ServerCallContext context) =>
        Change("revive", () => _process == ProcessState.Alive ? "The process is already running." : null, () =>
        {
            _process = ProcessState.Alive;
            _system = SystemState.Idle;
            _uptime.Restart();
        });

    public override Task<OperationResult> KillProcess(KillProcessRequest request, ServerCallContext context) =>
        Change(request.Force ? "force kill" : "kill", () => _process == ProcessState.Dead ? "The process is not running." : null, () =>
        {
            _process = ProcessState.Dead;
            _system = SystemState.Idle;
        });

    public override Task<OperationResult> RestartSystem(RestartSystemRequest request, ServerCallContext context) =>
        Change("restart", () => null, () =>
        {
            _process = ProcessState.Alive;
            _system = SystemState.Running;
            _uptime.Restart();
        });

    public override Task<OperationResult> StartSystem(StartSystemRequest request, ServerCallContext context) =>
        Change("start", () => _process != ProcessState.Alive ? "The process is not running." : _system == SystemState.Running ? "Tracking is already running." : null,
            () => _system = SystemState.Running);

    public override Task<OperationResult> StopSystem(StopSystemRequest request, ServerCallContext context) =>
        Change("stop", () => _process != ProcessState.Alive ? "The process is not running." : _system != SystemState.Running ? "Tracking is not running." : null,
            () => _system = SystemState.Idle);
}
