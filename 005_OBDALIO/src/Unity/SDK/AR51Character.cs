/*
 * Drives a humanoid character from a tracked person. Each solve takes the person's keypoints,
 * fuses the hand wrists, pins feet that are in contact and learns segment lengths. It then
 * rebuilds the legs and arms with the character's bone lengths and poses the bones through
 * SkeletonInfo. Initialize, run from Start, collects the bones under the hips with their bind
 * poses and parent indices, maps each keypoint to a bone, and builds the foot contact, sticky
 * contact, auto-scale and skeleton solvers. Solve only stores keypoints until that has happened.
 * Button queries read MultiControllerInfo, which is set from outside, and the editor hooks
 * validate the humanoid rig and measure CharacterHeight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OBDALIO.GRPC;
using OBDALIO.GRPC.CVS;
using OBDALIO.Unity.SDK.FootContact;
using OBDALIO.Unity.SDK.Utilities;
using Google.Protobuf;
using UnityEngine;
using Component = UnityEngine.Component;

namespace OBDALIO.Unity.SDK
{
    /// <summary>
    /// Bone slots that Reset fills from the Animator's humanoid mapping; root is set to the same
    /// transform as Hips.
    /// </summary>
    [Serializable]
    public class CharacterBones
    {
        public Transform root;
        public Transform Hips;

        public Transform LeftHip;
        public Transform LeftKnee;
        public Transform leftFoot;

        public Transform RightHip;
        public Transform RightKnee;
        public Transform rightFoot;

        public Transform LeftShoulder;
        public Transform LeftElbow;
        public Transform LeftWrist;

        public Transform RightShoulder;
        public Transform RightElbow;
        public Transform RightWrist;

        public Transform head;
        public Transform LeftToe;
        public Transform RightToe;
    }

    [RequireComponent(typeof(Animator))]
    public class AR51Character : MonoBehaviour
    {
        /// <summary>
        /// Cached by Reset and, if still null, by Initialize; serialized but hidden so the
        /// editor-time lookup is kept with the object.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private Animator _animator;

        public Animator Animator => _animator;

        [Header("VR Controllers")]
        public Transform LeftDeviceController;
        public Transform RightDeviceController;

        [Header("Wrist Rotations")]
        public Transform LeftForearmTwistJoint;
        public Transform RightForearmTwistJoint;

        [Header("Joint Mapping")]
        public Person Person;
        public Transform World;
        public CharacterBones Bones;

        [Header("Auto Scale")]
        [SerializeField]
        public float CharacterHeight = 1f;

        /// <summary>
        /// Passed with the two foot bones to the foot contact solver when Initialize builds it.
        /// </summary>
        [Header("Foot Contact")]
        public Transform LeftFootBounds;
        public Transform RightFootBounds;
        public FootContactSticky FootContactSticky => _footContactSticky;

        /// <summary>
        /// Latest controller state, set from outside; while it is null, button queries report Up or
        /// an empty list and no device controller is placed.
        /// </summary>
        internal MultiControllerInfoRequest MultiControllerInfo { get; set; }

        /// <summary>
        /// Finds the button in the chosen controller's Buttons list and returns the entry at the
        /// same index of ButtonStatus, so the two lists run in parallel. A button that is not
        /// listed, or no controller info, gives Up.
        /// </summary>
        public ControllerButtonStatus GetButtonStatus(ControllerButton button, bool isLeft = false)
        {
            var status = ControllerButtonStatus.Up;

            if (MultiControllerInfo == null)
            {
                return status;
            }

            var controller = isLeft ? MultiControllerInfo.LeftController : MultiControllerInfo.RightController;
            var buttonIndex = controller.Buttons.IndexOf(button);
            if (buttonIndex >= 0)
            {
                status = controller.ButtonStatus[buttonIndex];
            }

            return status;
        }

        /// <summary>
        /// Pairs Buttons[i] with ButtonStatus[i] for the chosen hand, in list order; ButtonStatus
        /// must be at least as long as Buttons.
        /// </summary>
        public List<Tuple<ControllerButton, ControllerButtonStatus>> GetAllButtonStatus(bool isLeft = false)
        {
            var toReturn = new List<Tuple<ControllerButton, ControllerButtonStatus>>();

            if (MultiControllerInfo == null)
            {
                return toReturn;
            }
            var controller = isLeft ? MultiControllerInfo.LeftController : MultiControllerInfo.RightController;

            for (int i = 0; i < controller.Buttons.Count; i++)
            {
                toReturn.Add(new Tuple<ControllerButton, ControllerButtonStatus>(controller.Buttons[i], controller.ButtonStatus[i]));
            }

            return toReturn;
        }

        /// <summary>
        /// World matrices of the bones, captured in Initialize in the same order as _bones.
        /// </summary>
        [HideInInspector] 
        private Matrix4x4[] _bindPoses;

        private SkeletonInfo _skeletonInfo;
        private AutoScaleSolver _autoScaleSolver;
        /// <summary>
        /// _skeletonData holds this frame's keypoints. _fabrikSkeletonData first keeps the previous
        /// frame's keypoints for wrist fusion, then takes the rebuilt limbs that the bones are
        /// posed from. Both start with timestamp -1 and no arrays.
        /// </summary>
        private readonly SkeletonData _skeletonData = new SkeletonData(-1, null, null);
        private readonly SkeletonData _fabrikSkeletonData = new SkeletonData(-1, null, null);
        private Transform[] _bones;
        private FootContactSolver _footPlaneFitter;
        private FootContactSticky _footContactSticky;

        /// <summary>
        /// Heel and toe points of both feet; all six must be valid before contact is predicted or
        /// the ankles are fitted.
        /// </summary>
        private static readonly Keypoints[] ContactKeypoints =
        {
            Keypoints.LHeel, Keypoints.RHeel, Keypoints.LBigToe, Keypoints.RBigToe, Keypoints.LSmallToe, Keypoints.RSmallToe
        };

        /// <summary>
        /// Shoulder, elbow and wrist of both arms; the arms are rebuilt after wrist fusion only
        /// when all six are valid.
        /// </summary>
        private static readonly Keypoints[] ArmKeypoints =
        {
            Keypoints.LShoulder, Keypoints.LElbow, Keypoints.LWrist, Keypoints.RShoulder, Keypoints.RElbow, Keypoints.RWrist
        };

        private readonly WristTrackingFusion _wristTrackingFusion = new WristTrackingFusion();
        private bool _isInitialized;
        /// <summary>
        /// Carried from one Solve to the next: true only for the frame after the legs were rebuilt,
        /// and cleared as soon as it has been read.
        /// </summary>
        private bool _hipsFollowedFeet;

        /// <summary>
        /// Forwards to the skeleton info; before Initialize it reads false and ignores writes.
        /// </summary>
        public bool MoveLimbs
        {
            get => _skeletonInfo?.MoveLimbs ?? false;
            set
            {
                if (_skeletonInfo != null)
                {
                    _skeletonInfo.MoveLimbs = value;
                }
            }
        }

        /// <summary>
        /// Poses the character's bones from the person's current keypoints. Before Initialize has
        /// built the skeleton info, the keypoints are only kept, and Initialize solves them.
        /// Each frame: the body wrists are fused with the hand wrists, feet in contact are pinned,
        /// the character is scaled to the person, the limbs are rebuilt with the character's bone
        /// lengths from the ankles and wrists (so the feet land where they are pinned), the bones
        /// are solved from that, and the device controllers are put where the person holds them.
        /// </summary>
        public void Solve(Person person)
        {
            var consumer = SkeletonConsumer.Instance;

            // Last frame's keypoints stay in _fabrikSkeletonData until it is rebuilt below; the
            // wrist fusion blends from them.
            _skeletonData.CopyTo(_fabrikSkeletonData);
            // The person's retargeted positions and confidence, stamped with the person's age,
            // become this frame's keypoints.
            new SkeletonData(person.TimeSinceCreation, person.Positions, person.Confidence).CopyTo(_skeletonData);

            if (!_isInitialized)
            {
                return;
            }

            // Only skeletons with both hands (67 points, as Person reads them) have the hand wrists
            // 25 and 46; in a body skeleton of the 29 keypoints, 25 is the upper chest.
            var fuseWrists = consumer.EnableAdvanceHandPosition && !_fabrikSkeletonData.IsEmpty && _skeletonData.Positions.Length >= 67;
            if (fuseWrists)
            {
                _wristTrackingFusion.Fuse(_fabrikSkeletonData, _skeletonData, consumer.AdvancedHandBlendDuration);
            }

            // The person retargets only the joints with bones; the heels and toes of the contact
            // are the tracked ones. Untracked foot points sit at zero, which the predictor would
            // take for ground contact.
            foreach (var keypoint in ContactKeypoints)
            {
                _skeletonData.Positions[(int)keypoint] = person.RawPositions[(int)keypoint];
            }
            var hasFeet = _skeletonData.IsValid(ContactKeypoints);
            var plantFeet = hasFeet && consumer.FootContactParameters.EnableFootContactPrediction;
            if (plantFeet)
            {
                _footContactSticky.SolveTo(_skeletonData.Positions, _skeletonData.Timestamp, _skeletonData.Positions);
            }

            // The ankles are fitted to the heel and toes; a foot in contact takes its fitted ankle.
            if (hasFeet)
            {
                _footPlaneFitter.Solve(_skeletonData);
            }
            // The non-short-circuit | evaluates both ankles even when the left one is planted, so
            // each foot is pinned on its own. With && the right foot would be skipped whenever the
            // left one succeeded. Slots 0 and 3 select each foot's three contact flags.
            var planted = plantFeet &&
                (PlantAnkle(Keypoints.LAnkle, _footPlaneFitter.LeftFootInfo, 0) | PlantAnkle(Keypoints.RAnkle, _footPlaneFitter.RightFootInfo, 3));

            // The person's segment lengths are learnt from the tracked keypoints, not from the
            // person's retargeted ones, which carry the character's lengths. The person's own
            // auto-scale re-measures the character on its posed bones, which hold the person's
            // pose only when the last solve did not move the hips to planted feet.
            _autoScaleSolver.Solve(new SkeletonData(_skeletonData.Timestamp, person.RawPositions, person.Confidence));
            if (!_hipsFollowedFeet)
            {
                person.ApplyAutoScale();
            }
            _hipsFollowedFeet = false;

            // Limbs whose ends were moved above are rebuilt from them with the character's bone
            // lengths: the hips follow planted feet, the shoulders fused wrists.
            _skeletonData.CopyTo(_fabrikSkeletonData);
            // If either leg's hip-knee-ankle span falls outside the allowed range, neither leg is
            // rebuilt, and the bones are solved from the copied keypoints with the pinned ankles
            // as they are.
            if (planted && consumer.EnableFootHipCompensate &&
                IsAnkleValid(_skeletonData, Keypoints.LHip, Keypoints.LKnee, Keypoints.LAnkle) &&
                IsAnkleValid(_skeletonData, Keypoints.RHip, Keypoints.RKnee, Keypoints.RAnkle))
            {
                _skeletonInfo.ApplyLegFabrik(_skeletonData, _fabrikSkeletonData);
                _hipsFollowedFeet = true;
            }
            // Arms are rebuilt only on frames where wrist fusion ran and all six arm keypoints are
            // valid.
            if (fuseWrists && _skeletonData.IsValid(ArmKeypoints))
            {
                _skeletonInfo.ApplyArmFabrik(_fabrikSkeletonData);
            }

            // The bones are posed from the rebuilt copy, not from _skeletonData.
            _skeletonInfo.Solve(_fabrikSkeletonData);

            // Done after the body is solved. A missing transform, no controller info, or an
            // undetected controller leaves that controller where it was.
            PlaceDeviceController(LeftDeviceController, MultiControllerInfo?.LeftController);
            PlaceDeviceController(RightDeviceController, MultiControllerInfo?.RightController);
        }

        /// <summary>
        /// Scales the character to the height and segment lengths learnt so far, from CharacterHeight.
        /// </summary>
        internal void ApplyAutoScale() => _autoScaleSolver.ApplyScale(CharacterHeight, _skeletonInfo);

        /// <summary>
        /// The foot's contact slots are 0..2 (left) or 3..5 (right) of Joints.FootJointIndices.
        /// </summary>
        private bool PlantAnkle(Keypoints ankle, FootContactSolver.FootInfo foot, int firstSlot)
        {
            // IsContact holds six flags; the three starting at firstSlot belong to this foot's
            // heel and toes, and any one of them being in contact counts.
            var inContact = _footContactSticky.IsContact.Skip(firstSlot).Take(3).Any(c => c);
            // The fitted ankle replaces the tracked one only within MaxFootToAnkleDistance of it.
            // With the default 0.15 m, a fit 0.1 m away is planted and one 0.2 m away is not.
            if (inContact && Vector3.Distance(foot.OutAnkleWorldPosition, _skeletonData[ankle]) <= SkeletonConsumer.Instance.MaxFootToAnkleDistance)
            {
                _skeletonData.Positions[(int)ankle] = foot.OutAnkleWorldPosition;
                return true;
            }
            return false;
        }

        private static void PlaceDeviceController(Transform deviceController, ControllerInfoRequest controller)
        {
            if (deviceController && controller != null && controller.IsDetected)
            {
                // The controller pose arrives as protobuf bytes, which are read as floats, built
                // into a matrix and set as the transform's local-to-world.
                deviceController.SetLocalToWorld(controller.LocalToWorldLH.ToByteArray().ConvertToArray<float>().ToMatrix4x4());
            }
        }

        /// <summary>
        /// Runs in the editor when values change, so validation may add finger tip objects to the
        /// rig at edit time.
        /// </summary>
        private void OnValidate()
        {
            ValidateCharacter();
        }

        [ContextMenu("CalcCharacterHeightHeight")]
        private void CalcCharacterHeightHeight()
        {
            var relatives = GetComponentsInChildren<SkinnedMeshRenderer>();
            var newCharacterHeight = 0f;
            foreach (var smr in relatives)
            {
                if (!smr.sharedMesh.isReadable)
                {
                    this.LogError(smr.transform.GetFullPath() + " is not readable, examine import properties");
                    continue;
                }
                
                var m = new Mesh();
                smr.BakeMesh(m);

                newCharacterHeight = Mathf.Max(m.vertices.Max(v => smr.localToWorldMatrix.MultiplyPoint(v).y), newCharacterHeight);
            }
            CharacterHeight = newCharacterHeight;
        }

        /// <summary>
        /// Returns false outside a loaded scene, or when any required humanoid bone is missing; the
        /// exception thrown for that is caught and logged here. Otherwise it returns true after
        /// giving each required finger bone that has no children a new child named with the suffix
        /// _Tip.
        /// </summary>
        public bool ValidateCharacter()
        {
            try
            {
                if (!gameObject.scene.isLoaded)
                {
                    // Skip validation if gameObject is in a preview scene.
                    return false;
                }

                var animator = CharacterValidation.GetValidHumanoidAnimator(this);

                var missingBones = CharacterValidation.GetRequiredHumanBodyBones()
                    .Where(boneId => animator.GetBoneTransform(boneId) == null).ToList();
                if (missingBones.Any())
                {
                    var sb = new StringBuilder();
                    sb.AppendLine("Failed to locate all required bones on character: " + gameObject.name + "!");
                    sb.AppendLine("Missing bones: " + String.Join(", ", missingBones));
                    throw new InvalidOperationException(sb.ToString());
                }
                else
                {
                    var missingFingerTips = CharacterValidation.GetRequiredHumanFingerTips()
                        .Where(boneId => animator.GetBoneTransform(boneId).childCount == 0).ToList();
                        
                    if (missingFingerTips.Any())
                    {
                        var sb = new StringBuilder();
                        sb.AppendLine("Failed to locate all required finger tips on character " + name + "!");
                        sb.AppendLine("Missing finger tips: " + String.Join(", ", missingFingerTips));
                        sb.AppendLine("Generating procedural finger tips.");
                        this.LogWarning(sb.ToString());

                        foreach (var boneId in missingFingerTips)
                        {
                            var bone = animator.GetBoneTransform(boneId);
                            var fingerTip = new GameObject(bone.name + "_Tip");
                            fingerTip.transform.SetParent(bone);
                            // The tip is offset from the finger bone by the same local vector that
                            // offsets the finger bone from its parent.
                            fingerTip.transform.localPosition = bone.localPosition;
                        }
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                Debug.LogError("requested character failed validation!");
                Debug.LogError(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads _animator directly, so Reset must assign it before the Bones initializer calls
        /// this.
        /// </summary>
        private Transform GetBone(HumanBodyBones bone) => _animator.GetBoneTransform(bone);

        /// <summary>
        /// Editor Reset caches the Animator and fills Bones from its humanoid mapping; slots for
        /// bones the avatar lacks are left null.
        /// </summary>
        private void Reset()
        {
            _animator = GetComponent<Animator>();

            Bones = new CharacterBones
            {
                head = GetBone(HumanBodyBones.Head),

                LeftShoulder = GetBone(HumanBodyBones.LeftUpperArm),
                LeftElbow = GetBone(HumanBodyBones.LeftLowerArm),
                LeftWrist = GetBone(HumanBodyBones.LeftHand),
                
                LeftHip = GetBone(HumanBodyBones.LeftUpperLeg),
                LeftKnee = GetBone(HumanBodyBones.LeftLowerLeg),
                leftFoot = GetBone(HumanBodyBones.LeftFoot),
                LeftToe = GetBone(HumanBodyBones.LeftToes),

                Hips = GetBone(HumanBodyBones.Hips),
                RightShoulder = GetBone(HumanBodyBones.RightUpperArm),
                RightElbow = GetBone(HumanBodyBones.RightLowerArm),
                RightWrist = GetBone(HumanBodyBones.RightHand),
                
                RightHip = GetBone(HumanBodyBones.RightUpperLeg),
                RightKnee = GetBone(HumanBodyBones.RightLowerLeg),
                rightFoot = GetBone(HumanBodyBones.RightFoot),
                RightToe = GetBone(HumanBodyBones.RightToes),

                root = GetBone(HumanBodyBones.Hips)
            };
        }

        private void Start()
        {
            Initialize();
        }

        /// <summary>
        /// Runs once. A non-human avatar logs an error and disables the component, leaving
        /// _isInitialized false so Solve keeps only storing keypoints.
        /// </summary>
        private void Initialize()
        {
            if (_isInitialized)
            {
                return;
            }
            if (_animator == null)
            {
                _animator = GetComponent<Animator>();
            }
            if (!_animator.isHuman)
            {
                this.LogError("Could not start, character is not human!");
                enabled = false;
                return;
            }
            _isInitialized = true;
            
            // Every transform under the hips, hips included, in hierarchy order; every
            // bone-indexed array below shares this order.
            _bones = _animator.GetBoneTransform(HumanBodyBones.Hips).GetComponentsInChildren<Transform>();
            _bindPoses = _bones.Select(b => b.localToWorldMatrix).ToArray();
            // Parent index for each bone; the hips' parent is not in the list, so the hips get -1.
            var parents = _bones.Select(b => Array.IndexOf(_bones, b.parent)).ToArray();
            
            // Keypoints that map to no humanoid bone keep index -1 and a zero bind translation.
            var keypointToBodyBoneIndex = new int[KeypointsHelper.AllKeypoints.Length];
            var bindPoseBoneTranslations = new Vector3[KeypointsHelper.AllKeypoints.Length];

            for (var i = 0; i < keypointToBodyBoneIndex.Length; i++)
            {
                keypointToBodyBoneIndex[i] = -1;
            }

            var humanBones = KeypointsHelper.AllKeypoints;
            foreach (var keypoint in humanBones)
            {
                var bodyBone = KeypointsHelper.ToHumanBodyBones(keypoint);
                if (bodyBone != KeypointsHelper.UnknownBone)
                {
                    var characterBone = _animator.GetBoneTransform(bodyBone);
                    var i = keypointToBodyBoneIndex[(int)keypoint] = Array.IndexOf(_bones, characterBone);
                    // Column 3 of a local-to-world matrix is the bone's world position in the bind
                    // pose.
                    bindPoseBoneTranslations[(int)keypoint] = (Vector3)_bindPoses[i].GetColumn(3);
                }
            }
            // Every bind keypoint is weighted 1, including the unmapped ones left at zero.
            var weights = Enumerable.Repeat(1.0f, bindPoseBoneTranslations.Length).ToArray();

            // GetComponents<Transform>() returns root transform as well, so we're good.
            _footPlaneFitter = CreateFootContactSolver();
            _footContactSticky = new FootContactSticky();
            UpdateFootContactSticky();
            _autoScaleSolver = new AutoScaleSolver();
            _skeletonInfo = new SkeletonInfo(_bones, _bindPoses, parents, keypointToBodyBoneIndex, _footPlaneFitter);
            // The skeleton is initialized from the bind-pose keypoint positions with timestamp 0.
            _skeletonInfo.Initialize(new SkeletonData(0, bindPoseBoneTranslations, weights));

            // Keypoints stored by Solve calls that came before Start are solved once here.
            if (!_skeletonData.IsEmpty)
            {
                _skeletonInfo.Solve(_skeletonData);
            }
        }

        /// <summary>
        /// Reuses the current predictor when its model matches the configured one, otherwise
        /// creates one from the parameters, then reinitializes the sticky contact with it.
        /// </summary>
        private void UpdateFootContactSticky()
        {
            var parameters = SkeletonConsumer.Instance.FootContactParameters;

            var predictor = _footContactSticky.Predictor?.Model == parameters.FootContactModel
              ? _footContactSticky.Predictor
              : IFootContactPredictorFactory.New(parameters);

            _footContactSticky.Init(predictor, parameters);
        }

        private FootContactSolver CreateFootContactSolver()
        {
            var footPlaneFitter = new FootContactSolver();
            var leftFootBone = _animator.GetBoneTransform(HumanBodyBones.LeftFoot);
            var rightFootBone = _animator.GetBoneTransform(HumanBodyBones.RightFoot);
            footPlaneFitter.Init(leftFootBone, rightFootBone, LeftFootBounds, RightFootBounds);
            return footPlaneFitter;
        }

        /// <summary>
        /// True when hip, knee and ankle are valid and thigh plus shin length lies inclusively
        /// between MinLegSpanInMeters and MaxLegSpanInMeters. With the defaults 0.35 to 1.1 m, 0.45
        /// + 0.42 = 0.87 m passes and 0.2 + 0.1 = 0.3 m fails.
        /// </summary>
        internal bool IsAnkleValid(SkeletonData data, Keypoints hip, Keypoints knee, Keypoints ankle)
        {
            if (!data.IsValid(hip) || !data.IsValid(knee) || !data.IsValid(ankle))
            {
                return false;
            }

            var legSpan = (data[hip] - data[knee]).magnitude + (data[knee] - data[ankle]).magnitude;
            
            return legSpan >= SkeletonConsumer.Instance.MinLegSpanInMeters &&
                   legSpan <= SkeletonConsumer.Instance.MaxLegSpanInMeters;
        }

        /// <summary>
        /// Left and right humanoid bones paired from shoulder to hand, then from upper leg to foot;
        /// a new array is built on each call.
        /// </summary>
        public static (HumanBodyBones Left, HumanBodyBones Right)[] GetOrderedLimbPairs() => new[]
        {
                (HumanBodyBones.LeftShoulder, HumanBodyBones.RightShoulder),
                (HumanBodyBones.LeftUpperArm, HumanBodyBones.RightUpperArm),
                (HumanBodyBones.LeftLowerArm, HumanBodyBones.RightLowerArm),
                (HumanBodyBones.LeftHand, HumanBodyBones.RightHand),
                (HumanBodyBones.LeftUpperLeg, HumanBodyBones.RightUpperLeg),
                (HumanBodyBones.LeftLowerLeg, HumanBodyBones.RightLowerLeg),
                (HumanBodyBones.LeftFoot, HumanBodyBones.RightFoot)
        };

        /// <summary>
        /// Draws the spine solver's positions as red wire spheres of radius 0.025, and nothing
        /// before Initialize.
        /// </summary>
        private void OnDrawGizmos()
        {
            if (_skeletonInfo == null)
            {
                return;
            }

            Gizmos.color = Color.red;
            foreach (var point in _skeletonInfo.SpineFabrikSolver.SpinePositions)
            {
                Gizmos.DrawWireSphere(point, 0.025f);
            }
        }
    }
}
