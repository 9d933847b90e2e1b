/*
 * Plays back a recorded clip of time-stamped keyframes. A loader fills an array of KeyframeCache
 * entries ordered by timeSinceStart, and StartPlaybackLoop starts a background task that walks
 * that array against a Stopwatch scaled by speed. That task queues each due keyframe's tasks, and
 * Unity's Update runs them on the main thread. The loop thread and the public controls share the
 * message index, the clock and the playing, paused and seeking flags; the task queue is the one
 * structure both sides lock. Seek and frame stepping index into the loaded array, so a clip must
 * be loaded before they are called.
 */
using OBDALIO.Unity.SDK.Recorder;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using OBDALIO.GRPC.CVS;

using OBDALIO.Core;
using OBDALIO.Utilities;

namespace OBDALIO.Unity.SDK.Playback {
    /// <summary>
    /// Keeps all playback state in public fields reached through self. The loaders, the seek
    /// methods and the background loop all read and write those same fields.
    /// </summary>
    public sealed class PlaybackManager : Singleton<PlaybackManager>
    {
        /// <summary>
        /// Backing field for CurrentAnimation; only the property setter raises OnAnimationChanged.
        /// </summary>
        private Recorder.Animation _currentAnimation;
        public bool AutoStart = false;
        public string FileName;

        #region AutoProperties
        /// <summary>
        /// Producer/consumer queue: the playback loop enqueues keyframe tasks and Update drains
        /// them. Both sides, and every seek, lock on the queue object itself.
        /// </summary>
        private readonly Queue<KeyframeTask> _keyframeTasks = new Queue<KeyframeTask>();
        /// <summary>
        /// ResetPlayback sets this true, and Stop or the end of a non-looping clip clears it. The
        /// loop runs only while it is true.
        /// </summary>
        public bool _isPlaying;
        public bool _isLoop;
        public bool _isPaused = false;
        /// <summary>
        /// Snapshot of the clock and index taken by Pause and by any seek while paused. While
        /// paused, the loop rewinds to this snapshot whenever it gets ahead.
        /// </summary>
        public double _pausedTimeSeconds;
        public int _pausedMessageIndex;

        public string __file_name;
        /// <summary>
        /// Playback clock in clip seconds. Each pass of the loop adds elapsed wall time multiplied
        /// by speed.
        /// </summary>
        public double _timeSeconds;
        /// <summary>
        /// Index of the last message handed out. The loop first adds the sign of speed and then
        /// reads, so -1 makes the next forward step read element 0.
        /// </summary>
        public int _messageIndex;
        public int _messageCount;
        /// <summary>
        /// Must be in ascending timeSinceStart order. The binary search in Seek, the stepping loops
        /// and MinTime/MaxTime all depend on that order.
        /// </summary>
        public KeyframeCache[] _messasges;
        public double __duration;

        /// <summary>
        /// The sign sets the direction and the magnitude scales the clock. The loop treats 0 like a
        /// pause.
        /// </summary>
        public double speed = 1.0;
        /// <summary>
        /// Start time in clip seconds. ResetPlayback seeks to it when it is positive and a clip is
        /// loaded.
        /// </summary>
        public double offset;

        public bool log_keyframes = false;
        public bool draw_frame_label = false;
        /// <summary>
        /// Set to this in the constructor. The methods go through it, so self and this refer to the
        /// same state.
        /// </summary>
        public PlaybackManager self;
        public Text LoadingText;
        [Tooltip("Gets or sets the maximum number of keyframe to process per single Unity Update")]
        public int MaxKeyframePerUpdate = 250;
        #endregion

        #region FunctionProperties
        public int FrameCount => _messageCount;
        public bool IsAnimationLoaded => _messageCount > 0;

        /// <summary>
        /// Passed to KeyframeCache.ParseTasks when the loop prepares a keyframe.
        /// </summary>
        public bool ParseBinary = false;
        public bool PreloadCache = false;

        public Recorder.Animation CurrentAnimation
        {
            get => _currentAnimation;
            set
            {
                // Comparison is by reference, so assigning the instance already held, or null over
                // null, raises no event.
                if (ReferenceEquals(_currentAnimation, value))
                    return;
                var oldValue = _currentAnimation;
                _currentAnimation = value;
                OnAnimationChanged?.Invoke(this, (oldValue, value));
            }
        }

