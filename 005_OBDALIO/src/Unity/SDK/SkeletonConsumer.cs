using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using OBDALIO.Core;
using OBDALIO.GRPC;
using OBDALIO.Unity.SDK;
using OBDALIO.Unity.SDK.Attributes;
using OBDALIO.Unity.SDK.FootContact;
using OBDALIO.Unity.SDK.Playback;
using OBDALIO.Unity.SDK.Utilities;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Quaternion = UnityEngine.Quaternion;

namespace OBDALIO.Unity.SDK
{
  public partial class SkeletonConsumer : Singleton<SkeletonConsumer>, ISkeletonListener
  {
    private const int SpineMidJoint = 1;
    private const int SpineChestJoint = 8;
    private const int RightHipJoint = 9;
    private const int RightKneeJoint = 10;
    private const int RightAnkleJoint = 11;
    private const int LeftHipJoint = 12;
    private const int LeftKneeJoint = 13;
    private const int LeftAnkleJoint = 14;
    private const int BodyJointCount = 25;
    private const int FixedWristJoint = 46;
    private const int WristAxisStartJoint = 51;
    private const int WristUpJoint = 55;
    private const int WristAxisEndJoint = 63;

    /// <summary>
    ///  Contains the skinned skeletons gameObject for each person.
    /// </summary>
    public GameObject _jointRootGO;

    /// <summary>
    /// Contains all persons detected.
    /// </summary>
    private Dictionary<string, int> _updatesByPersonId = new Dictionary<string, int>();
    private float _lastBirthDecayTime;

    /// <summary>
    /// Contains all persons detected keyed by their Id
    /// </summary>
    private Dictionary<string, Person> _personById = new Dictionary<string, Person>();

    /// <summary>
    /// Reused buffer for persons to delete, so the dictionary is not modified during its own
    /// enumeration.
    /// </summary>
    private List<Person> _tmpPersons = new List<Person>();

    /// <summary>
    /// Whether or not skeleton's XZ speed information, recieved from computer vision pipeline, is used to move model. Pipeline must send speed info to use.
    /// </summary>
    public bool MoveLimbs = true;

    private GameObject _court;
    private Person _activePerson;
    private GameObject _activeSkeleton;
    private string _cachedAnchorError;

    private IHandsAdapter _handsAdapterOverride;


    /// <summary>
    /// Used for swapping the person prefab by index. Set true here for debugging/fiddling in Unity Editor.
    /// Use SetCharacter for production to change the person model. It works by prefab string, e.g. "RiggedFusion" or "RiggedRichard".
    /// </summary>
    [HideInInspector]
    internal bool IsArrowKeySwitchCharacter = false;

    /// <summary>
    /// Used with IsArrowKeySwitchCharacter.
    /// </summary>
    private int _currentCharIndex = 0;

    /// <summary>
    /// Containf the default person prefab.
    /// </summary>
    private AR51Character _defaultCharacterPrefab;


    /// <summary>
    /// If true, will send the head, left and right wrist positions (not to confuse with the wrist rotations) and default character index of the active person over to LARX.
    /// </summary>
    [HideInInspector]
    internal bool SendActivePersonHands = false;

    public bool SendRawHandData = true;


    /// <summary>
    /// Skeleton object and children will be assigned this layer. Use for shadows/clipping plane special cases in render engines, such as for LARX.
    /// </summary>
    [LayerField]
    public int ModelLayer = 0;

    /// <summary>
    /// Deprecated.
    /// </summary>
    [HideInInspector]
    internal bool ApplyTintColor = false;

    /// <summary>
    /// Index of the current character in CharacterPrefabs that should be active
    /// </summary>
    private int _activeCharacterPrefabIndex;

    /// <summary>
    /// Runtime prefab of the active character
    /// </summary>
    private AR51Character _activeCharacterPrefab;

    /// <summary>
    /// Collection of all the charaters the consumer can create.
    /// </summary>
    public AR51Character[] CharacterPrefabs;
    bool[] _assignedJointColors;
    #region Mesh Instance Drawinf Variables
    [SerializeField]
    private Mesh _controllersMesh;

    [SerializeField]
    private Material _controllersMaterial;

    [Header("Skeleton Gizmos")]
    public Material LineMaterial;
    public bool ShowSkeletonGizmo = false;
    [HideInInspector]
    internal bool ShowSkeletonSmoothGizmo = false;
    public bool ShowVisualization = false;
    [SerializeField]
    private Mesh _skeletonGizmoMesh;
    [SerializeField]
    private Material _skeletonGizmoMaterial;
    private readonly List<Matrix4x4> _skeletonGizmoTransforms = new List<Matrix4x4>();
    #endregion

    public GameObject JointPrefab;

    [Header("Bounds")]
    public bool ShowBounds = false;
    public bool IgnoreOutOfBounds = false;

    public Bounds ActiveBounds;
    public GameObject BoundsGO;

    #region Skeleton Parameters
    [Header("Skeleton Joint Gizmos")]
    public bool ShowSkeleton = true;
    public float JointSize = 0.0001f;
    /// <summary>
    /// Assigned to new people.
    /// </summary>
    public UnityEngine.Color JointColor = new UnityEngine.Color(0.5f, 0.6f, 1.0f);

    /// <summary>
    /// Colors to assign to skeleton people.
    /// </summary>
    public UnityEngine.Color[] JointColors = { UnityEngine.Color.white };

    public enum FootSolvers { Default, Plainer, Advanced, None };
    [Header("Foot Solvers")]
    public FootSolvers FootSolver = FootSolvers.Default;
    public bool EnableFootRotationalSmoothing;
    public bool EnableFootPositionalSmoothing;

    public float FootUpBias = 1;
    public float FootUpOffset = 0.05f;
    public float FootRotationSmoothingFactor = 0.75f;
    public float FootPositionalSmoothingFactor = 0.75f;
    public bool EnableFootHipCompensate = true;
    public float MaxFootToAnkleDistance = 0.15f;
    public FootContactParameters FootContactParameters = new FootContactParameters();

    public enum HandSolvers { Default, Advanced };
    public HandSolvers HandSolver = HandSolvers.Default;
    [Header("Skeleton Hands")]
    public bool IsAutoScaleHands = true;
    public int SpineCount = 0;
    public float HandsScaleFactor = 1;
    public float MinimumHandsConfidence = 0.1f;
    public bool EnableAdvanceHandPosition = true;
    public float AdvancedHandBlendDuration = 0.1f;
    [Range(0f, 1f)]
    public float PredictionWeight = 0f;


    [Header("Flags")]
    public bool UpdateSkeleton = true;
    /// <summary>
    /// Deprecated.
    /// </summary>
    [HideInInspector]
    internal bool UpdateWristRotations = true;
    public bool UpdateFingerRotations = true;
    public bool IgnoreLowConfidence = true;
    /// <summary>
    /// Correct exaggerated rotations in the foot, wrist and head joints.
    /// </summary>
    [HideInInspector]
    internal bool ApplyRotationLimits = true;

    /// <summary>
    /// Deprecated
    /// </summary>
    [Header("Debugging Flags")]
    [HideInInspector]
    internal bool FixHip = false;
    [HideInInspector]
    internal bool FixLeftWrist = false;
    [HideInInspector]
    internal bool FixRightWrist = false;
    [HideInInspector]
    internal bool NormalizeRotations = false;
    [HideInInspector]
    internal bool ShowPersonId = false;
    /// <summary>
    /// Experimental positional feet solver.
    /// </summary>
    public bool UpdateIk = true;

    public bool EnableClavicleRotation = true;
    public bool EnableSpineRotation = true;
    public float SpineBlend = 1;
    public bool IgnoreAnchors = true;

    [Header("A-Pose Detector")]
    public PoseDetector.APoseParams aPoseParams = new PoseDetector.APoseParams();
    #endregion

    #region Personas

    /// <summary>
    /// At least this many skeletons have to be sent ot Unity for a character to be created. 
    /// When a character already exists, it doesn't have to be sent this many times a second to be kept alive.
    /// </summary>
    public int MinSkeletonUpdateBeforeBirth = 5;

    [Tooltip("Determines if in active persons that haven't received updates for InactivePersonMaxSeconds are destroyed/deleted.")]
    public bool DestroyInactivePersons = true;


