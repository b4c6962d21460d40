// Stand-in for the Android device behind Unity's Java bridge. The activity's package manager lists
// the packages named in ANDROID_INSTALLED_PACKAGES (comma-separated; none by default).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly object value;

        internal AndroidJavaObject(object value) { this.value = value; }

        /// <summary>
        /// Unity calls the Java method through JNI; here only these names are answered, and any
        /// other throws NotSupportedException.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            object result = methodName switch
            {
                "getPackageManager" => new AndroidJavaObject("packageManager"),
                "getInstalledPackages" => new AndroidJavaObject((Environment.GetEnvironmentVariable("ANDROID_INSTALLED_PACKAGES") ?? "")
                    .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)),
                "size" => ((string[])value).Length,
                "get" => new AndroidJavaObject(((string[])value)[(int)args[0]]),
                _ => throw new NotSupportedException(methodName)
            };
            return (T)result;
        }

        public void Dispose() { }

        public T Get<T>(string fieldName) => fieldName == "packageName" ? (T)value : throw new NotSupportedException(fieldName);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) =>
            fieldName == "currentActivity" ? (T)(object)new AndroidJavaObject("activity") : throw new NotSupportedException(fieldName);
    }
}