        /// <summary>
        /// MinTime and MaxTime are the first and last entries of the sorted array, and 0 when no
        /// array is loaded or it is empty.
        /// </summary>
        public double MinTime => _messasges?.FirstOrDefault()?.timeSinceStart ?? 0;
        public double MaxTime => _messasges?.LastOrDefault()?.timeSinceStart ?? 0;

        /// <summary>
        /// Playback window in clip seconds. The loaders set it to the whole clip. The loop ends or
        /// loops once the next message falls outside it, and ResetPlayback starts from MinRange, or
        /// from MaxRange in reverse.
        /// </summary>
        public double MinRange = 0;
        public double MaxRange = 0;

        /// <summary>
        /// While true, the loop keeps yielding 120 Hz sleeps instead of stepping, so it never reads
        /// the index in the middle of a seek.
        /// </summary>
        private bool _isSeeking;
        #endregion

        #region Delegates
        public event EventHandler<(Recorder.Animation OldAnimation, Recorder.Animation NewAnimation)> OnAnimationChanged;
        public event EventHandler OnClipLoaded;
        public event EventHandler OnReachedEnd;
        #endregion
        
        [Range(1, 64)]
        public int ParsingThreads = 4;
        public int EstimateFrameCount = 100;

        /// <summary>
        /// Reused buffer: Update copies the queue into it under the lock and runs the tasks after
        /// releasing the lock.
        /// </summary>
        List<KeyframeTask> _tasks = new List<KeyframeTask>(64);

        public PlaybackManager()
        {
            self = this;
        }

        /// <summary>
        /// Optimized for files where messages are in order
        /// Order message file if they are not
        /// </summary>
        public void ResetPlayback()
        {
            // The playback thread enqueues under this lock.
            lock (_keyframeTasks) _keyframeTasks.Clear();
            // Playback counts as running from here on, even before a clip arrives. Stop therefore
            // clears the flag only after calling this, and the seek and pause checks pass during a
            // load.
            self._isPlaying = true;
            // begin playback
            // if playing reverse, set index and time to last message
            if (self.speed >= 0)
            {
                // -1 so that the loop's first forward increment reads element 0.
                self._messageIndex = -1;
                self._timeSeconds = this.MinRange;
            }
            else
            {
                // One past the end, so that the first reverse decrement reads the last element.
                self._messageIndex = self._messasges.Length;
                self._timeSeconds = this.MaxRange;
            }

            // A loaded clip starts at its positive offset; at 0 it starts where the lines above
            // put it.
            if (self.offset > 0 && self._messasges?.Length > 0)
                self.Seek(self.offset);
        }

        /// <summary>
        /// Seek to next keyframe
        /// </summary>
        public bool NextFrame()
        {
            _isSeeking = true;
            lock (_keyframeTasks) _keyframeTasks.Clear();
            if (!self._isPlaying)
            {
                this.LogError(
                    "Cannot seek while not playing. Start playback before calling seek.", nameof(NextFrame));
                _isSeeking = false;
                return false;
            }

            // if forward, increment until next time is greater than current time
            if (self._isPaused) self._timeSeconds = self._pausedTimeSeconds;
            // Moves forward past every message at or before the clock, stopping at the last
            // element. For times [0, 0.1, 0.2], index 0 and clock 0.1, it ends at 2; the index
            // then drops to 1 and the clock becomes 0.2, so the loop next emits the 0.2 message
            // straight away.
            while (self._messageIndex < self._messasges.Length - 1 && // control for end of file
                (self._messageIndex < 0 || self._messasges[self._messageIndex].timeSinceStart <= self._timeSeconds))
                self._messageIndex++;

            // Step back one so the loop's increment lands on the message just found.
            self._messageIndex--;

            // The clock jumps to that message's time so the loop does not wait for it; Math.Min
            // keeps the read inside the array at the end of the clip.
            self._timeSeconds = self._messasges[Math.Min(self._messasges.Length - 1, self._messageIndex + 1)].timeSinceStart;
            if (self._isPaused)
            {
                self._pausedTimeSeconds = self._timeSeconds;
                self._pausedMessageIndex = self._messageIndex;
            }
            _isSeeking = false;
            
            return true;
        }

