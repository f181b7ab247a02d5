// Stand-in for the Unity engine's Java bridge: Java classes are answered by C# stand-ins of this assembly, found by their Java names.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private readonly object target;
        protected readonly Type type;

        protected AndroidJavaObject(object target, Type type)
        {
            this.target = target;
            this.type = type;
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Convert<T>(Invoke(methodName, args));
        }

        /// <summary>
        /// A method that the Java side lacks fails here, at run time, as it does on a phone.
        /// </summary>
        private object Invoke(string methodName, object[] args)
        {
            MethodInfo method = type.GetMethod(methodName) ?? throw new MissingMethodException(type.FullName, methodName);
            return method.Invoke(target, args);
        }

        protected static T Convert<T>(object value)
        {
            if (value == null)
            {
                return default(T);
            }
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(value, value.GetType());
            }
            return (T)System.Convert.ChangeType(value, typeof(T));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(null, typeof(AndroidJavaClass).Assembly.GetType(className, true))
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return Convert<T>(type.GetField(fieldName).GetValue(null));
        }
    }
}
