/*
 * Times named code sections. Each Lap stores the whole milliseconds since the previous Lap, or
 * since construction, under its key, overwriting a repeated key, and restarts the stopwatch. Print
 * logs all entries separated by commas.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace OBDALIO.Unity.SDK {
    public sealed class SpeedTest {
        readonly Stopwatch _stopwatch = Stopwatch.StartNew();
        readonly Dictionary<string, double> _elapsedTimeByKey = new();

        /// <summary>
        /// Empties the entries without restarting the stopwatch.
        /// </summary>
        public void Clear() => _elapsedTimeByKey.Clear();
        public void Lap(string key) {
            _stopwatch.Stop();
            _elapsedTimeByKey[key] = _stopwatch.ElapsedMilliseconds;
            _stopwatch.Restart();
        }
        
        public void Print()
        {
            // ElapsedMilliseconds is whole, so a 12 ms lap named load prints as "load: 12.00".
            Debug.Log(string.Join(", ", _elapsedTimeByKey.Select(p => $"{p.Key}: {p.Value:N2}")));
        }
    }
}
