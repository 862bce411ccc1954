// Stand-in for the CSLA .NET framework (not served by any registry): reflection helpers -
// late-bound property and method calls, value coercion and object-to-object mapping.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Csla
{
    public static class Utilities
    {
        /// <summary>Gets or sets a property, or calls a method, by name.</summary>
        public static object CallByName(object target, string methodName, CallType callType, params object[] args)
        {
            // callType is ignored in this stub: every call reads the named property and passes any
            // args as indexer arguments. CSLA's CallByName also sets properties and calls methods,
            // as CallType asks.
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
            // CallType.Get: read the property
            var p = FindProperty(target.GetType(), methodName, flags);
            if (p == null) throw new MissingMemberException(target.GetType().FullName, methodName);
            return p.GetValue(target, args.Length > 0 ? args : null);
        }

        private static PropertyInfo FindProperty(Type type, string name, BindingFlags flags)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                var p = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
                if (p != null) return p;
            }
            return null;
        }

        /// <summary>The underlying type of a Nullable&lt;T&gt;, else the type itself.</summary>
        public static Type GetPropertyType(Type propertyType)
        {
            return Nullable.GetUnderlyingType(propertyType) ?? propertyType;
        }

        /// <summary>The item type of a list type (its indexer's type), or null.</summary>
        public static Type GetChildItemType(Type listType)
        {
            if (listType.IsArray) return listType.GetElementType();
            var indexer = listType.GetProperties().FirstOrDefault(p => p.GetIndexParameters().Length == 1 && p.GetIndexParameters()[0].ParameterType == typeof(int) && p.PropertyType != typeof(object));
            if (indexer != null) return indexer.PropertyType;
            var listInterface = listType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>));
            return listInterface == null ? null : listInterface.GetGenericArguments()[0];
        }

        /// <summary>Converts a value to the type a property holds.</summary>
        public static object CoerceValue(Type desiredType, Type valueType, object oldValue, object value)
        {
            if (desiredType.IsAssignableFrom(valueType)) return value;
            var underlying = GetPropertyType(desiredType);
            if (underlying != desiredType)
            {
                if (value == null || (value is string s && s.Length == 0)) return null;
            }
            if (value == null) return desiredType.IsValueType ? Activator.CreateInstance(desiredType) : null;
            if (underlying.IsEnum)
            {
                if (value is string text) return Enum.Parse(underlying, text);
                return Enum.ToObject(underlying, value);
            }
            if (underlying == typeof(string)) return value.ToString();
            if (value is string str && underlying.IsPrimitive && str.Length == 0)
                return Activator.CreateInstance(underlying);
            var converter = TypeDescriptor.GetConverter(underlying);
            if (converter.CanConvertFrom(valueType))
                return converter.ConvertFrom(null, System.Globalization.CultureInfo.CurrentCulture, value);
            return Convert.ChangeType(value, underlying);
        }
    }
}

namespace Csla.Reflection
{
    /// <summary>Raised when a method called by name throws.</summary>
    [Serializable]
    public class CallMethodException : Exception
    {
        public CallMethodException(string message, Exception ex) : base(message, ex) { }
        protected CallMethodException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    /// <summary>Calls an object's method by name, choosing the overload from the arguments.</summary>
    public static class MethodCaller
    {
        private const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static IEnumerable<MethodInfo> Candidates(Type type, string method)
        {
            for (Type t = type; t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(AllInstance | BindingFlags.DeclaredOnly))
                    if (m.Name == method && !m.IsGenericMethodDefinition) yield return m;
        }

        private static int Distance(Type from, Type to)
        {
            if (to.IsInterface || to == typeof(object)) return 1000;
            int d = 0;
            for (Type t = from; t != null; t = t.BaseType, d++)
                if (t == to) return d;
            return 500;
        }

        /// <summary>Finds the method that takes the given arguments, or null.</summary>
        public static MethodInfo FindMethod(Type type, string method, object[] parameters)
        {
            MethodInfo best = null;
            int bestScore = int.MaxValue;
            foreach (var m in Candidates(type, method))
            {
                var ps = m.GetParameters();
                bool isParams = ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false);
                if (ps.Length != parameters.Length && !isParams) continue;
                int score = 0;
                bool ok = true;
                for (int i = 0; i < parameters.Length && ok; i++)
                {
                    if (isParams && i >= ps.Length - 1) break;
                    var pt = ps[i].ParameterType;
                    if (parameters[i] == null) ok = !pt.IsValueType || Nullable.GetUnderlyingType(pt) != null;
                    else if (!pt.IsInstanceOfType(parameters[i])) ok = false;
                    else score += Distance(parameters[i].GetType(), pt);
                }
                if (!ok) continue;
                if (isParams) score += 5000;
                if (score < bestScore)
                {
                    best = m;
                    bestScore = score;
                }
            }
            return best;
        }

        private static object Invoke(object obj, MethodInfo info, object[] parameters)
        {
            var ps = info.GetParameters();
            object[] args = parameters;
            if (ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false) &&
                !(parameters.Length == ps.Length && (parameters[ps.Length - 1] == null || ps[ps.Length - 1].ParameterType.IsInstanceOfType(parameters[ps.Length - 1]))))
            {
                args = new object[ps.Length];
                Array.Copy(parameters, args, ps.Length - 1);
                var elementType = ps[ps.Length - 1].ParameterType.GetElementType();
                var rest = Array.CreateInstance(elementType, parameters.Length - (ps.Length - 1));
                for (int i = 0; i < rest.Length; i++) rest.SetValue(parameters[ps.Length - 1 + i], i);
                args[ps.Length - 1] = rest;
            }
            try
            {
                return info.Invoke(obj, args);
            }
            catch (TargetInvocationException ex)
            {
                throw new CallMethodException(info.Name + " method call failed: " + ex.InnerException.Message, ex.InnerException);
            }
        }

        /// <summary>Calls the method; with no arguments and no parameterless overload, a
        /// one-parameter overload is called with null.</summary>
        public static object CallMethod(object obj, string method, params object[] parameters)
        {
            parameters = parameters ?? new object[] { null };
            var info = FindMethod(obj.GetType(), method, parameters);
            if (info == null && parameters.Length == 0)
            {
                info = FindMethod(obj.GetType(), method, new object[] { null });
                if (info != null) parameters = new object[] { null };
            }
            if (info == null) throw new NotImplementedException(obj.GetType().Name + "." + method + " is not implemented");
            return Invoke(obj, info, parameters);
        }

        public static object CallMethodIfImplemented(object obj, string method, params object[] parameters)
        {
            parameters = parameters ?? new object[] { null };
            var info = FindMethod(obj.GetType(), method, parameters);
            return info == null ? null : Invoke(obj, info, parameters);
        }
    }
}

namespace Csla.Data
{
    /// <summary>Copies same-named property values from one object to another.</summary>
    public static class DataMapper
    {
        public static void Map(object source, object target, params string[] ignoreList)
        {
            var ignore = new HashSet<string>(ignoreList ?? new string[0]);
            foreach (var sp in source.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (ignore.Contains(sp.Name) || !sp.CanRead || sp.GetIndexParameters().Length > 0) continue;
                var tp = target.GetType().GetProperty(sp.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (tp == null || !tp.CanWrite || tp.GetIndexParameters().Length > 0) continue;
                try
                {
                    object value = sp.GetValue(source, null);
                    tp.SetValue(target, Utilities.CoerceValue(tp.PropertyType, sp.PropertyType, null, value), null);
                }
                catch (Exception ex)
                {
                    throw new ArgumentException("Property copy failed: " + sp.Name, ex);
                }
            }
        }
    }
}