    [Tooltip("The number of seconds passed without updates before a person is deleted. Works only if DestroyInactivePersons is set to true.")]
    public float InactivePersonMaxSeconds = 1;

    [Tooltip("The number of seconds passed without updates before a person is hidden.")]
    public float HidePersonMaxSeconds = (1.0f / 60.0f);

    public bool HideNewbies = false;
    public float NewbiesSecondsThreshold = 0.5f;

    /// <summary>
    /// Returns the default character prefab.
    /// </summary>
    public AR51Character DefaultCharacter => _defaultCharacterPrefab;
    public AR51Character ActiveCharacterPrefab => _activeCharacterPrefab;

    /// <summary>
    /// Gets a person skeleton by its device Id
    /// </summary>
    /// <param name="deviceId"></param>
    /// <returns></returns>
    public Person GetDevicePerson(string deviceId)
    {
      // When no person matches, FirstOrDefault yields a default pair whose Value is null.
      return _personById.FirstOrDefault(p => p.Value.LastSkeleton.DeviceId == deviceId).Value;
    }

    /// <summary>
    /// Gets the character of a person skeleton by its device Id
    /// </summary>
    /// <param name="deviceId"></param>
    /// <returns></returns>
    public AR51Character GetDeviceCharacter(string deviceId)
    {
      var Person = GetDevicePerson(deviceId);
      if (Person == null)
        return null;

      return Person.Model.GetComponent<AR51Character>();
    }
    #endregion

    /// <summary>
    /// Returns current model layer's name
    /// </summary>
    public string ModelLayerName => LayerMask.LayerToName(ModelLayer);

    #region Folchers
    [Header("Scale Corrections")]
    [Range(-2.0f, 2.0f)]
    public float FeetOffsetScale = 0.02f;
    public float CalfCorrectionScale = 0.95f;
    [Range(0.01f, 2.0f)]
    [HideInInspector]
    internal float ArmStretch = 1.0f;

    /// <summary>
    /// Not being used
    /// </summary>
    public UnityEngine.Color[] GizmoColors = { UnityEngine.Color.white };

    [Range(0f, 2f)]
    public float UniformScale = 1.0f;
    #endregion

    #region Head Rotation
    public float TemporalSmooth = 0;

    /// <summary>
    /// Interpolates the body with an exponential filter
    /// </summary>
    [Header("Skeleton Smoothing")]
    public bool EnableBodySmoothing = false;

    public float TemporalRotationalSmooth = 0.75f;
    public float TemporalRotationalNeckSmooth = 0.75f;
    public float TemporalFingerSmooth = 0.75f;
    public bool EnableFingerSmoothing = true;

    public float TemporalFingersRotationalSmooth = 0.95f;

    /// <summary>
    /// Deprecated, use EnableFootRotationalSmoothing and  EnableFootPositionalSmoothing instead.
    /// </summary>
    [Range(0f, 1f)]
    [HideInInspector]
    internal float HeadTemporalSmooth = 0.0f;

    [Range(0f, 1f)]
    public float NeckToHeadRotationRatio = 0.5f;

    [Tooltip("Determine whether or not to copy the camera's rotation to the active person's head/neck rotation.On VR/AR platforms, the camera's rotation is always copied to the head rotation, making CopyHeadRotationFromCamera redundant.")]
    public bool CopyHeadRotationFromCamera;

    #endregion Head Rotation

    /// <summary>
    /// Determines whether Ids which can be parsed to numbers are ignored.
    /// </summary>
    public bool IgnoreUntitledSkeletonds = false;

    /// <summary>
    /// Determines whether the Title filed in skeletons should be the prefab name used to instantiate the characters.
    /// </summary>
    public bool UseTitleAsPrefab = false;

    public event EventHandler OnActiveSkeletonChanged;

    public GameObject ActiveSkeleton
    {
      get { return _activeSkeleton; }
      set
      {
        // The event fires only on an actual change.
        if (_activeSkeleton == value) return;
        _activeSkeleton = value;
        OnActiveSkeletonChanged?.Invoke(this, EventArgs.Empty);
      }
    }

    public event EventHandler OnActivePersonChanged;

    #region Ground

    public float GroundY = 0;
    public Transform GroundPlane;
    #endregion

    #region Anchoring
    public Transform _origin;
    /// <summary>
    /// This field should be delete once the CVS integration is over and contains a AnchorManager
    /// </summary>
    [Tooltip("This field should be delete once the CVS integration is over and contains a AnchorManager")]
    internal bool DefaultToTheOneAnchor = true;

    #endregion

    public Person ActivePerson
    {
      get
      {
        return _activePerson;
      }
      private set
      {
        if (_activePerson == value) return;

        var oldPerson = _activePerson;
        _activePerson = value;
        // ActiveSkeleton is updated first, so OnActiveSkeletonChanged fires before
        // OnActivePersonChanged.
        ActiveSkeleton = _activePerson?.Model;

        Log($"Active Person changed from {oldPerson?.Id ?? "null"} to {(_activePerson?.Id ?? "null")}", nameof(ActivePerson));
        OnActivePersonChanged?.Invoke(this, EventArgs.Empty);
      }
    }

    public bool UseRawPositions;

    public event EventHandler<SkeletonEventArgs> OnCvsSkeletonReceived;
    public event EventHandler<SkeletonEventArgs> OnSkeletonReceived;
    public event EventHandler<PersonEventArgs> OnPersonCreated;

    public event EventHandler<PersonEventArgs> OnPersonDeleting;
    public event EventHandler<PersonEventArgs> OnPersonDeleted;

    #region Auto Scale

    public HandAutoScaleMode HandAutoScaleMode;

    public AutoScaleSampling AutoScaleSampling;

    public bool IsAutoScaleMinPercentile;

    public float NonUniformBodyAutoScaleSmoothFactor;

    public bool AutoScaleAPoseOnly;

    public bool IsAutoScaleSymmetrical;

    public bool IsAutoScaleLegMinimal;

    [Header("Auto Scale")]
    public AutoScaleMode AutoScaleMode = AutoScaleMode.NonUniform;
    public float MinTorsoSpanInMeters = 0.2f;
    public float MaxTorsoSpanInMeters = 1f;
    public float MinArmSpanInMeters = 0.22f;
    public float MaxArmSpanInMeters = 0.9f;
    public float MinLegSpanInMeters = 0.35f;
    public float MaxLegSpanInMeters = 1.1f;
    public float MinAutoScale = 0.6666667f;
    public float MaxAutoScale = 1.1666666f;

    internal static readonly int[] NoneZeroJointsForAutoScale = { 5, 6, 7, 12, 13, 14, 2, 3, 4, 9, 10, 11 };

    /// <summary>
    /// The number of new scale sample to use for auto scaling
    /// </summary>
    [Tooltip("The number of new scale sample to use for auto scaling")]
    public int AutoScaleSamplesModulo = 10;


    /// <summary>
    /// The maximum number of scale samples to use, after which the scale remains constant.
    /// </summary>
    [Tooltip("The maximum number of scale samples to use, after which the scale remains constant.")]
    public int AutoScaleMaxSamples = 10;

    public int AutoScaleAPoseBodyDegrees = 10;
    public int AutoScaleAPoseLimbsDegrees = 10;

    #endregion Auto Scale

    /// <summary>
    /// Resets all the SDKs' person prefabs to the default character
    /// </summary>
    public void ResetCharacters()
    {
      // Deleting through these APIs is allowed only when DestroyInactivePersons is set. Otherwise
      // an error is logged and nothing changes.
      if (!DestroyInactivePersons)
      {
        LogError("Trying to destroy all characters while DestroyInactivePersons is false.", nameof(ResetCharacters));
        return;
      }

      // Snapshot, because DeletePerson removes entries from _personById.
      var persons = _personById.Values.ToArray();
      foreach (var person in persons)
      {
        DeletePerson(person);
      }
    }

    /// <summary>
    /// Resets a specific person by its Id.
    /// </summary>
    /// <param name="personId"></param>
    public void ResetCharacter(string personId)
    {
      if (!DestroyInactivePersons)
      {
        LogError($"Trying to destroy character id: {personId} while DestroyInactivePersons is false.", nameof(ResetCharacter));
        return;
      }

      if (_personById.TryGetValue(personId, out var person))
      {
        Log($"Destroying character id: {personId}", nameof(ResetCharacter));
        DeletePerson(person);
      }
      else
      {
        LogError($"Trying to destroy a missing character id: {personId}", nameof(ResetCharacter));
      }
    }

