using System;
using System.Linq;
using System.Reflection;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// Calls a method by name through reflection, choosing the overload whose parameters accept the
    /// given arguments. Static lookups also search the base classes (e.g. a Get inherited from a
    /// generic business base); instance lookups also find non-public methods.
    /// </summary>
    public static class MethodCaller
    {
        private static bool Accepts(MethodInfo method, object[] args)
        {
            ParameterInfo[] ps = method.GetParameters();
            if (ps.Length < args.Length)
                return false;
            for (int i = 0; i < ps.Length; i++)
            {
                if (i >= args.Length)
                {
                    if (!ps[i].IsOptional)
                        return false;
                    continue;
                }
                Type pt = ps[i].ParameterType;
                if (args[i] == null)
                {
                    if (pt.IsValueType && Nullable.GetUnderlyingType(pt) == null)
                        return false;
                }
                else if (!pt.IsInstanceOfType(args[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private static MethodInfo FindMethod(Type type, string method, BindingFlags flags, object[] args)
        {
            return type.GetMethods(flags)
                .Where(m => m.Name == method && !m.IsGenericMethodDefinition && Accepts(m, args))
                .OrderBy(m => m.GetParameters().Length)
                .FirstOrDefault();
        }

        private static object Invoke(MethodInfo info, object target, object[] args)
        {
            ParameterInfo[] ps = info.GetParameters();
            object[] callArgs = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
                callArgs[i] = i < args.Length ? args[i] : ps[i].DefaultValue;
            return info.Invoke(target, callArgs);
        }

        private static BindingFlags StaticFlags(BindingFlags flags)
        {
            return flags | BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy;
        }

        /// <summary>
        /// Calls a static method; throws MissingMethodException when the type has none that fits.
        /// </summary>
        public static object CallMethod(Type type, string method, BindingFlags flags, params object[] args)
        {
            args = args ?? new object[] { null };
            MethodInfo info = FindMethod(type, method, StaticFlags(flags), args);
            if (info == null)
                throw new MissingMethodException(type.FullName, method);
            return Invoke(info, null, args);
        }

        /// <summary>
        /// Calls a static method if the type has one that fits, else returns null.
        /// </summary>
        public static object CallMethodIfImplemented(this Type type, string method, BindingFlags flags, params object[] args)
        {
            args = args ?? new object[] { null };
            MethodInfo info = FindMethod(type, method, StaticFlags(flags), args);
            return info == null ? null : Invoke(info, null, args);
        }

        /// <summary>
        /// Calls an instance method (public or not) if the object has one that fits, else returns
        /// null.
        /// </summary>
        public static object CallMethodIfImplemented(this object obj, string method, params object[] args)
        {
            if (obj == null)
                return null;
            args = args ?? new object[] { null };
            MethodInfo info = FindMethod(obj.GetType(), method,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy, args);
            return info == null ? null : Invoke(info, obj, args);
        }
    }
}
