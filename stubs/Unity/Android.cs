// Stand-in for Unity's Android bridge (AndroidJavaClass/Object, AndroidJNI, AndroidJNIHelper, jvalue). The
// Android runtime is a host that is not here: each call is recorded (class, method, arguments) in
// AndroidJavaObject.calls for the host to read, and default values come back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct AndroidCall
    {
        public string className;
        public string method;
        public object[] args;
    }

    public struct jvalue
    {
        internal object value;
    }

    public class AndroidJavaObject
    {
        public static readonly List<AndroidCall> calls = new List<AndroidCall>();
        static readonly List<object> handles = new List<object> { null };
        internal readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        internal static T Record<T>(string className, string method, object[] args)
        {
            calls.Add(new AndroidCall { className = className, method = method, args = args });
            // Only a call typed to return AndroidJavaObject gets an object, and it carries the
            // caller's class name; in Unity it would wrap whatever the Java method returned.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T);
        }
        internal static IntPtr Handle(object o) { handles.Add(o); return new IntPtr(handles.Count - 1); }
        internal static object FromHandle(IntPtr p) { return handles[p.ToInt32()]; }

        public void Call(string methodName, params object[] args) { Record<object>(className, methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Record<T>(className, methodName, args); }
        public IntPtr GetRawClass() { return Handle(className); }
        public IntPtr GetRawObject() { return Handle(this); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T CallStatic<T>(string methodName, params object[] args) { return Record<T>(className, methodName, args); }
    }

    public static class AndroidJNI
    {
        public static IntPtr GetMethodID(IntPtr clazz, string name, string sig) { return AndroidJavaObject.Handle(name); }
        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodID, jvalue[] args)
        {
            AndroidJavaObject target = (AndroidJavaObject)AndroidJavaObject.FromHandle(obj);
            AndroidJavaObject.Record<object>(target.className, (string)AndroidJavaObject.FromHandle(methodID), args.Select(a => a.value).ToArray());
            return IntPtr.Zero;
        }
        /// <summary>
        /// Does nothing here; in Unity it frees the JNI local reference.
        /// </summary>
        public static void DeleteLocalRef(IntPtr obj) { }
    }

    public static class AndroidJNIHelper
    {
        public static jvalue[] CreateJNIArgArray(object[] args) { return args.Select(a => new jvalue { value = a }).ToArray(); }
        public static void DeleteJNIArgArray(object[] args, jvalue[] jniArgs) { }
    }
}
