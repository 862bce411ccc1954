/*
 * Reads and writes properties, and calls one method, by name through reflection, with lookups that
 * tolerate differences in letter case. The instance getter tries a case-insensitive match first,
 * while setters try an exact match first and only then ignore case. Each of these throws
 * ArgumentException when no property is found.
 */
using System;
using System.Reflection;

namespace ValviVik.CribMaster.Util
{
	public class ReflectHelper
	{
		public static object GetPropertyValue(object target, string property)
		{
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase;
			
			return GetPropertyValue(target, property, flags);
		}
		
		/// <summary>
		/// If IgnoreCase finds two properties whose names differ only in case, the retry drops
		/// IgnoreCase. When the flagged lookup finds nothing, a plain GetProperty(property) runs,
		/// matching public instance or static properties by exact name.
		/// </summary>
		public static object GetPropertyValue(object target, string property, BindingFlags flags)
		{
			PropertyInfo pinfo;
			try
			{
				pinfo = target.GetType().GetProperty(property, flags);
			}
			catch (AmbiguousMatchException)
			{
				// Two properties differ only in case: the retry asks for the exact-case name.
				pinfo = target.GetType().GetProperty(property, flags & ~BindingFlags.IgnoreCase);
			}
			if (pinfo == null)
			{
				pinfo = target.GetType().GetProperty(property);
			}	
			if (pinfo != null)
				return pinfo.GetValue(target, null);
			throw new ArgumentException("Invalid property name", property);
		}

        /// <summary>
        /// Reads a public static property of type, including one declared on a base type through
        /// FlattenHierarchy, and passes null as the target because static properties have no
        /// instance.
        /// </summary>
        public static object GetPropertyValue(Type type, string property)
        {
            BindingFlags flags = BindingFlags.Static | BindingFlags.Public 
                | BindingFlags.IgnoreCase | BindingFlags.FlattenHierarchy;
            PropertyInfo pinfo = type.GetProperty(property, flags);
            if (pinfo != null)
                return pinfo.GetValue(null, null);
            throw new ArgumentException(string.Format("Invalid property name {0} for type {1}",property,type));
        }
        public static void SetPropertyValue(object target, string property, object newValue)
		{
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public;
			
			SetPropertyValue(target, property, newValue, flags);
		}
		
		public static void SetPropertyValue(object target, string property, object newValue, BindingFlags flags)
        {
            Type type = target.GetType();

            SetPropertyValue(target, property, newValue, flags, type);
		}

        public static void SetPropertyValue(object target, string property, object newValue, BindingFlags flags, Type type)
        {
            PropertyInfo pinfo = GetProperty(type, property, flags);
            if (pinfo != null)
            {
                pinfo.SetValue(target, newValue, null);
                return;
            }
            throw new ArgumentException("Invalid property name", property);
        }

        /// <summary>
        /// Looks for an exact-case match first, so a property named exactly as given wins over
        /// others that differ only in case. Returns null rather than throwing when nothing matches.
        /// </summary>
        public static PropertyInfo GetProperty(Type type, string property, BindingFlags flags)
        {
            PropertyInfo pinfo = type.GetProperty(property, flags);
            if (pinfo == null)
            {
                //Try again ignoring case
                pinfo = type.GetProperty(property, flags | BindingFlags.IgnoreCase);
            }
            return pinfo;
        }

        /// <summary>
        /// Calls a public instance method named GetPrimaryKeyValue on target with no arguments and
        /// returns its result; reflection throws if the target's type has no such method.
        /// </summary>
        public static object GetPrimaryKeyValue(object target)
		{
			return target.GetType().InvokeMember("GetPrimaryKeyValue",
				BindingFlags.FlattenHierarchy | BindingFlags.Public |
				BindingFlags.InvokeMethod | BindingFlags.Instance, null, target, null);
		}
	}
}