    /// <summary>
    /// Sets the preferred character for the active person only.
    /// </summary>
    /// <param name="characterPrefabName"></param>
    /// <returns></returns>
    public bool SetActiveCharacter(string characterPrefabName)
    {
      // Fails both when CharacterPrefabs is null and when it is empty.
      if (CharacterPrefabs?.Any() != true)
        return false;

      var index = FindCharacterIndexByName(characterPrefabName);
      if (index == -1)
        return false;

      _activeCharacterPrefabIndex = index;
      _activeCharacterPrefab = CharacterPrefabs[index];

      // The active person is deleted and is rebuilt from later skeletons after the birth count.
      // This method returns true even when ResetCharacter refuses.
      if (_activePerson != null)
        ResetCharacter(_activePerson.Id);
      return true;
    }

    /// <summary>
    /// Sets the preferred character for all the persons created by the SDK.
    /// </summary>
    /// <param name="characterPrefabName"></param>
    /// <returns></returns>
    public bool SetCharacter(string characterPrefabName)
    {
      if (CharacterPrefabs?.Any() != true)
        return false;

      var index = FindCharacterIndexByName(characterPrefabName);
      if (index == -1)
        return false;

      _currentCharIndex = index;
      _defaultCharacterPrefab = CharacterPrefabs[index];
      ResetCharacters();
      Debug.Log($"SkeletonConsumer set character to {characterPrefabName}");
      return true;
    }

    private int FindCharacterIndexByName(string characterName)
    {
      if (CharacterPrefabs?.Any() != true)
        return -1;

      for (int i = 0; i < CharacterPrefabs.Length; i++)
      {
        // Exact, case-sensitive match on the full prefab name. This is stricter than
        // TryGetPrefabByName.
        if (CharacterPrefabs[i].name == characterName)
          return i;
      }

      return -1;
    }

    /// <summary>
    /// Increments the SDK's instance's character iff IsArrowKeySwitchCharacter is set to true.
    /// </summary>
    /// <param name="indexIncrease"></param>
    public void NextCharacter(int indexIncrease = 1)
    {
      if (CharacterPrefabs?.Any() != true)
        return;

      _currentCharIndex = Utils.Wrap(_currentCharIndex + indexIncrease, 0, CharacterPrefabs.Length);
      _defaultCharacterPrefab = CharacterPrefabs[_currentCharIndex];
      ResetCharacters();
    }

    /// <summary>
    /// Deletes a person from the game.
    /// </summary>
    /// <param name="person"></param>
    private void DeletePerson(Person person)
    {
      // Deleting fires while the person is still registered and its models exist. Deleted fires
      // after removal and destruction.
      OnPersonDeleting?.Invoke(this, new PersonEventArgs(person));
      _personById.Remove(person.Id);
      UnassignJointColor(person);
      person.DestroyModels();
      OnPersonDeleted?.Invoke(this, new PersonEventArgs(person));

    }

    /// <summary>
    /// Hides people with inactive skeleton streams.
    /// </summary>
    private void CheckInactivePersons()
    {
      if (!UpdateSkeleton)
        return;

      // Persons whose last update is older than InactivePersonMaxSeconds are collected first.
      // DeletePerson removes from _personById, which cannot change while it is being enumerated.
      var minTolerableTimeStamp = DateTime.Now.TimeOfDay - TimeSpan.FromSeconds(InactivePersonMaxSeconds);

      if (DestroyInactivePersons)
      {
        _tmpPersons.Clear();
        foreach (var person in _personById)
        {
          if (person.Value.LastUpdate.TimeOfDay < minTolerableTimeStamp)
          {
            _tmpPersons.Add(person.Value);
          }
        }
        foreach (var person in _tmpPersons)
        {
          DeletePerson(person);
        }
      }

      // The hide window defaults to 1/60 s, so a person missing a frame's update at 60 Hz is
      // hidden. It is kept alive until the longer delete window passes.
      var newMinTolerableTimeStamp = DateTime.Now.TimeOfDay - TimeSpan.FromSeconds(HidePersonMaxSeconds);
      foreach (var person in _personById.Values)
      {
        // With HideNewbies set, a person stays hidden until it is older than
        // NewbiesSecondsThreshold, even while updates arrive.
        var timeCriteria = !HideNewbies || person.TimeSinceCreation > NewbiesSecondsThreshold;
        var isAlive = person.LastUpdate.TimeOfDay >= newMinTolerableTimeStamp;
        person.SetActive(timeCriteria && isAlive);
      }
    }


    #region Actions
    private void OnDrawGizmos()
    {
      DrawSkeletonGizmos();
    }

    public void SetHandsAdapterOverride(IHandsAdapter adapter)
    {
      _handsAdapterOverride = adapter;
    }

    public Person GetPerson(Transform t)
    {

      var skeleton = t.GetComponentInParent<AR51Character>().gameObject;
      // First throws InvalidOperationException when the character found is not a tracked person's
      // model.
      return _personById.Values.First(p => p.Model == skeleton);
    }

    public string GetPersonId(Transform t)
    {
      return GetPerson(t)?.Id;
    }

    public Collider GetPersonCollider(string personId, int colliderIndex)
    {
      // Throws for an unknown id or a collider index out of range.
      return _personById[personId].Colliders[colliderIndex];
    }

    private void UpdateActivePerson()
    {
      // Headless and dedicated-server builds never pick an active person.
      if (Singleton<ServiceManager>.Instance.Platform == PlatformType.XreBaseMonoForHeadless || Singleton<ServiceManager>.Instance.IsDedicatedGameServer)
      {
        ActivePerson = null;
        ActiveSkeleton = null;

        return;
      }

      if (!Camera.main)
      {
        Debug.LogWarning("Failed in " + GetType().Name + "UpdateActivePerson(). Main camera is null.");

        return;
      }

      var camPos = Camera.main.transform.position;
      var maxCameraDistanceThreshold = MaxCameraDistanceThreshold;
      // The closest head within MaxCameraDistanceThreshold (default 0.30 m) becomes active. A head
      // 0.2 m from the camera qualifies, but one 0.5 m away leaves no active person.
      var closestPerson = _personById.Values.ArgMin(p => (p.HeadJoint.transform.position - camPos).magnitude);

      if (closestPerson != null &&
          (closestPerson.HeadJoint.transform.position - camPos).magnitude < maxCameraDistanceThreshold)
      {
        ActivePerson = closestPerson;
        ActiveSkeleton = closestPerson.Model;
      }
      else
      {
        ActivePerson = null;
        ActiveSkeleton = null;
      }
    }

    public float GetGroundY()
    {
      return GroundPlane
          ? GroundPlane.position.y
          : GroundY;
    }

    #endregion

    #region OnSkeleton
    public IEnumerable<Person> Persons => _personById.Values;

    void ISkeletonListener.OnSkeleton(object sender, SkeletonEventArgs e)
    {
      var captureTime = e.Skeleton.CaptureTimestamp;

      // CaptureTimestamp is read as seconds since the Unix epoch in UTC.
      System.DateTime timeOfMessageCreation = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
      timeOfMessageCreation = timeOfMessageCreation.AddSeconds(captureTime);

      // Latency plus any clock offset between the two machines. A skeleton captured 0.05 s ago on
      // a synced clock gives 0.05.
      CVSTimeDifference = (float)(DateTime.UtcNow - timeOfMessageCreation).TotalSeconds;

      // Raised before the playback check, so listeners see live skeletons even while playback
      // drops them.
      OnCvsSkeletonReceived?.Invoke(sender, e);

      if (PlaybackManager.Instance && PlaybackManager.Instance._isPlaying)
        return;

      if (ServiceManager.Instance.IsEnqueueRequired(e.Skeleton.CaptureTimestamp))
      {
        var ts = e.Skeleton.CaptureTimestamp;
        // The closure keeps e, and the skeleton is processed later when ServiceManager releases
        // the delayed message.
        ServiceManager.Instance.EnqueueDelayedMessages(ts, () => OnSkeleton(e.Skeleton), nameof(OnSkeleton));
      }
      else
      {
        OnSkeleton(e.Skeleton);
      }
    }

