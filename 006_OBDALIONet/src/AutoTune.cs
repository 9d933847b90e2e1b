namespace OBDALIO.Net;

/// <summary>Payload for <see cref="AR51Device.AutoTuneProgress"/>.</summary>
public sealed class AutoTuneStatusEventArgs : EventArgs
{
    /// <summary>The latest calibration status.</summary>
    public AutoTuneStatus Status { get; }

    /// <summary>Creates a new instance.</summary>
    public AutoTuneStatusEventArgs(AutoTuneStatus status) => Status = status;
}

/// <summary>Payload for <see cref="AR51Device.AutoTuneEnded"/>.</summary>
public sealed class AutoTuneEndedEventArgs : EventArgs
{
    /// <summary>How the process ended.</summary>
    public AutoTuneOutcome Outcome { get; }

    /// <summary>The final status snapshot.</summary>
    public AutoTuneStatus Status { get; }

    /// <summary>Creates a new instance.</summary>
    public AutoTuneEndedEventArgs(AutoTuneOutcome outcome, AutoTuneStatus status)
    {
        // Both values are stored as passed, with no null check, unlike the tracked-object payload.
        // Handlers receive the very Status object the raiser handed in.
        Outcome = outcome;
        Status = status;
    }
}