        /// <summary>
        /// Seek to previous keyframe
        /// </summary>
        public bool PrevFrame()
        {
            _isSeeking = true;
            lock (_keyframeTasks) _keyframeTasks.Clear();
            if (!self._isPlaying)
            {
                this.LogError(
                    "Cannot seek while not playing. Start playback before calling seek.",
                    nameof(PrevFrame));
                _isSeeking = false;
                return false;
            }

            // if reversed, decrement until next time is less than current time
            if (self._isPaused) self._timeSeconds = self._pausedTimeSeconds;
            // Moves back past every message at or after the clock. For times [0, 0.1, 0.2], index
            // 2 and clock 0.2, it stops at 1 and the clock becomes 0.1.
            while (self._messageIndex >= 0 &&
                self._messasges[self._messageIndex].timeSinceStart >= self._timeSeconds)
                self._messageIndex--;
            // Math.Max covers the index reaching -1, which pins the clock to the first message.
            self._timeSeconds = self._messasges[Math.Max(0, self._messageIndex)].timeSinceStart;
            // Backs up past every message sharing the new timestamp. In the example above the
            // index ends at 0, so the loop's next step emits the whole 0.1 group from its first
            // member.
            while (self._messageIndex >= 0 && 
                self._messasges[self._messageIndex].timeSinceStart == self._timeSeconds)
                self._messageIndex--;

            if (self._isPaused)
            {
                self._pausedTimeSeconds = self._timeSeconds;
                self._pausedMessageIndex = self._messageIndex;
            }
            _isSeeking = false;

            return true;
        }

        /// <summary>
        /// Seek to specific time. Searches for time in log, no ordering required.
        /// Returns actual time after arriving at seek
        /// </summary>
        public double Seek(double seekTime)
        {
            _isSeeking = true;
            try
            {
                lock (_keyframeTasks) _keyframeTasks.Clear();
                if (!self._isPlaying)
                {
                    this.LogError(
                        "Cannot seek while not playing. Start playback before calling seek.",
                        nameof(Seek));
                    return self._timeSeconds;
                }

                // if time is less than start time, reset to right after the first message
                if (seekTime <= self._messasges[0].timeSinceStart)
                {
                    self._messageIndex = -1;
                    self._timeSeconds = self._messasges[0].timeSinceStart;
                }
                // if time is greater than end time, reset right before the last message
                else if (seekTime >= self._messasges.Last().timeSinceStart)
                {
                    // A time at or past the last message parks on the last element, so the loop's
                    // next forward step runs into the end-of-clip handling.
                    self._messageIndex = self._messasges.Length - 1;
                    self._timeSeconds = self._messasges.Last().timeSinceStart;
                }
                else
                {
                    // Do binary search to find relevant index
                    int lo = 0;
                    // The search covers the whole array, but seekTime lies strictly between the
                    // first and last times here. At mid equal to the last index the first test is
                    // already false, so mid + 1 is never read.
                    int hi = self._messageCount - 1;
                    
                    bool found = false;

                    while (lo <= hi && !found)
                    {
                        int mid = (lo + hi) / 2;
                        // Check if x is present at mid
                        if (self._messasges[mid].timeSinceStart <= seekTime && seekTime < self._messasges[mid + 1].timeSinceStart) 
                        {
                            // mid - 1 so the loop's next increment emits message mid.
                            self._messageIndex = mid - 1;
                            self._timeSeconds = self._messasges[mid].timeSinceStart;
                            found = true;
                        }
                        // If x greater, ignore left half
                        else if (seekTime < self._messasges[mid].timeSinceStart)
                            hi = mid - 1;

                        // If x is smaller, ignore right half
                        else
                            lo = mid + 1;
                    }
                }

                // reduce index so MoveNext lands on seektime
                while (self._messageIndex >= 0 && self._messageIndex < self._messasges.Length - 1 && self._messasges[self._messageIndex].timeSinceStart == self._messasges[self._messageIndex + 1].timeSinceStart)
                {
                    self._messageIndex--;
                }

                if (self._isPaused)
                {
                    self._pausedTimeSeconds = self._timeSeconds;
                    self._pausedMessageIndex = self._messageIndex;
                }
            } finally
            {
                _isSeeking = false;
            }
            return self._timeSeconds;
        }