    #region Character Helper

    /// <summary>
    /// Overrides a character prefab for a specific person. Not destroying active persons in the meantime will lead to unexpected results.
    /// </summary>
    /// <param name="personId"></param>
    /// <param name="overridePrefabName"></param>
    public void OverrideCharacter(string personId, string overridePrefabName)
    {
      CharacterPrefabOverrideBySkeletonId[personId] = overridePrefabName;
      ResetCharacter(personId);
    }

    /// <summary>
    /// Overrides a character prefab for a specific person. Not destroying active persons in the meantime will lead to unexpected results.
    /// </summary>
    /// <param name="personId"></param>
    /// <param name="overridePrefabName"></param>
    public void OverrideCharacter(Person person, string overridePrefabName)
    {
      OverrideCharacter(person.Id, overridePrefabName);
    }

    /// <summary>
    /// Tries to find a character prefab by its name
    /// </summary>
    /// <param name="prefabName"></param>
    /// <param name="prefab"></param>
    /// <returns></returns>
    public bool TryGetPrefabByName(string prefabName, out AR51Character prefab)
    {
      // The prefab name is lowercased and "rigged" is stripped before comparing, so
      // "RiggedRichard" matches the request "richard". The request itself is only lowercased, so
      // "riggedrichard" does not match.
      prefab = string.IsNullOrEmpty(prefabName)
          ? null
          : CharacterPrefabs.FirstOrDefault(c => c.name.ToLower().Replace("rigged", "") == prefabName.ToLower());

      return prefab != null;
    }

    /// <summary>
    /// Return a prefab for a skeleton.
    /// </summary>
    /// <param name="skeleton"></param>
    /// <returns></returns>
    private AR51Character GetPrefab(Skeleton skeleton)
    {
      // Lookup priority is the skeleton's own title or prefab name, then the entity id mapping,
      // then the display name mapping, then the per-id override, then the default. An
      // OverrideCharacter entry only wins when none of the earlier sources match.
      AR51Character result = null;

      // Get the requested character from the skeleton
      string characterTitle = (UseTitleAsPrefab ? skeleton.Id : skeleton.CharacterPrefab).ToLower();
      if (TryGetPrefabByName(characterTitle, out AR51Character RequestedCharacter))
      {
        result = RequestedCharacter;
      }
      else // See if we were assigned a character based on the EntityId on the platform
      if (CharacterMappingHelper.TryFind(CharacterPrefabByEntityId, skeleton.skeletonReply?.EntityId, out AR51Character CharacterByEntityId))
      {
        result = CharacterByEntityId;
      }
      else // See if we were assigned a character based on the EntityDisplayName on the platform
      if (CharacterMappingHelper.TryFind(CharacterPrefabByEntityDisplayName, skeleton.skeletonReply?.EntityDisplayName, out AR51Character CharacterByEntityDisplayName))
      {
        result = CharacterByEntityDisplayName;
      }
      else if (CharacterPrefabOverrideBySkeletonId.TryGetValue(skeleton.Id, out var overridePrefabName)
          && TryGetPrefabByName(overridePrefabName, out var prefab))
      {
        result = prefab;
      }
      else
      {
        result = _defaultCharacterPrefab;
      }

      return result;
    }

    #endregion Character Helper

    public Dictionary<string, string> CharacterPrefabOverrideBySkeletonId = new Dictionary<string, string>();

    public CharacterMapping[] CharacterPrefabByEntityId = new CharacterMapping[] { };
    public CharacterMapping[] CharacterPrefabByEntityDisplayName = new CharacterMapping[] { };

    private void AssignJointColor(Person person)
    {
      // With zero or one JointColors, every person gets SkeletonGizmoColor rather than
      // JointColors[0].
      var color = SkeletonGizmoColor;
      if (JointColors.Length > 1)
      {
        var foundColor = false;

        for (int i = 0; i < _assignedJointColors.Length; i++)
        {
          if (_assignedJointColors[i] == false)
          {
            _assignedJointColors[i] = true;
            foundColor = true;
            color = JointColors[i];
            break;
          }
        }

        // When every slot is taken, a random color is picked and no slot is marked for it.
        if (foundColor == false)
        {
          var randomI = UnityEngine.Random.Range(0, JointColors.Length);
          color = JointColors[randomI];
        }
      }

      person.JointColor = color;
    }

    private void UnassignJointColor(Person person)
    {
      if (JointColors.Length <= 1) return;

      // IndexOf matches by color value and frees the first index holding that color, whichever
      // person took it.
      var colorIndex = Array.IndexOf(JointColors, person.JointColor);
      if (colorIndex >= 0)
        _assignedJointColors[colorIndex] = false;
    }

    /// <summary>
    /// Creates a new person whose skeleton will be updated using the provided positions
    /// </summary>
    /// <param name="skeleton">OBDALIO skeleton.</param>
    /// <param name="positions">Positions of all the body joints.</param>
    private Person CreateNewPerson(Skeleton skeleton, Vector3[] positions)
    {
      Log("Creating new character id: " + skeleton?.Id, nameof(CreateNewPerson));

      // Birth gate. Each skeleton for an unknown id adds 1 to its counter, and LegacyUnityUpdate
      // takes MinSkeletonUpdateBeforeBirth off it a second. The net count must reach
      // MinSkeletonUpdateBeforeBirth before a person is built, so with the default of 5 an id
      // streamed at 30 a second is born after about 0.2 s, and one at 5 a second or less never.
      var updates = !_updatesByPersonId.ContainsKey(skeleton.Id) ? 1 : _updatesByPersonId[skeleton.Id] + 1;
      _updatesByPersonId[skeleton.Id] = updates;

      if (updates < MinSkeletonUpdateBeforeBirth)
        return null;

      // The counter is dropped before instantiation. If validation throws below, the next
      // skeletons for this id start counting again from 1.
      _updatesByPersonId.Remove(skeleton.Id);

      var prefab = GetPrefab(skeleton);
      Log($"Instantiate new character id: {skeleton?.Id}, prefab: {prefab}", nameof(CreateNewPerson));
      var character = Instantiate(prefab);

      if (character.ValidateCharacter() == false)
      {
        throw new InvalidOperationException("failed to validate current character prefab for person creation");
      }

      character.name = "Skeleton Id: " + skeleton.Id;
      // Scale is reset so UniformScale in TransformPositions is the only size control applied
      // here.
      character.transform.localScale = Vector3.one;
      character.gameObject.SetLayer(ModelLayerName, true);

      if (IsCreateBoneColliders)
        foreach (var renderer in character.GetComponentsInChildren<SkinnedMeshRenderer>())
          renderer.EnsureComponent<CreateCapsuleColliders>().radiusMultiplier = BoneColliderRadiusMultiplier;

      // Random hue at saturation 0.1 and value 1, which gives a pale tint.
      var tintColor = UnityEngine.Random.ColorHSV(0f, 1f, 0.1f, 0.1f, 1f, 1f);

      var person = new Person(skeleton.Id, character.gameObject, prefab, tintColor, positions);
      _personById[person.Id] = person;
      AssignJointColor(person);

      return person;
    }

