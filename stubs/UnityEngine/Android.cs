// Stand-in of the Unity engine's bridge to Android's Java classes. There is no device behind it:
// each object keeps the calls made on it, and answers with what the host's Answer gives, else a
// new object where one is asked for, else the type's default (so no app is installed).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Every object made, in order, for the host to read.</summary>
        public static readonly List<AndroidJavaObject> made = new List<AndroidJavaObject>();

        /// <summary>Set by a host to answer a call (object, member, arguments); null leaves the default.</summary>
        public static Func<AndroidJavaObject, string, object[], object> Answer;

        public readonly string className;
        public readonly object[] arguments;
        public readonly List<(string member, object[] args)> calls = new List<(string, object[])>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            arguments = args;
            made.Add(this);
        }

        public T Call<T>(string methodName, params object[] args) { return Reply<T>(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Reply<T>(methodName, args); }
        public T GetStatic<T>(string fieldName) { return Reply<T>(fieldName, new object[0]); }
        public T Get<T>(string fieldName) { return Reply<T>(fieldName, new object[0]); }

        public void Call(string methodName, params object[] args)
        {
            calls.Add((methodName, args));
        }

        T Reply<T>(string member, object[] args)
        {
            calls.Add((member, args));
            object answer = Answer?.Invoke(this, member, args);
            if (answer != null)
            {
                return (T)answer;
            }
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(member) : default(T);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