        /// <summary>
        /// The loaders reset before they load; the loaded clip is reset again here, so it starts
        /// at its own first keyframe or offset.
        /// </summary>
        private void StartPlaybackLoop()
        {
            // Resets a second time with the new array in place, then runs the loop on a
            // thread-pool task that sleeps with Thread.Sleep.
            self.ResetPlayback();
            Task.Factory.StartNew(PlaybackTask);
        }

        private IEnumerator PlaybackCoroutine()
        {
            // Runs the same step sequence as a Unity coroutine, turning the yielded milliseconds
            // into seconds for WaitForSeconds.
            foreach (var sleepTime in PlaybackLoopCoroutine())
                yield return new WaitForSeconds(sleepTime / 1000f);
        }

        /// <summary>
        /// Coroutine playback method
        /// </summary>
        private void PlaybackTask()
        {
            // The yielded milliseconds are rounded, so the 8.333 ms step sleeps 8 ms.
            foreach (var sleepTime in PlaybackLoopCoroutine())
                Thread.Sleep((int)Math.Round(sleepTime));
        }

        /// <summary>
        /// Synchronize Unity time to recorded timing
        /// </summary>
        IEnumerable<float> PlaybackLoopCoroutine()
        {
            this.Log($"Starting playback loop on file: {self.__file_name}",
                nameof(PlaybackLoopCoroutine));
            Stopwatch watch = Stopwatch.StartNew();

            const float minSleepTimeMS = 8.333333f;
            const int maxSleepTime = 1;

            KeyframeCache message = null;
            // Baseline wall time; each clock advance adds only the time since the last reading.
            float measured = (float)watch.Elapsed.TotalSeconds;
            while (self._isPlaying) // leave true
            {
                // update time, wait for message time to catch up. yield to Unity.
                do
                {
                    // Each message costs at least one 120 Hz yield, and the loop keeps yielding
                    // while a seek is in progress.
                    yield return minSleepTimeMS; // 120hz

                } while (_isSeeking);

                int sign = Math.Sign(self.speed);
                self._messageIndex += sign;

                // Check if finished
                if (self._messageIndex >= self._messageCount ||
                    self._messageIndex < 0 ||
                    this.MinRange > self._messasges[self._messageIndex].timeSinceStart || self._messasges[self._messageIndex].timeSinceStart > this.MaxRange)
                {
                    // Raised on whatever thread runs the loop, which is a background task when
                    // started by StartPlaybackLoop.
                    this.OnReachedEnd?.Invoke(this, EventArgs.Empty);
                    
                    if (self._isLoop)
                    {
                        // A paused looping clip stays past its end without rewinding until it is
                        // resumed.
                        if (self._isPaused)
                            continue;
                        self.ResetPlayback();
                        continue;
                    }
                    self._isPlaying = false;
                    this.Log($"Playback completed on file: {self.__file_name}",
                        nameof(PlaybackLoopCoroutine));
                    break;
                }

                // get current message
                var messageIndex = self._messageIndex;
                message = self._messasges[messageIndex];
                var timeSeconds = message.timeSinceStart;
                
                // if playback is paused, reset playback position then hold in a seek state
                if (self._isPaused || self.speed == 0)
                {
                    // Paused or speed 0: once the next message lies beyond the snapshot time plus
                    // speed / 60 in the direction of travel, index and clock go back to the
                    // snapshot. The baseline is reset so the paused wall time is not added later.
                    // At speed 0 the sign is 0, the test reads 0 > 0, and the same message is
                    // queued again on each pass.
                    if (timeSeconds * sign > sign * (self._pausedTimeSeconds + self.speed /60f) )
                    {
                        this._messageIndex = this._pausedMessageIndex;
                        this._timeSeconds = this._pausedTimeSeconds;
                        measured = (float)watch.Elapsed.TotalSeconds;
                        yield return minSleepTimeMS; // 120hz
                        continue;
                    }
                    
                }

                // Negative speed runs the clock backwards; at speed 2, 10 ms of wall time adds
                // 0.02 s.
                var elapsed = ((float)watch.Elapsed.TotalSeconds - measured) * self.speed;
                measured = (float)watch.Elapsed.TotalSeconds;
                self._timeSeconds += elapsed;

                // wait for message time if elapsed time < message time
                while (sign * timeSeconds > sign * self._timeSeconds)
                {
                    // Re-read on each wait so that a change of direction during the wait takes
                    // effect.
                    sign = Math.Sign(self.speed);
                    // Sleeps are capped at 1 ms, so a message 5 ms ahead is awaited in 1 ms steps.
                    // Gaps that round to 0 just re-read the clock.
                    var sleepTime = Mathf.Clamp(
                        (int) Math.Round(1000 * sign * (timeSeconds - self._timeSeconds)),
                        0, maxSleepTime);
                    if (sleepTime > 0)
                    {
                        yield return sleepTime;
                    }
                    // if reversed, decrement until next message is less than elapsed timing
                    elapsed = ((float)watch.Elapsed.TotalSeconds - measured) * self.speed;
                    measured = (float)watch.Elapsed.TotalSeconds;
                    self._timeSeconds += elapsed;

                    // Stop ends the loop here too, or it would wait out the rewound clock and
                    // then run on beside the next playback.
                    if (!self._isPlaying)
                        yield break;
                    // break while loop if seek has changed playback index
                    if (self._isPlaying && messageIndex != self._messageIndex)
                        break;
                }

                if (self.log_keyframes)
                {
                    this.Log("JSON: " + message.json, nameof(PlaybackLoopCoroutine));
                }

                lock (_keyframeTasks)
                {
                    // Drops the oldest tasks before adding new ones, so a stalled Update cannot
                    // grow the queue past the cap plus one keyframe's tasks.
                    while (_keyframeTasks.Count > MaxKeyframePerUpdate)
                        _keyframeTasks.Dequeue();

                    // queue tasks from keyframe
                    message.ParseTasks(this.ParseBinary);
                    
                    // Enqueues under the same lock Update drains with, so Update never sees half a
                    // keyframe's tasks.
                    message.Tasks.ForEach(_keyframeTasks.Enqueue, true);
                }
                if (!self._isPlaying)
                {
                    break;
                }
            }
        }

