// Stand-in for the phone and its Java SDKs: every call is printed as `[android] class.method(args)` and returns the
// type's default (an empty string for string). A phone-side stand-in (such as the billing SDK) may answer calls
// through Answer: JavaSdks.cs answers for the SDKs that call the game back.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>
        /// A stand-in for a Java SDK may answer a call here: it gets (class, method, args) and returns a value,
        /// or null to leave the type's default.
        /// </summary>
        public static Func<string, string, object[], object> Answer = JavaSdks.Answer;

        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            if (!(this is AndroidJavaClass)) Invoke("<init>", args);
        }

        protected object Invoke(string method, object[] args)
        {
            args = args ?? new object[0];
            Debug.Log("[android] " + className + "." + method + "(" + string.Join(", ", args.Select(Show)) + ")");
            return Answer?.Invoke(className, method, args);
        }

        static string Show(object a)
        {
            if (a == null) return "null";
            if (a is string s) return "\"" + s + "\"";
            if (a is AndroidJavaObject o) return o.className;
            if (a is Array arr) return "[" + string.Join(", ", arr.Cast<object>().Select(Show)) + "]";
            return Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture);
        }

        protected T Result<T>(string method, object[] args)
        {
            object r = Invoke(method, args);
            if (r is T t) return t;
            if (typeof(T) == typeof(string)) return (T)(object)"";
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + method);
            return default(T);
        }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Result<T>(methodName, args); }
        public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Result<T>(methodName, args); }
        public T GetStatic<T>(string fieldName) { return Result<T>(fieldName, null); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class AndroidJNI
    {
        public static int AttachCurrentThread() { return 0; }
    }
}
