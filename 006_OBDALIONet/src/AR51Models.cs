namespace OBDALIO.Net;

/// <summary>A capture or tracking device type.</summary>
public enum DeviceType
{
    /// <summary>A desktop machine running tracking.</summary>
    Computer = 0,

    /// <summary>A headset such as a HoloLens or Quest.</summary>
    Headset,

    /// <summary>A phone or tablet.</summary>
    Phone,

    /// <summary>A mocap studio publishing its own skeletons.</summary>
    MocapStudio
}

/// <summary>A headset or device platform.</summary>
public enum DevicePlatform
{
    /// <summary>
    /// Each value has the number of the PlatformType entry in the same position, 0 to 15; keep the
    /// order when adding.
    /// </summary>
    Pc = 0,
    HoloLens,
    HoloLens2,
    Android,
    MagicLeap,
    OculusRift,
    /// <summary>
    /// Same number, 6, as PlatformType.OculusQuest.
    /// </summary>
    MetaQuest,
    HtcVive,
    OpenXrTethered,
    OpenXrMobile,
    PicoNeo3Pro,
    /// <summary>
    /// Same number, 11, as PlatformType.OvrTethered.
    /// </summary>
    MetaQuestLink,
    HtcFocus3,
    MocapStudioWindows,
    MocapStudioLinux,
    MocapStudioMac
}

/// <summary>Whether a server process is running.</summary>
public enum ServerState
{
    /// <summary>The state could not be read.</summary>
    Unknown = 0,

    /// <summary>The service is not running.</summary>
    NotRunning,

    /// <summary>The service is running.</summary>
    Running
}

/// <summary>Whether a server process is tracking.</summary>
public enum TrackingState
{
    /// <summary>The tracking state is not known.</summary>
    Unknown = 0,

    /// <summary>The server is not tracking.</summary>
    Idle,

    /// <summary>The cameras are tracking objects.</summary>
    Running
}

/// <summary>The outcome of a finished auto-tune run.</summary>
public enum AutoTuneOutcome
{
    /// <summary>The run completed and the settings it chose are applied.</summary>
    Completed,

    /// <summary>The run failed.</summary>
    Failed,

    /// <summary>The run was cancelled before choosing settings.</summary>
    Cancelled
}

/// <summary>The outcome of a finished calibration run.</summary>
public enum CalibrationOutcome
{
    /// <summary>The outcome is not known.</summary>
    Unknown = 0,

    /// <summary>The run succeeded.</summary>
    Succeeded,

    /// <summary>The run failed.</summary>
    Failed,

    /// <summary>The run was cancelled.</summary>
    Cancelled
}

/// <summary>The state of the client's connection to the governing OMS.</summary>
public enum ConnectionState
{
    /// <summary>Not connected.</summary>
    Disconnected = 0,

    /// <summary>Establishing the connection.</summary>
    Connecting,

    /// <summary>Connected to the OMS.</summary>
    Connected
}

/// <summary>A joint of the 25-point body skeleton.</summary>
public enum Joint
{
    /// <summary>
    /// Values run 0 to 24 in declared order; inserting a joint renumbers every later one.
    /// </summary>
    Nose = 0,
    Neck,
    RightShoulder,
    RightElbow,
    RightWrist,
    LeftShoulder,
    LeftElbow,
    LeftWrist,
    MidHip,
    RightHip,
    RightKnee,
    RightAnkle,
    LeftHip,
    LeftKnee,
    LeftAnkle,
    RightEye,
    LeftEye,
    RightEar,
    LeftEar,
    /// <summary>
    /// The foot points come after the face and list left before right, unlike the limbs above.
    /// </summary>
    LeftBigToe,
    LeftSmallToe,
    LeftHeel,
    RightBigToe,
    RightSmallToe,
    RightHeel
}

/// <summary>A joint of a hand skeleton.</summary>
public enum HandJoint
{
    /// <summary>
    /// Values run 0 to 22. The thumb and little finger carry a metacarpal, so the fingers differ in
    /// length: thumb 1 to 5, index 6 to 9, little 18 to 22.
    /// </summary>
    Wrist = 0,
    ThumbTrapezium,
    ThumbMetacarpal,
    ThumbProximal,
    ThumbDistal,
    ThumbTip,
    IndexProximal,
    IndexIntermediate,
    IndexDistal,
    IndexTip,
    MiddleProximal,
    MiddleIntermediate,
    MiddleDistal,
    MiddleTip,
    RingProximal,
    RingIntermediate,
    RingDistal,
    RingTip,
    LittleMetacarpal,
    LittleProximal,
    LittleIntermediate,
    LittleDistal,
    LittleTip
}
