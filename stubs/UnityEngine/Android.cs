// Stand-in for the engine's Android bridge (UnityEngine.AndroidJavaObject, AndroidJavaClass,
// AndroidJavaProxy, AndroidJNI): plain. There is no Java VM here; calls do nothing and return the
// default value of their result type.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected AndroidJavaObject() { }

        public void CallStatic(string methodName, params object[] args) { }
        public R CallStatic<R>(string methodName, params object[] args) => default;
        public R CallStatic<R, T>(string methodName, params T[] args) => default;
        public T GetStatic<T>(string fieldName) => default;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }

    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }
    }

    public static class AndroidJNI
    {
        public static int AttachCurrentThread() => 0;
    }
}
