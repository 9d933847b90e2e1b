/*
 * Base class giving each MonoBehaviour subclass T a static Instance and logging helpers. Instance
 * is set in the constructor, so it refers to the most recently constructed T. The helpers prefix
 * messages with the runtime type and calling member, then forward them to UnityThread.Log.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace OBDALIO.Unity.SDK {
    public abstract class Singleton<T> : MonoBehaviour where T : Singleton<T> {
        // ReSharper disable once InconsistentNaming
        public static T Instance { get; private set; }

        public Singleton() {
            Instance = this as T;
        }

        string GetLogHeader(string caller) {
            return $"{GetType().Name}.{caller}()";
        }

        protected void Log(string s, [CallerMemberName] string caller = "") {
            UnityThread.Log.Info($"{GetLogHeader(caller)}: {s}");
        }

        /// <summary>
        /// Example: LogError("x") called from Start in a class Foo logs "Failed in Foo.Start().
        /// Error: x".
        /// </summary>
        protected void LogError(string s, [CallerMemberName] string caller = "") {
            UnityThread.Log.Error($"Failed in {GetLogHeader(caller)}. Error: {s}");
        }
        
        protected void LogWarning(string s, [CallerMemberName] string caller = "") {
            UnityThread.Log.Warning($"{GetLogHeader(caller)}: {s}");
        }
    }
}