    /// <summary>
    /// Normalizes the hip and rotates the frame of reference.
    /// </summary>
    /// <param name="positions"></param>
    private void ApplyPositionalNormalizations(Vector3[] positions)
    {
      if (FixHip)
      {
        // Moves the mid-hip point to the origin.
        var hip = 0.5f * (positions[LeftHipJoint] + positions[RightHipJoint]);
        for (var i = 0; i < positions.Length; i++)
          positions[i] -= hip;
      }

      if (FixLeftWrist)
      {
        // Makes joint FixedWristJoint the origin before any rotation is built from it.
        var leftWrist = positions[FixedWristJoint];
        for (var i = 0; i < positions.Length; i++)
          positions[i] -= leftWrist;

        if (NormalizeRotations)
        {
          var ax = (positions[WristAxisStartJoint] - positions[WristAxisEndJoint]).normalized;
          // After the shift above, this joint's position is its direction from the wrist.
          var az = positions[WristUpJoint].normalized;
          var ay = Vector3.Cross(ax, az).normalized;

          var mx = Matrix4x4.identity;
          mx.SetColumn(0, ax);
          mx.SetColumn(1, az);
          mx.SetColumn(2, ay);
          // The columns form the target basis, and the inverse maps points into it. The hip-to-hip
          // direction becomes x and the mid-hip-to-spine direction becomes y.
          mx = mx.inverse;
          for (var i = 0; i < positions.Length; i++)
            positions[i] = mx.MultiplyPoint(positions[i]);
        }
      }
      else if (NormalizeRotations)
      {
        var hip = 0.5f * (positions[LeftHipJoint] + positions[RightHipJoint]);

        var ax = (positions[LeftHipJoint] - positions[RightHipJoint]).normalized;
        var az = (positions[SpineMidJoint] - hip).normalized;
        var ay = Vector3.Cross(ax, az).normalized;

        var mx = Matrix4x4.identity;
        mx.SetColumn(0, ax);
        mx.SetColumn(1, az);
        mx.SetColumn(2, ay);
        mx = mx.inverse;

        for (var i = 0; i < positions.Length; i++)
          positions[i] = mx.MultiplyPoint(positions[i]);
      }
    }

    private void AdjustAnklePositions(Vector3[] positions)
    {
    }
    #endregion

    public bool StreamToWeb
    {
      // Unity's object bool test is false for a missing or destroyed streamer.
      get => Singleton<global::SkeletonWebStreamer>.Instance && Singleton<global::SkeletonWebStreamer>.Instance.enabled;
      set
      {
        if (Singleton<global::SkeletonWebStreamer>.Instance)
          Singleton<global::SkeletonWebStreamer>.Instance.enabled = value;
      }
    }

    public string StreamToWebUri
    {
      get => Singleton<global::SkeletonWebStreamer>.Instance ?
          Singleton<global::SkeletonWebStreamer>.Instance.HostUri :
          "Unimplemented";
      set
      {
        if (Singleton<global::SkeletonWebStreamer>.Instance)
          Singleton<global::SkeletonWebStreamer>.Instance.HostUri = value;
      }
    }

    /// <summary>
    /// Converts positions from the anchor's local space to its world space and also applies the uniform scale.
    /// </summary>
    /// <param name="anchorId"></param>
    /// <param name="positions"></param>
    private Vector3[] TransformPositions(string anchorId, params Vector3[] positions)
    {
      var anchor = GetAnchor(anchorId);
      if (anchor)
        anchor.TransformPointsInplace(positions);

      // Scale is applied after the anchor transform, so it scales about the world origin. With
      // 0.5, the point (2, 0, 4) becomes (1, 0, 2). The array is changed in place and returned.
      if (UniformScale != 1.0f)
      {
        for (var i = 0; i < positions.Length; i++)
          positions[i] *= UniformScale;
      }

      return positions;
    }

    /// <summary>
    /// Sets the body joint positions of a given person, creating a new person if one doesn't exist, destroying ones that are inactive, as well as hiding people based on their activity.
    /// </summary>
    /// <param name="skeleton">Skeleton object.</param>
    public void OnSkeleton(Skeleton skeleton)
    {
      OnSkeletonReceived?.Invoke(this, new SkeletonEventArgs(skeleton));

      if (!enabled)
        return;

      if (!UpdateSkeleton)
        return;

      if (IgnoreUntitledSkeletonds && int.TryParse(skeleton.Id, out _))
        return;

      var positions = TransformPositions(skeleton.AnchorId, skeleton.GetPositions<Vector3>());

      // The chest test runs after the anchor transform and UniformScale, so ActiveBounds is in
      // world space.
      if (IgnoreOutOfBounds && !ActiveBounds.Contains(positions[SpineChestJoint]))
        return;

      // Pulls each ankle toward its knee along the calf. With the knee at y 0.5, the ankle at y
      // 0.1 and a scale of 0.95, the ankle ends at 0.5 + 0.95 * -0.4 = 0.12.
      positions[LeftAnkleJoint] = positions[LeftKneeJoint] + CalfCorrectionScale * (positions[LeftAnkleJoint] - positions[LeftKneeJoint]);
      positions[RightAnkleJoint] = positions[RightKneeJoint] + CalfCorrectionScale * (positions[RightAnkleJoint] - positions[RightKneeJoint]);

      var hasPerson = _personById.TryGetValue(skeleton.Id, out Person person);

      // A prefab change for an existing person means deleting it. The same call then starts the
      // birth count for the new model, so the person is absent until that count is met.
      if (hasPerson && person.CharacterPrefab != GetPrefab(skeleton))
      {
        // Without any resolvable prefab, the person keeps the current model.
        if (GetPrefab(skeleton) == null)
        {
          LogWarning($"Trying to change character to a missing prefab. Current prefab: {person.CharacterPrefab.name}", nameof(OnSkeleton));
        }
        else if (!DestroyInactivePersons)
        {
          LogWarning("Trying to change character while DestroyInactivePersons is false.", nameof(OnSkeleton));
        }
        else
        {
          ResetCharacter(person.Id);
          hasPerson = false;
        }
      }


      if (!hasPerson)
      {
        person = CreateNewPerson(skeleton, positions);
        if (person == null)
          return;
      }

      // This runs after CreateNewPerson, which received the positions before these normalizations.
      ApplyPositionalNormalizations(positions);

      person.SetActive(true);
      person.Update(positions);
      person.LastSkeleton = skeleton;
      UpdateControllerInfo(skeleton, person);

      // Raised only after the first Update and after LastSkeleton is set, so handlers see a
      // populated person.
      if (!hasPerson)
      {
        OnPersonCreated?.Invoke(this, new PersonEventArgs(person));
      }
    }

    /// <summary>
    /// Runs the inverse kinematics for all people handled by the SDK. This includes body solvers, hands and feet. Also applies filters/smoothers. 
    /// </summary>
    private void UpdatePersonIk()
    {
      _personById.Values.ForEach(p => p.SolveIK(), true);
    }

    /// <summary>
    /// Applies the inverse kinematics resulting from the hand solver to the active person model.
    /// </summary>
    private void SetHandsFromAdapter()
    {
      if (ActivePerson == null)
        return;

      if (ActivePerson.Model == null)
        return;

      var handAdapter = _handsAdapterOverride ?? HandsAdapterFactory.GetAdapter();
      if (handAdapter == null)
        return;

      var leftHand = handAdapter.GetLeftJointInfos();
      var rightHand = handAdapter.GetRightJointInfos();

      // Without auto-scaling, the scaled joints replace the plain ones read above.
      if (IsAutoScaleHands == false)
      {
        leftHand = handAdapter.ScaleJointsLeft(HandsScaleFactor);
        rightHand = handAdapter.ScaleJointsRight(HandsScaleFactor);
      }

      var leftPositions = leftHand.GetConfidentPositions(MinimumHandsConfidence);
      var rightPositions = rightHand.GetConfidentPositions(MinimumHandsConfidence);

      var handIk = ActivePerson.Model.EnsureComponent<HandIKSolver>();
      handIk.Solve(leftPositions, rightPositions, false, true, true);
    }

    /// <summary>
    /// Resets the left and right hands bones to the original rest pose.
    /// </summary>
    private void ResetHandToRestPose()
    {
      foreach (var p in _personById.Values)
      {
        var handIk = p.Model.GetComponent<HandIKSolver>();
        if (handIk)
        {
          handIk.ResetToRestPose();
        }
      }
    }

    /// <summary>
    /// Overrides the inverse kinematics of the hands in both wrists.
    /// </summary>
    private void OverrideWristIK()
    {
      if (ActivePerson == null)
        return;

      if (_handsAdapterOverride == null)
        return;

      var leftPositions = _handsAdapterOverride.GetLeftJointInfos().GetConfidentPositions(MinimumHandsConfidence);
      var rightPositions = _handsAdapterOverride.GetRightJointInfos().GetConfidentPositions(MinimumHandsConfidence);
    }

