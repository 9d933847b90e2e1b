// Stand-in for the engine's Android bridge (UnityEngine.AndroidJavaObject, AndroidJavaClass,
// AndroidJavaProxy, AndroidJNI): plain. There is no Java VM here; calls do nothing and return the
// default value of their result type.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        internal readonly string className;

        public void Call(string methodName, params object[] args) { }
        public R Call<R>(string methodName, params object[] args) => default;
        public void CallStatic(string methodName, params object[] args) { }
        public R CallStatic<R>(string methodName, params object[] args) => default;
        public R CallStatic<R, T>(string methodName, params T[] args) => default;
        public T GetStatic<T>(string fieldName) => default;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
    }

    public static class AndroidJNI
    {
        public static int AttachCurrentThread() => 0;
    }
}
