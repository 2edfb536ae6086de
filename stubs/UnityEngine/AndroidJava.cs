// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaProxy,
// AndroidJavaException): the "Java side" is plain C# objects that the host stand-in registers.
//
// Convention (stand-in only):
// - UnityEngine.StandIn.Java.RegisterClass(javaClassName, staticSide) registers a Java class under
//   its full name (e.g. "com.unity3d.player.UnityPlayer"). staticSide is any C# object:
//   * CallStatic("m", args) / CallStatic<T>("m", args) call its public instance method named m;
//   * GetStatic<T>("f") reads its public field or property named f;
//   * new AndroidJavaObject(javaClassName, args) calls its public method `Create(...)` with those
//     args (matched like any call); the result is the new Java object.
// - An AndroidJavaObject wraps a plain C# object (StandInTarget). Call/Call<T>/Get<T> go to that
//   object's public method, field or property of the same name.
// - Methods are chosen by name and argument count, exact argument types first, then numeric
//   conversions. Arguments: an AndroidJavaProxy is passed as itself, an AndroidJavaObject as the C#
//   object it wraps. Results: wrapped in an AndroidJavaObject when the caller asks for one (null
//   stays null); numbers converted to the asked type.
// - The Java side calls a proxy back by method name: proxy.Invoke("name", args) finds the C#
//   subclass's method of that name (private or public), as Unity does.
// - A class, method, field or proxy method that does not exist throws AndroidJavaException.
//   Exceptions thrown by the called C# method pass through unchanged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject
    {
        internal readonly string className;

        /// <summary>Stand-in only: the C# object on the Java side.</summary>
        public object StandInTarget { get; internal set; }

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            object side = StandIn.Java.StaticSide(className);
            if (!(this is AndroidJavaClass)) StandInTarget = StandIn.Java.Invoke(side, "Create", args ?? new object[0], className);
        }

        internal AndroidJavaObject(object target, string className, bool wrap)
        {
            StandInTarget = target;
            this.className = className;
        }

        public void Call(string methodName, params object[] args) { StandIn.Java.Invoke(StandInTarget, methodName, args, className); }

        public T Call<T>(string methodName, params object[] args) { return StandIn.Java.Result<T>(StandIn.Java.Invoke(StandInTarget, methodName, args, className)); }

        public void CallStatic(string methodName, params object[] args) { StandIn.Java.Invoke(StandIn.Java.StaticSide(className), methodName, args, className); }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return StandIn.Java.Result<T>(StandIn.Java.Invoke(StandIn.Java.StaticSide(className), methodName, args, className));
        }

        public T Get<T>(string fieldName) { return StandIn.Java.Result<T>(StandIn.Java.GetMember(StandInTarget, fieldName, className)); }

        public T GetStatic<T>(string fieldName) { return StandIn.Java.Result<T>(StandIn.Java.GetMember(StandIn.Java.StaticSide(className), fieldName, className)); }

    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { StandInTarget = StandIn.Java.StaticSide(className); }
    }

    public class AndroidJavaProxy
    {
        /// <summary>Stand-in only: the Java interface this proxy implements.</summary>
        public readonly string StandInInterface;

        public AndroidJavaProxy(string javaInterface) { StandInInterface = javaInterface; }

        /// <summary>Called by the Java side: runs this object's method of that name.</summary>
        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            object r;
            lock (StandIn.Frames.Gate) r = StandIn.Java.Invoke(this, methodName, args ?? new object[0], StandInInterface, true);
            return r == null ? null : r as AndroidJavaObject ?? new AndroidJavaObject(r, null, true);
        }
    }

    namespace StandIn
    {
        /// <summary>The Java side's classes, as the host stand-in registers them (see the top of this file).</summary>
        public static class Java
        {
            static readonly Dictionary<string, object> classes = new Dictionary<string, object>();
            static readonly Dictionary<(Type, string, int, bool), MethodInfo[]> methods = new Dictionary<(Type, string, int, bool), MethodInfo[]>();

            public static void RegisterClass(string javaClassName, object staticSide) { lock (classes) classes[javaClassName] = staticSide; }

            internal static object StaticSide(string className)
            {
                lock (classes)
                {
                    if (className != null && classes.TryGetValue(className, out object side)) return side;
                }
                throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
            }

            internal static T Result<T>(object r)
            {
                if (typeof(T) == typeof(AndroidJavaObject) && r != null && !(r is AndroidJavaObject))
                    r = new AndroidJavaObject(r, null, true);
                if (r == null) return default(T);
                return Convert(r, typeof(T), out object v) ? (T)v : (T)r;
            }

            static bool Convert(object arg, Type to, out object value)
            {
                value = arg;
                if (arg == null) return !to.IsValueType;
                if (to.IsInstanceOfType(arg)) return true;
                if (to == typeof(AndroidJavaObject)) { value = new AndroidJavaObject(arg, null, true); return true; }
                if (arg is AndroidJavaObject o && !(arg is AndroidJavaClass)) return Convert(o.StandInTarget, to, out value);
                if (to.IsPrimitive && arg.GetType().IsPrimitive)
                {
                    try { value = System.Convert.ChangeType(arg, to); return true; }
                    catch (Exception) { return false; }
                }
                return false;
            }

            static bool Exact(object arg, Type to)
            {
                if (arg is AndroidJavaObject o && !(arg is AndroidJavaClass) && !to.IsInstanceOfType(arg)) arg = o.StandInTarget;
                return arg == null ? !to.IsValueType : to.IsInstanceOfType(arg);
            }

            /// <summary>The type's instance methods by that name that take argCount arguments, in GetMethods' order.</summary>
            static MethodInfo[] Candidates(Type type, string name, int argCount, bool nonPublic)
            {
                lock (methods)
                {
                    if (methods.TryGetValue((type, name, argCount, nonPublic), out MethodInfo[] found)) return found;
                    BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | (nonPublic ? BindingFlags.NonPublic : 0);
                    found = type.GetMethods(flags)
                        .Where(m => m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethod).ToArray();
                    methods[(type, name, argCount, nonPublic)] = found;
                    return found;
                }
            }

            internal static object Invoke(object target, string name, object[] args, string className, bool nonPublic = false)
            {
                args = args ?? new object[0];
                if (target == null) throw new AndroidJavaException("java.lang.NullPointerException: " + name);
                MethodInfo[] candidates = Candidates(target.GetType(), name, args.Length, nonPublic);
                MethodInfo chosen = candidates.FirstOrDefault(m => m.GetParameters().Select((p, i) => Exact(args[i], p.ParameterType)).All(b => b))
                    ?? candidates.FirstOrDefault(m => m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType, out _)).All(b => b));
                if (chosen == null)
                    throw new AndroidJavaException("java.lang.NoSuchMethodError: no method " + name + " with " + args.Length + " arguments in " + (className ?? target.GetType().Name));
                ParameterInfo[] ps = chosen.GetParameters();
                object[] converted = new object[args.Length];
                for (int i = 0; i < args.Length; i++) Convert(args[i], ps[i].ParameterType, out converted[i]);
                try
                {
                    return chosen.Invoke(target, converted);
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    throw;
                }
            }

            internal static object GetMember(object target, string name, string className)
            {
                if (target != null)
                {
                    FieldInfo f = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public);
                    if (f != null) return f.GetValue(target);
                    PropertyInfo p = target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
                    if (p != null) return p.GetValue(target);
                }
                throw new AndroidJavaException("java.lang.NoSuchFieldError: no field " + name + " in " + className);
            }
        }
    }
}