    /// <summary>
    /// Updates people variables based on perhaps obselete editor controlled fields.
    /// </summary>
    private void LegacyUnityUpdate()
    {
      CheckInactivePersons();

      foreach (var person in _personById.Values)
      {
        // Only the first joint gizmo of each person takes the size and color.
        person.JointGizmos[0].Size = JointSize;
        person.JointGizmos[0].Color = JointColor;
      }

      foreach (var person in _personById.Values)
      {
        if (person.IsModelVisible != ShowModel)
          person.SetModelVisiblity(ShowModel);
        if (person.IsSkeletonVisible != ShowSkeleton)
          person.SetSkeletonVisible(ShowSkeleton);
      }

      // The birth counts decay by MinSkeletonUpdateBeforeBirth a second, whatever the frame rate.
      if (Time.time - _lastBirthDecayTime >= 1f / MinSkeletonUpdateBeforeBirth)
      {
        _lastBirthDecayTime = Time.time;
        // Keys are copied first because writing through the indexer during enumeration of the live
        // key collection would invalidate the enumerator.
        foreach (var key in _updatesByPersonId.Keys.ToArray())
        {
          // Post-decrement: the value is tested before it drops. An entry at 0 is removed at the
          // next decay, and any higher count loses 1 per decay.
          if (_updatesByPersonId[key]-- <= 0)
          {
            _updatesByPersonId.Remove(key);
          }
        }
      }


      if (IsArrowKeySwitchCharacter)
      {
        if (Input.GetKeyDown(KeyCode.RightArrow))
          NextCharacter(1);
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
          NextCharacter(-1);
      }

      if (BoundsGO)
      {
        BoundsGO.SetGameObjectActive(ShowBounds);
        if (ShowBounds)
        {
          BoundsGO.transform.position = ActiveBounds.center;
          BoundsGO.transform.localScale = ActiveBounds.size;
        }
      }
    }

    /// <summary>
    /// Runs visual updates and inverse kinematics for all SDK instance persons. Only updates the active person hands and bounds/gizmos/visuals.
    /// Also sends active person parameters to the CV pipeline if configured to do so.
    /// </summary>
    public void SolveAll()
    {
      LegacyUnityUpdate();
      // Hand bones go back to rest pose before any solver runs, so each frame's IK starts from the
      // same pose rather than from last frame's result.
      ResetHandToRestPose();
      OverrideWristIK();
      UpdatePersonIk();
      // Runs before UpdateActivePerson, so adapter hands go to the person chosen as active on the
      // previous frame.
      SetHandsFromAdapter();
      UpdateActivePerson();
      CopyHeadRotationFromXRCamera();
      // Runs after the camera rotation is copied. It skips the active person, so that head keeps
      // the camera rotation.
      ApplyHeadRotationWristPositionAndFingerRotations();
      SendHeadRotationWristIKPosAndFingerRotationsToCV();

      // Visuals
      SendControllerInfoToCV();
      DrawSkeletonGizmos();
      DrawSkeletons();
      DrawControllers();
    }

    private void LateUpdate()
    {
      SolveAll();
    }

    /// <summary>
    /// If runninng as the headset set, and the adapter is from hands from controllers, send the inormation to the CV.
    /// </summary>
    private void SendControllerInfoToCV()
    {
      ServiceManager.Server?.SkeletonProvider.SendControllerInfo(GetControllerInfo());
    }

    /// <summary>
    /// Sends active person parameters to the CV pipeline if configured to do so. Better to move these lines to appropriate places, probably in the server side APIs and implementations.
    /// </summary>
    private void SendHeadRotationWristIKPosAndFingerRotationsToCV()
    {
      if (SendActivePersonHands && _activePerson != null)
      {
        var activeSkeleton = GetAnchor(ActivePerson.LastSkeleton?.AnchorId);

        // The inverse anchor rotation turns world rotations back into anchor-local ones for the
        // sender.
        var inverseOriginRotation = activeSkeleton
            ? Quaternion.Inverse(activeSkeleton.rotation) : Quaternion.identity;

        var headRotation = inverseOriginRotation * _activePerson.GetHeadRotation();

        var leftRotations = new Quaternion[_activePerson.LeftWristJointDFS.Length];
        var rightRotations = new Quaternion[_activePerson.RightWristJointDFS.Length];
        var leftPositions = new Vector3[_activePerson.LeftWristJointDFS.Length];
        var rightPositions = new Vector3[_activePerson.RightWristJointDFS.Length];

        Func<Vector3, Vector3> vectorToCVSSpace =
                    (v) =>
                    !activeSkeleton ? v : activeSkeleton.worldToLocalMatrix.MultiplyPoint(v);

        Func<Quaternion, Quaternion> quaternionToCVSSpace =
                    (q) =>
                    !activeSkeleton ? q : inverseOriginRotation * q;


        for (var i = 0; i < _activePerson.LeftWristJointDFS.Length; i++)
        {
          var jointLeft = _activePerson.LeftWristJointDFS[i];

          // Only the first wrist joint is taken out of anchor space. Children keep their local
          // rotations, which the anchor does not affect.
          leftRotations[i] = (i == 0)
                       ? quaternionToCVSSpace(jointLeft.rotation)
                       : jointLeft.localRotation;

          leftPositions[i] = vectorToCVSSpace(jointLeft.position);
        }

        for (var i = 0; i < _activePerson.RightWristJointDFS.Length; i++)
        {
          var jointRight = _activePerson.RightWristJointDFS[i];
          rightRotations[i] = (i == 0)
                      ? quaternionToCVSSpace(jointRight.rotation)
                      : jointRight.localRotation;

          rightPositions[i] = activeSkeleton
                                        ? activeSkeleton.worldToLocalMatrix.MultiplyPoint(jointRight.position)
                                        : jointRight.position;
        }

        // Empty unless SendRawHandData is set and an adapter exists.
        var leftFingers = new Vector3[0];
        var rightFingers = new Vector3[0];

        if (SendRawHandData && HandsAdapterFactory.GetAdapter() is IHandsAdapter adapter)
        {
          leftFingers = adapter.GetLeftJointInfos().Select(j => vectorToCVSSpace(j.Position)).ToArray();
          rightFingers = adapter.GetRightJointInfos().Select(j => vectorToCVSSpace(j.Position)).ToArray();
        }

        ServiceManager.Server.SkeletonProvider.SendHands(
                  _activePerson.LastSkeleton?.Id ?? "null",
                  headRotation.ToCore(),
                  leftPositions[0].ToCore(),
                  rightPositions[0].ToCore(),
                  leftRotations.ConvertToBytes(),
                  rightRotations.ConvertToBytes(),
                  leftPositions.ConvertToBytes(),
                  rightPositions.ConvertToBytes(),
                  leftFingers.ConvertToBytes(),
                  rightFingers.ConvertToBytes(),
                  ServiceManager.Server.DeviceId,
                  _activeCharacterPrefab ? _activeCharacterPrefab.name : string.Empty
          );
      }
    }

    private Transform GetAnchor(string anchorId)
    {
      // An assigned _origin always wins. With IgnoreAnchors set, _origin is returned even when it
      // is null, and positions then stay in the space they arrived in.
      if (_origin || IgnoreAnchors)
        return _origin;

      var result = _origin;
      // Takes the first registered anchor and ignores the skeleton's anchor id.
      if (DefaultToTheOneAnchor)
      {
        var anchor = Singleton<AnchorService>.Instance.Anchors.FirstOrDefault();
        if (anchor)
          result = anchor.transform;
      }
      else
      {
        if (!string.IsNullOrEmpty(anchorId))
        {
          var anchor = Singleton<AnchorService>.Instance.GetAnchorById(anchorId);
          // When the id is unknown, the result stays null because _origin was already found unset
          // above.
          if (anchor)
            result = anchor.transform;
          else
            LogAnchoringError(anchorId);
        }
      }
      return result;
    }

    private void LogAnchoringError(string anchorId)
    {
      var error = $"Failed in SkeletonConsumer.GetAnchor. Error: Could not find anchor: {anchorId}";
      // Only a change of message is logged. A missing anchor reported on every skeleton logs once,
      // but alternating between two missing ids logs every time.
      if (error == _cachedAnchorError)
        return;

      _cachedAnchorError = error;
      Debug.LogError(error);
    }

