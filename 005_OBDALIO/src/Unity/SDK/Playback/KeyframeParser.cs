/*
 * Turns tab-separated keyframe text from one or more streams into KeyframeCache objects sorted by
 * timeSinceStart. Parse chains three stages through two BlockingCollections. A producer reads
 * non-empty lines; parallel caching workers build KeyframeCache objects and skip lines that throw;
 * a final stage moves results into the list under a lock and reports progress. The first two
 * stages each call CompleteAdding when done, which lets the next stage stop. ParseAsync runs Parse
 * off the main thread for a coroutine caller.
 */
namespace OBDALIO.Unity.SDK.Playback
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    public static class KeyframeParser
    {
        const long AverageKeyframeTextLength = 1700;

        /// <summary>
        /// Works from the character count, so 17000 characters gives 10 frames and anything under
        /// 1700 gives 0.
        /// </summary>
        public static long EstimateKeyframeCount(long length)
        {
            return length / AverageKeyframeTextLength;
        }

        /// <summary>
        /// Parse runs on a thread pool task that appends its results to keyframes from that thread.
        /// The coroutine yields once per frame until the task completes, so read keyframes only
        /// after the coroutine ends.
        /// </summary>
        public static IEnumerator ParseAsync(Stream[] fileStreams, int length, List<KeyframeCache> keyframes, CancellationToken? token = null,  Action<string, float> onProgress = null, IKeyframeSource[] sources = null)
        {
            var parsingTask = Task.Factory.StartNew(() =>
            {
                keyframes.AddRange(Parse(fileStreams, length, token, onProgress, sources));
            });
            while (parsingTask.IsCompleted == false)
            {
                yield return null;
            }
        }

        public static List<KeyframeCache> Parse(Stream[] fileStreams, int length, CancellationToken? token = null, Action<string, float> onProgress = null, IKeyframeSource[] sources = null)
        {
            Action<string> log = Console.WriteLine;
            log($"Starting to parse file with {length} characters");
            var cancelToken = token ?? CancellationToken.None;
            var keyframes = new List<KeyframeCache>();
            var lines = new BlockingCollection<Tuple<string, IKeyframeSource>>();
            var cachedKeyframes = new BlockingCollection<KeyframeCache>();
            // At least 2, so each worker stage below gets at least one worker; with 8 processors
            // each stage runs 4.
            var maxThreadCount = Math.Max(2, Environment.ProcessorCount);
            // Used only as the progress denominator; when it is 0, the float division reports
            // infinity.
            var estimatedFrames = EstimateKeyframeCount(length);
            var cachingTask = Task.Factory.StartNew(() =>
            {
                Parallel.For(0, Math.Max(1, maxThreadCount / 2), _ =>
                {
                    try
                    {
                        Tuple<string, IKeyframeSource> line;
                        // Returns false once the producer has completed and the queue is empty, or
                        // after the long timeout. Cancellation throws, and the outer catch logs
                        // it.
                        while (lines.TryTake(out line, millisecondsTimeout: 1000000, cancellationToken: cancelToken))
                        {
                            KeyframeCache kf;
                            try
                            {
                                kf = new KeyframeCache(line.Item1)
                                {
                                    Source = line.Item2
                                };
                            }
                            catch (Exception e)
                            {
                                log?.Invoke("Skipping unparsable line. Error: " + e.Message);
                                continue;
                            }
                            cachedKeyframes.Add(kf);
                        }

                        log?.Invoke($"consumer number of lines {lines.Count}");
                    }
                    catch (Exception e)
                    {
                        log?.Invoke($"Failed in lineConsumer. Error: " + e.Message);
                    }
                });
                // Runs only after every caching worker has returned, so the last stage sees
                // completion only once all parsed keyframes are queued.
                cachedKeyframes.CompleteAdding();
            });

            var lineConsumer = Task.Factory.StartNew(() =>
            {
                Parallel.For(0, Math.Max(1, maxThreadCount / 2), _ =>
                {
                    try
                    {
                        var chunkTimer = Stopwatch.StartNew();
                        var avgTimes = new List<float>();
                        while (cachedKeyframes.IsCompleted == false && cancelToken.IsCancellationRequested == false)
                        {
                            var iterationTimer = Stopwatch.StartNew();
                            var kf = cachedKeyframes.Take();
                            lock (keyframes)
                            {
                                keyframes.Add(kf);
                                // Progress is the share of the estimate reached; it can pass 1
                                // when lines are shorter than the estimate assumes.
                                onProgress?.Invoke("Adding", (float)keyframes.Count / estimatedFrames);
                            }

                            iterationTimer.Stop();
                            avgTimes.Add((float)iterationTimer.Elapsed.TotalMilliseconds);
                        }

                        chunkTimer.Stop();
                        log?.Invoke(
                            $"consumer number of keyframes {keyframes.Count} in {chunkTimer.Elapsed.TotalMilliseconds}ms with avg per frame: {avgTimes.Average()}");
                    }
                    catch (Exception e)
                    {
                        log?.Invoke($"Failed in keyframeConsumer. Error: " + e.Message);
                    }
                });
            });

            var producer = Task.Factory.StartNew(() =>
            {
                var task = string.Empty;
                for (var fileI = 0; fileI < fileStreams.Length && cancelToken.IsCancellationRequested == false; fileI++)
                {
                    // Stream i is paired with sources[i]; a null or too-short sources array leaves
                    // the source null.
                    var source = sources != null && sources.Length > fileI ? sources[fileI] : null;
                    using (var reader = new StreamReader(fileStreams[fileI]))
                        while ((task = reader.ReadLine()) != null && cancelToken.IsCancellationRequested == false)
                        {
                            if (task.Trim() == string.Empty) continue;
                            lines.Add(new Tuple<string, IKeyframeSource>(task, source));
                        }
                }

                log?.Invoke($"producer number of lines {lines.Count}");
                lines.CompleteAdding();
            });
            // The producer and caching stages are awaited first; the last stage ends once
            // cachedKeyframes is completed and drained.
            Task.WaitAll(new[] { producer, cachingTask}, cancelToken);
            Task.WaitAll(new[] { lineConsumer}, cancelToken);
            log?.Invoke($"total number of lines {lines.Count}");
            // Workers add in arbitrary order, so sorting restores time order; List.Sort is
            // unstable, so keyframes with equal timeSinceStart may swap.
            keyframes.Sort((KeyframeCache a, KeyframeCache b) => a.timeSinceStart.CompareTo(b.timeSinceStart));
            return keyframes;
        }

        
    }
}
