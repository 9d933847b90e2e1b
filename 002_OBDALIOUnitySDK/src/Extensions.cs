/*
 * Static helpers: a field-based hash combiner, adapter wrappers that log an incoming protobuf
 * request and then run a getter or setter, and conversions between arrays, objects and protobuf
 * ByteStrings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using OBDALIO.Core;

using Google.Protobuf;
using Google.Protobuf.Collections;


namespace OBDALIO.Unity.SDK
{
    public static class Extensions 
    {
		public static int GetHashCode(this object a, params object[] fields )
        {
			// Seeds with 17 and folds in each field as hash * 23 plus that field's hash code. For
			// two fields with hash codes 1 and 2, the result is (17*23+1)*23+2 = 9018.
			int hash = 17;
			foreach (var f in fields)
			{
				hash = hash * 23 + f?.GetHashCode() ?? 17;
			}
			return hash;
        }

        /// <summary>
        /// Logs the request, then runs getFunc synchronously and wraps its value in a completed
        /// task. The compiler fills caller with the calling member's name.
        /// </summary>
        internal static Task<T> Get<T>(this IAdapter adapter, IMessage msg, Func<T> getFunc, [CallerMemberName] string caller = null)
        {
            adapter.Log(msg, caller);
            return Task.FromResult(getFunc());
        }

        /// <summary>
        /// Logs before awaiting, so the log line appears even when setTask faults. The fault then
        /// passes on to the returned task.
        /// </summary>
        internal async static Task<Empty> Set(this IAdapter adapter, IMessage msg, Task setTask, [CallerMemberName] string caller = null)
        {
            adapter.Log(msg, caller);
            await setTask;
            return new Empty();
        }

        /// <summary>
        /// Here setAction runs synchronously, so an exception from it is thrown directly by this
        /// method rather than stored in the returned task.
        /// </summary>
        internal static Task<Empty> Set(this IAdapter adapter, IMessage msg, Action setAction, [CallerMemberName] string caller = null)
        {
            adapter.Log(msg, caller);
            setAction();
            return Task.FromResult(new Empty());
        }

        /// <summary>
        /// Logging is switched per adapter by LogRequests, whereas LogError below always logs.
        /// </summary>
        internal static void Log(this IAdapter adapter, IMessage msg, [CallerMemberName] string caller = null)
        {
            if (adapter.LogRequests)
                UnityThread.Log.Info($"{adapter.GetType().Name}.{caller} received {msg}");
        }

        internal static void LogError(this IAdapter adapter, IMessage msg, string error, [CallerMemberName] string caller = null)
        {
            UnityThread.Log.Error($"{adapter.GetType().Name}.{caller} failed processing received {msg}. Error: {error}");
        }

        public static T[] ConvertToArray<T>(this ByteString bytes) where T : struct
        {
            return bytes.ToByteArray().ConvertToArray<T>();
        }

        public static ByteString ConvertToByteString<T>(this T[] array) where T : struct
        {
            return ByteString.CopyFrom(array.ConvertToBytes());
        }

        public static ByteString ConvertToByteString(this object obj)
        {
            return ByteString.CopyFrom(obj.ConvertToBytes());
        }

        public static ByteString ToByteString(this byte[] bytes) => ByteString.CopyFrom(bytes);
    }
}