    /// <summary>
    /// Applies the head rotation, wrist rotations and finger rotations to all person controlled instances other than the active persons.
    /// </summary>
    private void ApplyHeadRotationWristPositionAndFingerRotations()
    {
      if (!IsApplyHeadRotationWristPositionAndFingerRotations)
        return;

      foreach (var person in _personById.Values)
      {
        if (person.LastSkeleton == null)
        {
          Debug.LogError($"Failed in ApplyHeadRotationWristPositionAndFingerRotations. Person: {person.Id} does not have a skeleton");
          continue;
        }

        if (person.IsActivePerson)
        {
          continue;
        }

        var lastSkeleton = person.LastSkeleton;
        var anchor = GetAnchor(lastSkeleton.AnchorId);

        var leftHands = TransformPositions(lastSkeleton.AnchorId, lastSkeleton.GetLeftHandPositions<Vector3>());
        var rightHands = TransformPositions(lastSkeleton.AnchorId, lastSkeleton.GetRightHandPositions<Vector3>());

        // Both hands are solved only when left-hand positions are present.
        if (leftHands != null && leftHands.Any())
        {
          var handIk = person.Model.EnsureComponent<HandIKSolver>();
          handIk.Solve(leftHands, rightHands, false, true, true);
        }

        if (lastSkeleton.HasHeadLocalRotation)
        {
          var rot = lastSkeleton.HeadLocalRotation.ToUnity();

          // The head rotation arrives anchor-local and is turned into world space by the anchor's
          // rotation.
          if (anchor != null)
            rot = anchor.rotation * rot;

          person.SetHeadRotation(rot);
        }
      }
    }

    /// <summary>
    /// Applies the XR camera rotation to the active person in the SDK instance section We need to know this for VR and Pancake games.
    /// </summary>
    private void CopyHeadRotationFromXRCamera()
    {
      if (Singleton<ServiceManager>.Instance.Platform.IsHeadset() || CopyHeadRotationFromCamera)
      {
        ActivePerson?.SetHeadRotation(Camera.main.transform.rotation);
      }
    }

    private Matrix4x4 GetNormalizedMatrix(Vector3[] positions)
    {
      var hip = 0.5f * (positions[LeftHipJoint] + positions[RightHipJoint]);
      var ax = (positions[LeftHipJoint] - positions[RightHipJoint]).normalized;
      var az = (positions[SpineMidJoint] - hip).normalized;
      var ay = Vector3.Cross(ax, az).normalized;

      var mx = Matrix4x4.identity;
      mx.SetColumn(0, ax);
      mx.SetColumn(1, az);
      mx.SetColumn(2, ay);
      mx = mx.inverse;
      return mx;
    }

    /// <summary>
    /// Normalizes the origin to the character ground, can be used on the first frame of the scene.
    /// </summary>
    public void NormlizeSkeletonOrigin()
    {
      if (!_origin)
      {
        _origin = new GameObject("SkeletonOrigin").transform;
        _origin.Reset();
      }

      var persons = Persons.ToArray();

      if (persons.Length > 0)
      {
        // Uses whichever person enumerates first. Positions are taken into the current origin's
        // local space.
        var positions = persons[0].Positions.Select(_origin.InverseTransformPoint).ToArray();

        var mx = GetNormalizedMatrix(positions);

        var hip = 0.5f * (positions[LeftHipJoint] + positions[RightHipJoint]);
        var toe = positions[LeftAnkleJoint];
        // Hip-to-left-ankle distance plus 0.025 m. A hip 0.9 m above the ankle gives 0.925.
        var toeHipOffset = (hip - toe).magnitude + 0.025f;

        _origin.rotation = mx.ExtractRotation();
        _origin.position = -mx.MultiplyPoint(hip) + toeHipOffset * Vector3.up;
      }
      else
      {
        _origin.Reset();
      }
    }

    #region Initialization
    void Start()
    {
      StartCoroutine(Initialize());
    }

    void OnDisable()
    {
      StopAllCoroutines();
    }

    private bool ValidateCharacters()
    {
      // With no prefabs the component disables itself, which stops LateUpdate and makes OnSkeleton
      // return early. Otherwise the first prefab becomes the default.
      enabled = CharacterPrefabs?.Any() == true;
      if (!enabled)
      {
        Debug.Log("SkeletonConsumer cannot start. No character prefabs were set!");
      }
      else
      {
        _defaultCharacterPrefab = CharacterPrefabs?.FirstOrDefault();
      }

      return enabled;
    }

    private System.Collections.IEnumerator Initialize()
    {
      // Sized once from JointColors. AssignJointColor indexes this array and JointColors with the
      // same index.
      _assignedJointColors = new bool[JointColors.Length];

      // Setup skeleton gizmo instance drawing.
      if (!_skeletonGizmoMaterial)
      {
        _skeletonGizmoMaterial = new Material(Shader.Find("OBDALIO/UnlitInstanced"));
        _skeletonGizmoMaterial.enableInstancing = true;
      }

      if (!ValidateCharacters())
        yield break;

      // The headset check runs one frame after Start.
      yield return null;

      // On a headset, sending the active person's hands is always switched on.
      if (Singleton<ServiceManager>.Instance.Platform.IsHeadset() && !SendActivePersonHands)
      {
        Debug.LogWarning("SkeletonConsumer: SendActivePersonHands field is inactive in headset");
        Debug.Log("SkeletonConsumer: enabling SendActivePersonHands");
        SendActivePersonHands = true;
      }
    }
    #endregion

    #region Visuals

    /// <summary>
    /// Determines whether or not models (for all SDK instance skeletons) are visible.
    /// </summary>
    public bool ShowModel = true;

    [HideInInspector]
    internal bool ShowBilboard = false;

    public object[] GetNestedProperties()
    {
      return new object[] { FootContactParameters, aPoseParams };
    }

    private void DrawSkeletons()
    {
      if (!ShowSkeleton)
      {
        if (_jointRootGO && _jointRootGO.transform.childCount > 0)
        {
          for (var i = 0; i < _jointRootGO.transform.childCount; i++)
            DestroyJointMaterial(_jointRootGO.transform.GetChild(i));
          _jointRootGO.transform.DestroyChildren();
        }
        return;
      }

      if (!JointPrefab)
      {
        LogWarning("Missing JointPrefab", nameof(DrawSkeletons));
        return;
      }

      if (!_jointRootGO)
      {
        _jointRootGO = new GameObject("JointRootGO");
        _jointRootGO.transform.SetParent(transform);
      }

      if (!_jointRootGO)
      {
        LogWarning("Missing _jointRootGO", nameof(DrawSkeletons));
        return;
      }

      var all = _personById.Values.ToArray();

      int jointInstanceCount = 0;
      for (int pIndex = 0; pIndex < all.Length; pIndex++)
      {
        var person = all[pIndex];

        if (!person.Model || !person.Model.gameObject.activeInHierarchy)
          continue;

        var boneArray = person.RootBoneDFS;
        // Starts at 1 because each instance spans from a bone's parent to the bone.
        for (var i = 1; i < boneArray.Length; i++)
        {
          var curBone = boneArray[i];
          var parBone = boneArray[i].parent;

          if (parBone.tag == "IgnoreBone")
          {
            continue;
          }

          var _diff = curBone.position - parBone.position;
          var _dist = _diff.magnitude;
          var _diffN = _diff.normalized;
          // Uses the bone's up axis as the reference unless it lies within about 60° of the bone
          // direction. Then it uses right, so the rotation basis does not collapse.
          var _first = (Vector3.Dot(curBone.up, _diffN) < 0.5f) ? curBone.up : curBone.right;
          var rot = Utils.CreateRotationMatrix(_first.normalized, _diffN);
          Transform jointInstance;
          // Joint instances are pooled by child index and reused across frames.
          if (_jointRootGO.transform.childCount <= jointInstanceCount)
          {
            jointInstance = Instantiate(JointPrefab, _jointRootGO.transform).transform;
            // Each instance gets its own material copy, so per-person colors do not write to the
            // prefab's shared material.
            jointInstance.GetComponentInChildren<Renderer>().sharedMaterial = new Material(jointInstance.GetComponentInChildren<Renderer>().sharedMaterial);
          }
          else
            jointInstance = _jointRootGO.transform.GetChild(jointInstanceCount);
          // Uniform scale by bone length, so the prefab's unit length spans parent to child.
          jointInstance.SetLocalToWorld(Matrix4x4.Translate(parBone.position) * rot * Matrix4x4.Scale(_dist * Vector3.one));
          jointInstance.GetComponentInChildren<Renderer>().sharedMaterial.color = person.JointColor;
          jointInstanceCount++;
        }
      }

      // Destroy any extra joint instances
      for (var i = jointInstanceCount; i < _jointRootGO.transform.childCount; i++)
      {
        // Destroy is deferred to the end of the frame, so childCount stays fixed during this loop.
        DestroyJointMaterial(_jointRootGO.transform.GetChild(i));
        Destroy(_jointRootGO.transform.GetChild(i).gameObject);
      }
    }

