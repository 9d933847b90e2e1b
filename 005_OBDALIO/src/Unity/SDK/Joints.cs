/*
 * Defines a fixed numbering for a skeleton: 25 body joints (0–24), two 21-joint hands (right
 * 25–45, left 46–66), and clavicle and spine indices (67–75), all as public int constants. The
 * colored segment table JointLines and the index lists GizmoLineConnections, HeadJoints and
 * FootJointIndices are written in those indices. The hand helper arrays let a caller rebuild hand
 * segments from a wrist index plus per-finger offsets. During type initialization, reflection over
 * the public const int fields builds a name-to-index map and an index-to-name map, which Parse and
 * GetJointName read.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    /// <summary>
    /// Every member is static, and the two dictionaries are built during type initialization,
    /// before they are first read.
    /// </summary>
    public static class Joints
    {
        // Unity Editor's line color is saved in a floating-point number
        // Therefore, the color value might be slightly changed in the order of magnitude of 1e-5
        // It might cause a problem if the value is used as a key of a hash map
        // It ends up saving hex values directly (4288282727U)

        public struct JointLine
        {
            /// <summary>
            /// Index of the segment's start joint, in the numbering given by the constants below.
            /// </summary>
            public int From;
            /// <summary>
            /// Index of the segment's end joint, in the same numbering as From.
            /// </summary>
            public int To;
            /// <summary>
            /// Color produced by FromUInt from the packed value written in JointLines.
            /// </summary>
            public Color Color;

            public JointLine(int from, int to, Color color)
            {
                this.From = from;
                this.To = to;
                this.Color = color;
            }
        }

        /// <summary>
        /// Flat list read two at a time: offsets inside one hand block from the wrist (0) to the
        /// first joint of each finger (1, 5, 9, 13, 17, the same values as ThumbOffset through
        /// PinkyOffset). Adding a RightLeftOffset entry gives absolute indices, e.g. the pair (0,
        /// 5) on the right hand becomes 25–30, RightWrist to RightIndexProximal.
        /// </summary>
        public static readonly int[] HandWristPairs = { 0, 1, 0, 5, 0, 9, 0, 13, 0, 17 };
        /// <summary>
        /// Pairs of first and last offsets of each finger's four consecutive joints; e.g. (1, 4)
        /// with the left offset 46 spans 47–50, LeftThumbMetaCarpal through LeftThumbTip.
        /// </summary>
        public static readonly int[] HandStrips = { 1, 4, 5, 8, 9, 12, 13, 16, 17, 20 };
        /// <summary>
        /// Wrist index of each hand block, right first (25) then left (46); adding one of these to
        /// an offset from the two arrays above gives an absolute joint index.
        /// </summary>
        public static readonly int[] RightLeftOffset = { 25, 46 };
        /// <summary>
        /// Colored segments for drawing: the first 24 join body joints 0–24, and the remaining 40
        /// are four segments per finger for the right hand (from 25) then the left (from 46).
        /// Indices are literals, so they must follow the constants if the numbering changes. Each
        /// finger keeps one color across its four segments, and the matching finger of the other
        /// hand reuses that color.
        /// </summary>
        public static readonly JointLine[] JointLines =
        {
            new JointLine(0, 15, Color.white.FromUInt(4288282727U)),
            new JointLine(15, 17, Color.white.FromUInt(4288217241U)),
            new JointLine(0, 16, Color.white.FromUInt(4284874905U)),
            new JointLine(16, 18, Color.white.FromUInt(4279633456U)),

            new JointLine(0, 1, Color.white.FromUInt(4288217138U)),
            new JointLine(1, 8, Color.white.FromUInt(4288217088U)),

            new JointLine(1, 2, Color.white.FromUInt(4288229888U)),
            new JointLine(2, 3, Color.white.FromUInt(4288243200U)),
            new JointLine(3, 4, Color.white.FromUInt(4288387840U)),

            new JointLine(1, 5, Color.white.FromUInt(4284913920U)),
            new JointLine(5, 6, Color.white.FromUInt(4281506048U)),
            new JointLine(6, 7, Color.white.FromUInt(4278229248U)),

            new JointLine(8, 9, Color.white.FromUInt(4278229298U)),
            new JointLine(9, 10, Color.white.FromUInt(4278229401U)),
            new JointLine(10, 11, Color.white.FromUInt(4278229401U)),
            new JointLine(11, 24, Color.white.FromUInt(4278229401U)),
            new JointLine(11, 22, Color.white.FromUInt(4278229401U)),
            new JointLine(22, 23, Color.white.FromUInt(4278229401U)),

            new JointLine(8, 12, Color.white.FromUInt(4279320163U)),
            new JointLine(12, 13, Color.white.FromUInt(4278190083U)),
            new JointLine(13, 14, Color.white.FromUInt(4278517882U)),
            new JointLine(14, 21, Color.white.FromUInt(4278517882U)),
            new JointLine(14, 19, Color.white.FromUInt(4278517882U)),
            new JointLine(19, 20, Color.white.FromUInt(4278517882U)),

            new JointLine(25, 26, Color.white.FromUInt(4290122511U)),
            new JointLine(26, 27, Color.white.FromUInt(4290122511U)),
            new JointLine(27, 28, Color.white.FromUInt(4290122511U)),
            new JointLine(28, 29, Color.white.FromUInt(4290122511U)),

            new JointLine(25, 30, Color.white.FromUInt(4288924672U)),
            new JointLine(30, 31, Color.white.FromUInt(4288924672U)),
            new JointLine(31, 32, Color.white.FromUInt(4288924672U)),
            new JointLine(32, 33, Color.white.FromUInt(4288924672U)),

            new JointLine(25, 34, Color.white.FromUInt(4278830928U)),
            new JointLine(34, 35, Color.white.FromUInt(4278830928U)),
            new JointLine(35, 36, Color.white.FromUInt(4278830928U)),
            new JointLine(36, 37, Color.white.FromUInt(4278830928U)),

            new JointLine(25, 38, Color.white.FromUInt(4278211020U)),
            new JointLine(38, 39, Color.white.FromUInt(4278211020U)),
            new JointLine(39, 40, Color.white.FromUInt(4278211020U)),
            new JointLine(40, 41, Color.white.FromUInt(4278211020U)),

            new JointLine(25, 42, Color.white.FromUInt(4287562162U)),
            new JointLine(42, 43, Color.white.FromUInt(4287562162U)),
            new JointLine(43, 44, Color.white.FromUInt(4287562162U)),
            new JointLine(44, 45, Color.white.FromUInt(4287562162U)),

            new JointLine(46, 47, Color.white.FromUInt(4290122511U)),
            new JointLine(47, 48, Color.white.FromUInt(4290122511U)),
            new JointLine(48, 49, Color.white.FromUInt(4290122511U)),
            new JointLine(49, 50, Color.white.FromUInt(4290122511U)),

            new JointLine(46, 51, Color.white.FromUInt(4288924672U)),
            new JointLine(51, 52, Color.white.FromUInt(4288924672U)),
            new JointLine(52, 53, Color.white.FromUInt(4288924672U)),
            new JointLine(53, 54, Color.white.FromUInt(4288924672U)),

            new JointLine(46, 55, Color.white.FromUInt(4278830928U)),
            new JointLine(55, 56, Color.white.FromUInt(4278830928U)),
            new JointLine(56, 57, Color.white.FromUInt(4278830928U)),
            new JointLine(57, 58, Color.white.FromUInt(4278830928U)),

            new JointLine(46, 59, Color.white.FromUInt(4278211020U)),
            new JointLine(59, 60, Color.white.FromUInt(4278211020U)),
            new JointLine(60, 61, Color.white.FromUInt(4278211020U)),
            new JointLine(61, 62, Color.white.FromUInt(4278211020U)),

            new JointLine(46, 63, Color.white.FromUInt(4287562162U)),
            new JointLine(63, 64, Color.white.FromUInt(4287562162U)),
            new JointLine(64, 65, Color.white.FromUInt(4287562162U)),
            new JointLine(65, 66, Color.white.FromUInt(4287562162U)),
        };

        /// <summary>
        /// Name-to-index map over every public const int in this class, including counts, finger
        /// offsets and aliases, so Parse("Hips") and Parse("MidHip") both give 8 and
        /// Parse("ThumbOffset") gives 1.
        /// </summary>
        public static readonly Dictionary<string, int> JointByString = GenerateDictionary();
        /// <summary>
        /// Reverse map holding one name per index; it is initialized after JointByString because of
        /// textual order, but it builds its own map rather than reading that field.
        /// </summary>
        public static readonly Dictionary<int, string> NameByJointIndex = GenerateNameByJointIndex();

        private static Dictionary<string, int> GenerateDictionary()
        {
            Dictionary<string, int> ret = new Dictionary<string, int>();
            // Static, Public and FlattenHierarchy return the public static fields of Joints. The
            // filter below keeps only compile-time constants of type int, so the readonly arrays,
            // lists and dictionaries are skipped.
            foreach (var f in typeof(Joints).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy))
            {
                if (f.IsLiteral && !f.IsInitOnly && f.FieldType == typeof(int))
                {
                    // GetValue(null) works because const fields are static. The key is the exact
                    // field name and the dictionary uses its default comparer, so lookups are
                    // case-sensitive: "nose" is not found.
                    ret[f.Name] = (int)f.GetValue(null);
                }
            }
            return ret;
        }
        private static Dictionary<int, string> GenerateNameByJointIndex()
        {
            // Builds a fresh name map instead of reusing JointByString.
            var tmp = GenerateDictionary();
            Dictionary<int, string> ret = new Dictionary<int, string>();
            foreach (var pair in tmp)
            {
                // The two counts are skipped because their values coincide with real joints:
                // CountWithoutHands is 25 (RightWrist) and CountWithHands is 67 (LClavicle).
                if (pair.Key == nameof(CountWithoutHands) || pair.Key == nameof(CountWithHands)) continue;
                // Where several names share an index, only the first one enumerated is stored; for
                // example, 8 is MidHip, Hip and Hips, and 1 is both Neck and ThumbOffset.
                // GetFields does not promise a field order, so this code does not fix which alias
                // GetJointName returns.
                if (!ret.ContainsKey(pair.Value)) ret[pair.Value] = pair.Key;
            }
            return ret;
        }
        /// <summary>
        /// Looks up NameByJointIndex. Every index from 0 to 75 has a name; any other value, such as
        /// -1 or 76, returns an empty string rather than throwing.
        /// </summary>
        public static string GetJointName(int jointIndex)
        {
            if (!NameByJointIndex.TryGetValue(jointIndex, out var ret))
            {
                return String.Empty;
            }
            return ret;
        }
        /// <summary>
        /// Exact, case-sensitive lookup of a constant name. Unknown names give -1, which is no
        /// joint index, so callers must check for it before indexing arrays. A null argument makes
        /// TryGetValue throw ArgumentNullException.
        /// </summary>
        public static int Parse(string s)
        {
            if (!JointByString.TryGetValue(s, out var ret))
            {
                return -1;
            }
            return ret;
        }

        /// <summary>
        /// Index groups for gizmo lines, named by constant for the body and by literal for the
        /// hands, with no color. Unlike JointLines, the head joins Neck through the ears, eyes and
        /// nose rather than a Nose–Neck segment. Not every entry is a pair: the second has three
        /// indices, and the third and eighth have four, so code reading this must not assume a
        /// length of 2.
        /// </summary>
        public static readonly int[][] GizmoLineConnections = new int[][]
        {
            new int[]{ MidHip, Neck },
            new int[]{ Neck, LEar, REar },
            new int[]{ LEar, REar, LEar, LEar },
            new int[]{ LEar, LEye },
            new int[]{ LEye, Nose },
            new int[]{ Nose, REye },
            new int[]{ REye, REar },
            new int[]{ LEar, REar, REar, REar },

            new int[]{ Neck, LShoulder },
            new int[]{ LShoulder, LElbow },
            new int[]{ LElbow, LWrist },
            
            new int[]{ Neck, RShoulder },
            new int[]{ RShoulder, RElbow },
            new int[]{ RElbow, RWrist },

            new int[]{ MidHip, LHip },
            new int[]{ LHip, LKnee},
            new int[]{ LKnee, LAnkle},
            new int[]{ LAnkle, LHeel},
            new int[]{ LAnkle, LBigToe},
            new int[]{ LAnkle, LSmallToe},
            new int[]{ LBigToe, LSmallToe},

            new int[]{MidHip, RHip},
            new int[]{ RHip , RKnee},
            new int[]{ RKnee, RAnkle},

            new int[]{RAnkle, RHeel},
            new int[]{ RAnkle, RBigToe},
            new int[]{ RAnkle, RSmallToe},
            new int[]{ RBigToe, RSmallToe},

            //Right Hand
            new int[]{ 25, 26},
            new int[]{ 26, 27},
            new int[]{ 27, 28},
            new int[]{ 28, 29},

            new int[]{ 25, 30},
            new int[]{ 30, 31},
            new int[]{ 31, 32},
            new int[]{ 32, 33},

            new int[]{ 25, 34},
            new int[]{ 34, 35},
            new int[]{ 35, 36},
            new int[]{ 36, 37},

            new int[]{ 25, 38},
            new int[]{ 38, 39},
            new int[]{ 39, 40},
            new int[]{ 40, 41},

            new int[]{ 25, 42},
            new int[]{ 42, 43},
            new int[]{ 43, 44},
            new int[]{ 44, 45},

            //Left Hand
            new int[]{ 46, 47},
            new int[]{ 47, 48},
            new int[]{ 48, 49},
            new int[]{ 49, 50},

            new int[]{ 46, 51},
            new int[]{ 51, 52},
            new int[]{ 52, 53},
            new int[]{ 53, 54},

            new int[]{ 46, 55},
            new int[]{ 55, 56},
            new int[]{ 56, 57},
            new int[]{ 57, 58},

            new int[]{ 46, 59},
            new int[]{ 59, 60},
            new int[]{ 60, 61},
            new int[]{ 61, 62},

            new int[]{ 46, 63},
            new int[]{ 63, 64},
            new int[]{ 64, 65},
            new int[]{ 65, 66}
        };

        /// <summary>
        /// Number of body joints, indices 0–24; it is also the first hand index, equal to
        /// RightWrist.
        /// </summary>
        public const int CountWithoutHands = 25;
        /// <summary>
        /// Body plus both hands, indices 0–66. The clavicle and spine indices (67–75) are not
        /// counted, so an array of this length has no slot for them.
        /// </summary>
        public const int CountWithHands = 67;

        /// <summary>
        /// Body joints 0–24: the nose is 0, each right limb precedes the matching left one, and the
        /// face (15–18) comes before the feet (19–24).
        /// </summary>
        public const int Nose = 0;
        public const int Neck = 1;
        public const int RShoulder = 2;
        public const int RElbow = 3;
        public const int RWrist = 4;
        public const int LShoulder = 5;
        public const int LElbow = 6;
        public const int LWrist = 7;
        public const int MidHip = 8;
        public const int RHip = 9;
        public const int RKnee = 10;
        public const int RAnkle = 11;
        public const int LHip = 12;
        public const int LKnee = 13;
        public const int LAnkle = 14;
        public const int REye = 15;
        public const int LEye = 16;
        public const int REar = 17;
        public const int LEar = 18;
        public const int LBigToe = 19;
        public const int LSmallToe = 20;
        public const int LHeel = 21;
        public const int RBigToe = 22;
        public const int RSmallToe = 23;
        public const int RHeel = 24;

        /// <summary>
        /// Offsets from a wrist index to the first of each finger's four joints; e.g. RightWrist 25
        /// + MiddleOffset 9 = 34 (RightMiddleProximal), and LeftWrist 46 + RingOffset 13 = 59
        /// (LeftRingProximal). These offsets also appear in JointByString, where their values 1, 5,
        /// 9, 13 and 17 share numbers with body joints.
        /// </summary>
        public const int ThumbOffset = 1, IndexOffset = 5, MiddleOffset = 9, RingOffset = 13, PinkyOffset = 17;

        /// <summary>
        /// Right hand block, 25–45: the wrist, then four joints per finger from thumb to pinky,
        /// each finger ordered from base to tip.
        /// </summary>
        public const int RightWrist = 25;
        public const int RightThumbMetaCarpal = 26;
        public const int RightThumbProximal = 27;
        public const int RightThumbDistal = 28;
        public const int RightThumbTip = 29;

        public const int RightIndexProximal = 30;
        public const int RightIndexMiddle = 31;
        public const int RightIndexDistal = 32;
        public const int RightIndexTip = 33;

        public const int RightMiddleProximal = 34;
        public const int RightMiddleMiddle = 35;
        public const int RightMiddleDistal = 36;
        public const int RightMiddleTip = 37;

        public const int RightRingProximal = 38;
        public const int RightRingMiddle = 39;
        public const int RightRingDistal = 40;
        public const int RightRingTip = 41;

        public const int RightPinkyProximal = 42;
        public const int RightPinkyMiddle = 43;
        public const int RightPinkyDistal = 44;
        public const int RightPinkyTip = 45;

        /// <summary>
        /// Left hand block, 46–66, laid out like the right hand shifted by 21.
        /// </summary>
        public const int LeftWrist = 46;
        public const int LeftThumbMetaCarpal = 47;
        public const int LeftThumbProximal = 48;
        public const int LeftThumbDistal = 49;
        public const int LeftThumbTip = 50;

        public const int LeftIndexProximal = 51;
        public const int LeftIndexMiddle = 52;
        public const int LeftIndexDistal = 53;
        public const int LeftIndexTip = 54;

        public const int LeftMiddleProximal = 55;
        public const int LeftMiddleMiddle = 56;
        public const int LeftMiddleDistal = 57;
        public const int LeftMiddleTip = 58;

        public const int LeftRingProximal = 59;
        public const int LeftRingMiddle = 60;
        public const int LeftRingDistal = 61;
        public const int LeftRingTip = 62;

        public const int LeftPinkyProximal = 63;
        public const int LeftPinkyMiddle = 64;
        public const int LeftPinkyDistal = 65;
        public const int LeftPinkyTip = 66;

        /// <summary>
        /// Hip and Hips are both aliases of MidHip (8).
        /// </summary>
        public const int Hip = 8;

        public const int Hips = 8;

        /// <summary>
        /// Alternate names for the right-hand indices; each equals the Right* constant it is
        /// assigned from, so both spellings parse to the same number.
        /// </summary>
        public const int RHandWrist       = RightWrist;
        public const int RThumb1CMC       = RightThumbMetaCarpal;
        public const int RThumb2Knuckles  = RightThumbProximal;
        public const int RThumb3IP        = RightThumbDistal;
        public const int RThumb4FingerTip = RightThumbTip;
        
        public const int RIndex1Knuckles  = RightIndexProximal;
        public const int RIndex2PIP       = RightIndexMiddle;
        public const int RIndex3DIP       = RightIndexDistal;
        public const int RIndex4FingerTip = RightIndexTip;
        
        public const int RMiddle1Knuckles  = RightMiddleProximal;
        public const int RMiddle2PIP       = RightMiddleMiddle;
        public const int RMiddle3DIP       = RightMiddleDistal;
        public const int RMiddle4FingerTip = RightMiddleTip;
        
        public const int RRing1Knuckles  = RightRingProximal;
        public const int RRing2PIP       = RightRingMiddle;
        public const int RRing3DIP       = RightRingDistal;
        public const int RRing4FingerTip = RightRingTip;
        
        public const int RPinky1Knuckles  = RightPinkyProximal;
        public const int RPinky2PIP       = RightPinkyMiddle;
        public const int RPinky3DIP       = RightPinkyDistal;
        public const int RPinky4FingerTip = RightPinkyTip;

        /// <summary>
        /// Left-hand counterparts of the alternate names above, each equal to its Left* constant.
        /// </summary>
        public const int LHandWrist       = LeftWrist;
        public const int LThumb1CMC       = LeftThumbMetaCarpal;
        public const int LThumb2Knuckles  = LeftThumbProximal;
        public const int LThumb3IP        = LeftThumbDistal;
        public const int LThumb4FingerTip = LeftThumbTip;
        
        public const int LIndex1Knuckles  = LeftIndexProximal;
        public const int LIndex2PIP       = LeftIndexMiddle;
        public const int LIndex3DIP       = LeftIndexDistal;
        public const int LIndex4FingerTip = LeftIndexTip;
        
        public const int LMiddle1Knuckles  = LeftMiddleProximal;
        public const int LMiddle2PIP       = LeftMiddleMiddle;
        public const int LMiddle3DIP       = LeftMiddleDistal;
        public const int LMiddle4FingerTip = LeftMiddleTip;
        
        public const int LRing1Knuckles  = LeftRingProximal;
        public const int LRing2PIP       = LeftRingMiddle;
        public const int LRing3DIP       = LeftRingDistal;
        public const int LRing4FingerTip = LeftRingTip;
        
        public const int LPinky1Knuckles  = LeftPinkyProximal;
        public const int LPinky2PIP       = LeftPinkyMiddle;
        public const int LPinky3DIP       = LeftPinkyDistal;
        public const int LPinky4FingerTip = LeftPinkyTip;

        /// <summary>
        /// Clavicle and spine indices continue after the hands (67–75). No line table or helper
        /// array here uses them, so they only have names in the two maps.
        /// </summary>
        public const int LClavicle = 67;
        public const int RClavicle = 68;
        //Spine
        public const int Spine0 = 69;
        public const int Spine1 = 70;
        public const int Spine2 = 71;
        public const int Spine3 = 72;
        public const int Spine4 = 73;
        public const int Spine5 = 74;
        public const int Spine6 = 75;

        /// <summary>
        /// The five face joints, indices 0 and 15–18; Neck is not among them.
        /// </summary>
        public static readonly List<int> HeadJoints = new List<int>()
        {
            Nose, REye, LEye, REar, LEar,
        };

        /// <summary>
        /// Heel and toe joints, left side first (21, 19, 20), then right (24, 22, 23); the ankles
        /// are not included.
        /// </summary>
        public static readonly int[] FootJointIndices = new int[]
        {
            LHeel, LBigToe, LSmallToe
            , RHeel, RBigToe, RSmallToe
        };
    }
}
