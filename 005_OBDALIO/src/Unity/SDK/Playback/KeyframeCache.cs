/*
 * Holds one keyframe: two timestamps, two device fields and a JSON payload. It is read from one
 * tab-separated text line, or built with a single task from a skeleton, an object detection reply
 * or an action. Text-built instances leave Tasks null until ParseTasks turns the payload into
 * skeleton or object transform tasks, each copying the Source assigned beforehand. Skeletons then
 * filters Tasks, and ToString writes back the fields the text constructors read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace OBDALIO.Unity.SDK.Playback
{
    public sealed class KeyframeCache
    {
        private Skeleton[] _skeletons;
        /// <summary>
        /// Stays an empty array unless the object detection constructor replaces it with its single
        /// reply.
        /// </summary>
        public readonly GRPC.CVS.ObjectDetectionReply[] ObjectDetectionReplies = new GRPC.CVS.ObjectDetectionReply[]{};
        public IKeyframeSource Source;
        
        public double time;
        public double timeSinceStart;
        public string device_name;
        public string device_ip;
        public string json;
        public KeyframeTask[] Tasks; // null at first and initialized only when needed
        /// <summary>
        /// Built on first read and cached, so Tasks must already be filled; later changes to Tasks
        /// don't show here, and only SkeletonTask entries contribute.
        /// </summary>
        public Skeleton[] Skeletons => _skeletons ?? (_skeletons = Tasks.Select(t => (t as SkeletonTask)?.Skeleton).Where(s => s != null).ToArray());
        
        /// <summary>
        /// Needs at least four tabs, since each IndexOf result becomes a slice length and a missing
        /// tab gives -1, which makes Slice throw. For 1.5, 0.5, A, B and {} separated by tabs, time
        /// is 1.5, timeSinceStart 0.5, device_name A, device_ip B and json {}; anything after a
        /// fifth tab is dropped.
        /// </summary>
        public KeyframeCache(ReadOnlySpan<char> line)
        {
            int startIndex = 0;
            
            var time = line.Slice(startIndex, startIndex = line.IndexOf('\t')).ToString();
            line = line.Slice(startIndex + 1);
            var timeSinceStart = line.Slice(0, startIndex = line.IndexOf('\t')).ToString();
            line = line.Slice(startIndex + 1);
            device_name = line.Slice(0, startIndex = line.IndexOf('\t')).ToString();
            line = line.Slice(startIndex + 1);
            device_ip = line.Slice(0, startIndex = line.IndexOf('\t')).ToString();
            line = line.Slice(startIndex + 1);
            startIndex = line.IndexOf('\t');
            json = (startIndex < 0 ? line : line.Slice(0, startIndex)).ToString();

            // This span-based overload parses times as double, matching the precision of the
            // string overload.
            this.time = double.Parse(time);
            this.timeSinceStart = double.Parse(timeSinceStart);
        }

        /// <summary>
        /// Newlines are stripped, then the line is split on tabs. Fewer than five fields throws
        /// IndexOutOfRangeException, which KeyframeParser catches to skip the line; extra fields
        /// are ignored.
        /// </summary>
        public KeyframeCache(string line)
        {
            line = line.Replace("\n", "");
            var split = line.Split('\t');
            
            var time = split[0];
            var timeSinceStart = split[1];
            device_name = split[2];
            device_ip = split[3];
            json = split[4];

            this.time = double.Parse(time);
            this.timeSinceStart = double.Parse(timeSinceStart);
        }
        
        /// <summary>
        /// Both device fields get the skeleton's device id and both times get one timestamp; Tasks
        /// is filled here, so ParseTasks leaves it alone.
        /// </summary>
        public KeyframeCache(Skeleton s, double? overrideTimestamp = null)
        {
            device_name = s.DeviceId;
            device_ip = s.DeviceId;
            json = string.Empty;
            time = overrideTimestamp ?? s.CaptureTimestamp;
            timeSinceStart = overrideTimestamp ?? s.CaptureTimestamp;
            Tasks = new KeyframeTask[]{new SkeletonTask(s)};
        }
        
        public KeyframeCache(GRPC.CVS.ObjectDetectionReply objectDetection, double? overrideTimestamp = null)
        {
            device_name = "CVS";
            device_ip = "127.0.0.1";
            json = string.Empty;
            time = overrideTimestamp ?? objectDetection.CaptureTime;
            timeSinceStart = overrideTimestamp ?? objectDetection.CaptureTime;
            Tasks = new KeyframeTask[] { new ObjectDetectionTask(objectDetection) };
            ObjectDetectionReplies = new[]{objectDetection};
        }
        
        public KeyframeCache(double timestamp, Action action)
        {
            device_name = "CVS";
            device_ip = "127.0.0.1";
            json = string.Empty;
            time = timestamp;
            timeSinceStart = timestamp;
            Tasks = new KeyframeTask[] { new ActionKeyframeTask(action) };
        }

        /// <summary>
        /// Writes the five fields with tabs in the order the text constructors read them; Tasks and
        /// Source are not written.
        /// </summary>
        public override string ToString() =>
            string.Join("\t",new object[]
            {
                time,
                timeSinceStart,
                device_name,
                device_ip,
                json
            });

        /// <summary>
        /// Returns the text between the first start marker at or after startIndex and the next end
        /// marker, so for x[1,2]y with start [ and end ] the result is 1,2.
        /// </summary>
        private string Crop(string s, int startIndex, string start, string end)
        {
            var startI = s.IndexOf(start, startIndex) + start.Length;
            var endI = s.IndexOf(end, startI);
            return s.Substring(startI, endI - startI);
        }

        /// <summary>
        /// Parses each comma-separated piece, so 1,2,3 gives {1, 2, 3}; an empty piece makes
        /// float.Parse throw.
        /// </summary>
        private float[] ToFloats(string s)
        {
            var split = s.Split(',');
            var num = split.Length;
            var floats = new float[num];
            for (int j = 0; j < num; j++)
            {
                floats[j] = float.Parse(split[j]);
            }

            return floats;
        }
        
        /// <summary>
        /// Visits each opening brace after the first character and adds one task per brace, reading
        /// that block's keys by searching forward from the brace. The skeleton-or-object test looks
        /// at the whole json string, so every block in a line takes the same branch, and a line
        /// containing neither word adds nothing.
        /// </summary>
        private KeyframeTask[] ParseJson(string json)
        {
            var tasks = new List<KeyframeTask>();
            
            var index = json.IndexOf( "{",1);
            while (index >= 0)
            {
                if (json.Contains("skeleton"))
                {
                    var id = Crop(json, index, "\"skeleton_id\": \"", "\"");
                    var positionsString = Crop(json, index, "\"positions\": [", "]");
                    var positions = ToFloats(positionsString);
                    
                    // The skeleton takes this keyframe's time as its timestamp and stores the
                    // parsed positions as bytes.
                    var skeleton = new Skeleton(time, id, string.Empty, positions.ConvertToBytes(), "","", null, null, null, null);
                    tasks.Add(new SkeletonTask(skeleton){Source = Source});
                }
                else if (json.Contains("object"))
                {
                    var id = Crop(json, index, "\"id\": \"", "\"");
                    var type = Crop(json, index, "\"type\": \"", "\"");
                    var positionS = Crop(json, index,  "\"position\": [", "]");
                    var rotationS = Crop(json, index,  "\"rotation\": [", "]");
                    var position = ToFloats(positionS).ToVector3();
                    var rotation = ToFloats(rotationS).ToQuaternion();
                    
                    var objectTransform = new ObjectTransform(id, type, position, rotation);
                    tasks.Add(new ObjectTransformTask(objectTransform){Source = Source});
                }
                
                index = json.IndexOf( "{", index + 1);
            }

            json = null;
            return tasks.ToArray();
        }
        
        public void ParseTasks(bool parseBinary = false)
        {
            // Keeps the tasks set by the skeleton, detection and action constructors.
            if (this.Tasks != null) return; // already parsed
            if (parseBinary)
            {
                Convert.FromBase64String(this.json);
                return;
            }

            this.Tasks = ParseJson(this.json);
        }
    }
}