    private void DestroyJointMaterial(Transform jointInstance)
    {
      var renderer = jointInstance.GetComponentInChildren<Renderer>();
      if (renderer && renderer.sharedMaterial)
        Destroy(renderer.sharedMaterial);
    }

    private void DrawSkeletonGizmos()
    {
      if (!ShowSkeletonGizmo)
        return;

      if (!_skeletonGizmoMesh)
      {
        var sphere = GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Cube);
        _skeletonGizmoMesh = sphere.GetComponent<MeshFilter>().mesh;
        Destroy(sphere);
      }

      var persons = _personById.Values.ToArray();
      var mainCam = Camera.main;
      var camz = mainCam ? mainCam.transform.forward : Vector3.forward;
      foreach (var person in _personById.Values)
      {
        var positions = person.RawPositions;
        for (var iConnection = 0; iConnection < Joints.GizmoLineConnections.Length; iConnection++)
        {
          var connection = Joints.GizmoLineConnections[iConnection];
          if (connection == null || connection.Length < 2)
          {
            Debug.LogError("Skeleton gizmo connection invalid.");
            continue;
          }

          if (connection.Any(index => index < 0 || index >= positions.Length))
            continue;

          var ja = connection[0];
          var jb = connection[1];
          var va = Vector3.zero;
          var vb = Vector3.zero;
          // Two indices draw a to b. Three indices draw a to the midpoint of the last two. Four
          // draw the midpoint of the first pair to the midpoint of the second pair.
          if (connection.Length == 2)
          {
            va = positions[ja];
            vb = positions[jb];
          }
          else if (connection.Length == 3)
          {
            var mid = connection[2];
            va = positions[ja];
            vb = 0.5f * (positions[jb] + positions[mid]);
          }
          else if (connection.Length == 4)
          {
            var mid1 = connection[2];
            var mid2 = connection[3];
            va = 0.5f * (positions[ja] + positions[jb]);
            vb = 0.5f * (positions[mid1] + positions[mid2]);
          }

          var axis = vb - va;
          var center = 0.5f * (va + vb);
          // A zero-length segment gets identity, because LookRotation needs a non-zero direction.
          var quat = axis == Vector3.zero ? Quaternion.identity : Quaternion.LookRotation(axis.normalized, camz);
          var width = SkeletonGizmoWidth;
          // Segments ending past BodyJointCount are treated as finger segments and drawn thinner.
          if (jb > BodyJointCount)
            width *= FingerVisualizationScale;
          var scale = new Vector3(width, width, axis.magnitude);

          _skeletonGizmoTransforms.Add(Matrix4x4.TRS(center, quat, scale));
        }
      }

      // A color change copies the material, so the assigned material asset is left unmodified.
      if (_skeletonGizmoMaterial.color != SkeletonGizmoColor)
      {
        _skeletonGizmoMaterial = new Material(_skeletonGizmoMaterial);
        _skeletonGizmoMaterial.color = SkeletonGizmoColor;
      }

      DrawInstances(_skeletonGizmoMesh, _skeletonGizmoMaterial);
    }

    Matrix4x4[] _instancingBuffer;

    private void DrawInstances(Mesh mesh, Material material)
    {
      // 1023 is the most instances Graphics.DrawMeshInstanced accepts per call. One buffer of that
      // size is reused for every batch.
      _instancingBuffer = _instancingBuffer ?? new Matrix4x4[1023];

      var size = _skeletonGizmoTransforms.Count;

      // Batches the shared list. For example, 2500 transforms draw as 1023, 1023 and 454
      // instances.
      for (var iBatch = 0; iBatch < size; iBatch += 1023)
      {
        var instanceCount = Mathf.Min(1023, size - iBatch);
        _skeletonGizmoTransforms.CopyTo(iBatch, _instancingBuffer, 0, instanceCount);

        Graphics.DrawMeshInstanced(mesh, 0, material, _instancingBuffer, instanceCount, null, UnityEngine.Rendering.ShadowCastingMode.Off, false, ModelLayer);
      }

      // The list is shared by gizmos and controllers. Clearing here lets DrawControllers start
      // empty after DrawSkeletonGizmos has drawn its own lines.
      _skeletonGizmoTransforms.Clear();
    }

    private void DrawControllers()
    {
      if (!ShowControllers)
        return;

      if (!_controllersMesh)
      {
        var sphere = GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Sphere);
        _controllersMesh = sphere.GetComponent<MeshFilter>().mesh;
        Destroy(sphere);
      }

      if (!_controllersMaterial)
      {
        _controllersMaterial = new Material(Shader.Find("OBDALIO/UnlitInstanced"));
      }

      // Set on every call because an assigned material may not have instancing enabled.
      _controllersMaterial.enableInstancing = true;

      foreach (var person in _personById.Values.ToArray())
      {
        var positions = person.RawPositions;
        for (var i = 0; i < positions.Length; i++)
        {
          var pos = positions[i];
          var scale = ControllerSize;
          // Joints at or past BodyJointCount are drawn at FingerVisualizationScale size.
          if (i >= BodyJointCount)
            scale *= FingerVisualizationScale;
          _skeletonGizmoTransforms.Add(Matrix4x4.TRS(pos, Quaternion.identity, scale * Vector3.one));
        }

        var last = person.LastSkeleton;
        // Raw hand positions go through the same anchor transform and UniformScale as body
        // positions.
        var leftPositions = TransformPositions(last.AnchorId, last.GetLeftHandRawPositions<Vector3>());
        for (var i = 0; i < leftPositions.Length; i++)
        {
          _skeletonGizmoTransforms.Add(Matrix4x4.TRS(leftPositions[i], Quaternion.identity, ControllerSize * Vector3.one));
        }

        var rightPositions = TransformPositions(last.AnchorId, last.GetRightHandRawPositions<Vector3>());
        for (var i = 0; i < rightPositions.Length; i++)
        {
          _skeletonGizmoTransforms.Add(Matrix4x4.TRS(rightPositions[i], Quaternion.identity, ControllerSize * Vector3.one));
        }
      }

      if (_controllersMaterial.color != ControllerColor)
      {
        _controllersMaterial = new Material(_controllersMaterial);
        _controllersMaterial.color = ControllerColor;
        if (_controllersMaterial.HasProperty("_tint"))
        {
          _controllersMaterial.SetColor("_tint", ControllerColor);
        }
      }

      DrawInstances(_controllersMesh, _controllersMaterial);
    }


    /// <summary>
    /// Determines the color of the ring-ish gizmo on joints.
    /// </summary>
    public UnityEngine.Color ControllerColor = UnityEngine.Color.white;

    /// <summary>
    /// Size of the ring-ish gizmo on joints.
    /// </summary>
    [Header("Controllers")]
    public bool ShowControllers = true;
    public float ControllerSize = 0.01f;
    public float FingerVisualizationScale = 0.5f;


    /// <summary>
    /// Determines the color of the skeleton joint gizmos.
    /// </summary>
    public UnityEngine.Color SkeletonGizmoColor = UnityEngine.Color.white;

    /// <summary>
    /// Determines the thickness of the skeleton joint gizmos.
    /// </summary>
    public float SkeletonGizmoWidth = 0.01f;

    #endregion

    /// <summary>
    ///  Time difference between CVS and Unity, in seconds.
    /// </summary>
    public double CVSTimeDifference = 0.0;

    /// <summary>
    /// The max distance between a head joint and the camera in meters, for a person to be considered for the active person assignment.
    /// </summary>
    public float MaxCameraDistanceThreshold = 0.30f;

    [HideInInspector]
    internal bool IsApplyHeadRotationWristPositionAndFingerRotations = true;

    [Header("Physics")]
    public bool IsCreateBoneColliders = false;
    public float BoneColliderRadiusMultiplier = 0.2f;
  }
}