        public IEnumerator Load(Stream[] fileStreams, CancellationTokenSource cancellationToken = null, Action<string, float> onProgress = null, IKeyframeSource[] sources = null, bool isGrpcBinary = false)
        {
            // Picks the loader by file format: length-prefixed protobuf records or JSON text.
            if (isGrpcBinary)
            {
                return LoadGrpcBinary(fileStreams, cancellationToken, onProgress, sources);
            }
            else
            {
                return LoadJsonText(fileStreams, cancellationToken, onProgress, sources);
            }
        }

        public IEnumerator LoadJsonText(Stream[] fileStreams, CancellationTokenSource cancellationToken = null,
            Action<string, float> onProgress = null, IKeyframeSource[] sources = null)
        {
            // signal coroutine to stop reading and playing
            // signal loop to terminate

            if (self._isPlaying)
            {
                // Stops any running loop first so two loops never share the state.
                Stop();
            }

            // reset indices
            self._isLoop = true;
            // Runs against the previous array; the real positioning happens in StartPlaybackLoop
            // once the new array is in place.
            self.ResetPlayback();

            // The total byte size of all streams is used to estimate the list capacity and is
            // passed to the parser.
            long size = fileStreams.Sum((fs) => fs.Length);
            long count = KeyframeParser.EstimateKeyframeCount(size);
            var keyframes = new List<KeyframeCache>((int) count);

            // begin new read loop
            yield return KeyframeParser.ParseAsync(fileStreams, (int)size, keyframes, cancellationToken?.Token, onProgress, sources);

            // On cancellation the previous array and counts stay in place, and no loop is started.
            if (cancellationToken?.Token.IsCancellationRequested == true)
                yield break;

            // Taken in the order the parser produced; unlike the binary loader there is no sort
            // here, so the parser's output must already be in time order.
            self._messasges = keyframes.ToArray();
            self._messageCount = self._messasges.Length;
            self.__duration = MaxTime - MinTime;
            this.MinRange = MinTime;
            this.MaxRange = MaxTime;
            this.StartPlaybackLoop();
            this.OnClipLoaded?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerator LoadGrpcBinary(Stream[] fileStreams, CancellationTokenSource cancellationToken = null, Action<string, float> onProgress = null,
            IKeyframeSource[] sources = null)
        {
            // signal coroutine to stop reading and playing
            // signal loop to terminate

            if (self._isPlaying)
            {
                Stop();
            }

            long totalSize = fileStreams.Sum(fs => fs.Length);

            // A bag because many parser tasks add at once; it keeps no order, hence the sort
            // further down.
            var keyframes = new ConcurrentBag<KeyframeCache>();

            float readProgress = 0f;
            float parseProgress = 0f;
            bool isMerging = fileStreams.Length > 1;

            this.Log("Loading GRPC binary data from file streams.", nameof(LoadGrpcBinary));
            float keyframeCount = 0f;
            var token = cancellationToken?.Token ?? CancellationToken.None;

            int parsedKeyframes = 0;
            // Runs on the parser tasks: it unwraps one record by its message type and adds at most
            // one keyframe.
            Action<byte[]> parseBytes = bytes =>
            {
                parsedKeyframes++;
                parseProgress = keyframeCount > 0 ? parsedKeyframes / keyframeCount : 0;

                string nameSuffix = string.Empty;


                // parse the wrapped message from the data and unpack it by its type
                var reply = AnyWrapper.Parser.ParseFrom(bytes);
                if (reply.Any.Is(SkeletonReply.Descriptor))
                {
                    var skelReply = reply.Any.Unpack<SkeletonReply>();
                    if (isMerging)
                        skelReply.Id += nameSuffix;
                    keyframes.Add(new KeyframeCache(new Skeleton(skelReply), skelReply.CaptureTime));
                }
                else if (reply.Any.Is(ObjectDetectionReply.Descriptor))
                {
                    var objReply = reply.Any.Unpack<ObjectDetectionReply>();
                    // Object detection replies with neither items nor markers add no keyframe.
                    if (objReply.Items.Any() || objReply.Markers.Any())
                    {
                        if (isMerging)
                        {
                            foreach(var marker in objReply.Markers)
                                marker.Id += nameSuffix;
                            foreach(var item in objReply.Items)
                                item.Id += nameSuffix;
                        }

                        keyframes.Add(new KeyframeCache(objReply, objReply.CaptureTime));
                    }
                }

            };
            
            // Hand-off between the single reader task and the parser tasks.
            var readBytes = new BlockingCollection<byte[]>();
            var readTask = Task.Run(() =>
            {
                // Add the GRPC binary data to the list of keyframes from multiple sources that are being parsed in parallel
                Parallel.ForEach(fileStreams, (stream) =>
                {
                    var reader = new BinaryReader(stream);
                    // Each record is a little-endian Int32 length followed by that many bytes,
                    // read until the stream ends or cancellation.
                    while (stream.Position < stream.Length && !token.IsCancellationRequested)
                    {
                        int size = reader.ReadInt32();
                        readBytes.Add(reader.ReadBytes(size));
                        keyframeCount++;
                        // Overwritten by whichever stream read last, so with several files it
                        // reflects only one of them.
                        readProgress = ((float)stream.Position + 1) / stream.Length;
                    }
                });
                // Marking the collection complete lets the parser loops end once it is drained;
                // the continuation marks it too when a file cut short makes the reader throw.
                readBytes.CompleteAdding();
            }).ContinueWith(_ => readBytes.CompleteAdding());

            var tasks = new Task[Environment.ProcessorCount];
            for (int i = 0; i < tasks.Length; i++)
            {
                tasks[i] = Task.Factory.StartNew(() =>
                {
                    // IsCompleted turns true only after CompleteAdding and once the collection is
                    // empty. TryTake does not wait, so each task polls until then.
                    while (!readBytes.IsCompleted && !token.IsCancellationRequested)
                    {
                        if (readBytes.TryTake(out var bytes))
                        {
                            parseBytes(bytes);
                        }
                    }
                }, TaskCreationOptions.LongRunning);
            }

            // The coroutine yields once per Unity frame while reporting progress, so the main
            // thread is never blocked on the background work.
            while (!readTask.IsCompleted && !token.IsCancellationRequested)
            {
                onProgress?.Invoke("Reading File", readProgress);
                yield return null;
            }

            while (tasks.Any(t => !t.IsCompleted) && !token.IsCancellationRequested)
            {
                onProgress?.Invoke("Parsing File", parseProgress);
                yield return null;
            }

            if (cancellationToken?.Token.IsCancellationRequested == true)
                yield break;

            // Reset happens before the array is replaced; StartPlaybackLoop resets again once the
            // new array is in place.
            self._isLoop = true;
            self.ResetPlayback();
            self._messasges = keyframes.ToArray();

            // use main thread to ensure large memory block doesn't taker more time than allowed
            onProgress?.Invoke("Sorting", parseProgress);

            yield return null;
            // Sort the messages by time
            Array.Sort(self._messasges, (a, b) => a.timeSinceStart.CompareTo(b.timeSinceStart));

            onProgress?.Invoke("Sorting Completed.", parseProgress);
            yield return null;

            // normalize to start at zero
            if (self._messasges.Length > 0)
            {
                double offset = self._messasges[0]
                    .timeSinceStart;
                for (var i = 0; i < self._messasges.Length; i++)
                {
                    self._messasges[i].timeSinceStart -= offset;
                }
            }

            self._messageCount = self._messasges.Length;
            self.__duration = MaxTime - MinTime;
            this.MinRange = MinTime;
            this.MaxRange = MaxTime;
            this.StartPlaybackLoop();
            this.OnClipLoaded?.Invoke(this, EventArgs.Empty);
        }



        /// <summary>
        /// Loads a Resources text asset by writing its text into a MemoryStream and running the
        /// same JSON parser as LoadJsonText.
        /// </summary>
        private IEnumerator LoadKeyframes(TextAsset txt)
        {
            string fileContents = txt.text;
            // read all json messages from file
            var keyframes = new List<KeyframeCache>();

            // The size passed on is the string length in characters, not the stream's byte count.
            long size = fileContents.Length;
            
            var reader = new StringReader(fileContents);
            fileContents = null; // release memory
            yield return null;

            MemoryStream stream = new MemoryStream();
            TextWriter writer = new StreamWriter(stream);
            writer.Write(txt.text);
            writer.Flush();
            stream.Position = 0;
            Stream[] asArray = new[] { stream };
            // The list is filled by the parser and becomes the clip afterwards; there is no
            // cancellation on this path.
            yield return KeyframeParser.ParseAsync(asArray, (int)size, keyframes);
            stream.Dispose();


            self._messasges = keyframes.ToArray();
            self._messageCount = self._messasges.Length;
            self.__duration = MaxTime - MinTime;
            this.MinRange = MinTime;
            this.MaxRange = MaxTime;
            StartPlaybackLoop();

            this.OnClipLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Play(string file_name, bool loop = false)
        {
            // ResetPlayback below sets _isPlaying, so a second call before the asset finishes
            // loading is also refused.
            if (self._isPlaying)
            {
                this.LogError(
                    "Cannot playback while playing. Stop playback before calling start_playback.",
                    nameof(Play));
                return;
            }

            self._isLoop = loop;
            self.__file_name = file_name;
            
            self.ResetPlayback();

            // read all json messages from file
            var request = Resources.LoadAsync<TextAsset>(file_name);
            // The keyframes load only after the asset request completes, in a coroutine started on
            // this component.
            request.completed += (obj) => StartCoroutine(LoadKeyframes(request.asset as TextAsset));
        }

        public void Play(Recorder.Animation anim, bool loop = false)
        {
            // Stop clears _isPlaying, so this method replaces a running clip instead of refusing.
            if (self._isPlaying)
                Stop();

            if (self._isPlaying)
            {
                this.LogError(
                    "Cannot playback while playing. Stop playback before calling start_playback.",
                    nameof(Play));
                return;
            }

            this.CurrentAnimation = anim;
            self._isLoop = loop;
            self.__file_name = anim.Name;
            this.FileName = anim.Name;
            this.ResetPlayback();

            // read all json messages from file
            if (anim.PlaybackKeyeframes is not null)
            {
                // Prebuilt keyframes are used as they are, without sorting or rebasing.
                self._messasges = anim.PlaybackKeyeframes;
            } else
            {

            var keyframes = anim.Skeletons.Select(s => new KeyframeCache(s)).ToList<KeyframeCache>();
            var objs = anim.ObjectDetections.Select(od => new KeyframeCache(od)).ToList();
            keyframes.AddRange(objs);
            // Skeletons and detections are merged and sorted by absolute time, then rebased on the
            // first: times 10.0 and 10.2 become 0 and 0.2.
            keyframes.Sort((a, b) => a.time.CompareTo(b.time));

            var start = keyframes[0].time;
            for (int i = 0; i < keyframes.Count; i++)
            {
                keyframes[i].timeSinceStart = keyframes[i].time - start;
            }

            self._messasges = keyframes.ToArray();
            }
            self._messageCount = self._messasges.Length;
            self.__duration = MaxTime - MinTime;
            this.MinRange = MinTime;
            this.MaxRange = MaxTime;
            StartPlaybackLoop();
            this.OnClipLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Pause playback. Returns whether playback is paused.
        /// </summary>
        public bool Pause()
        {
            if (!self._isPlaying)
            {
                this.LogError(
                    "Cannot pause while not playing. Start playback before calling pause.",
                    nameof(Pause));
                return self._isPaused; // not paused
            }

            // The loop rewinds to this snapshot whenever it runs ahead, so the position holds
            // until Resume.
            self._isPaused = true;
            self._pausedTimeSeconds = self._timeSeconds;
            self._pausedMessageIndex = self._messageIndex;

            return self._isPaused; // paused
        }

        /// <summary>
        /// Resume playback. Returns whether playback is paused.
        /// </summary>
        public bool Resume()
        {
            if (!self._isPaused)
            {
                this.LogError(
                    "Cannot resume while not paused. Pause playback before calling resume.",
                    nameof(Resume));
                return !self._isPaused;
            }
            // Only clears the flag; the loop reset its baseline while holding, so the clock
            // carries on from the snapshot.
            self._isPaused = false;

            return !self._isPaused;
        }

        private void OnDestroy()
        {
            // Stops the loop when the component is destroyed, since the background task only ends
            // once _isPlaying is false.
            if (_isPlaying)
            {
                Stop();
            }
        }

        /// <summary>
        /// Stop playback. Returns whether playback is running.
        /// </summary>
        /// <returns>Playback running</returns>
        public bool Stop()
        {
            if (!self._isPlaying)
            {
                this.LogError(
                    "Cannot stop playback. Playback is not running.",
                    nameof(Stop));
                return !self._isPlaying;
            }

            self._isLoop = true;

            // The reset clears queued tasks and rewinds the position; it also sets _isPlaying,
            // which the next line clears.
            self.ResetPlayback();

            // signal coroutine to stop reading and playing
            // signal loop to terminate
            self._isPlaying = false;
            self._isPaused = false;

            // Blocks the caller for 250 ms, far longer than the loop's 8 ms yield, so a running
            // loop has seen _isPlaying false before a new load starts another.
            Task.Delay(250).Wait();

            CurrentAnimation = null;
            return !self._isPlaying;
        }

        public void Start()
        {
            // Auto-start always loops and loads FileName through Resources.
            if (AutoStart)
                Play(FileName, true);
        }

        public void Update()
        {
            // Nothing is drained until a SkeletonConsumer instance exists; in the meantime the
            // loop's own trimming keeps the queue bounded.
            if (!SkeletonConsumer.Instance)
                return;

            // drop keyframes to avoid a large buffer
            if (_keyframeTasks.Count > MaxKeyframePerUpdate)
            {
                this.Log($"{GetType().Name}.PlaybackLoop(): Skipping keyframes because of backlog larger than {MaxKeyframePerUpdate} requests",
                    nameof(Update));
                lock (_keyframeTasks)
                    while (_keyframeTasks.Count > MaxKeyframePerUpdate)
                        _keyframeTasks.Dequeue();
            }
            
            // execute all actions in the update loop
            _tasks.Clear();
            // Swaps the queue out under the lock and runs the tasks afterwards, so slow tasks
            // never hold up the producer thread.
            lock (_keyframeTasks)
            {
                _tasks.AddRange(_keyframeTasks);
                _keyframeTasks.Clear();
            }
            foreach (var todo in _tasks)
            {
                todo.Execute();
            }
        }
    }
}
