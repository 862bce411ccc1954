/*
 * Maps entity types to handlers that turn a property name into the name that rule messages show.
 * Handlers are registered per type in a lock-guarded dictionary. GetFriendlyPropertyName looks up
 * the handler by the target's exact runtime type and falls back to the raw property name. The
 * default handler and the helpers read a DisplayColumn caption or strip a prefix from a name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Csla.Validation;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.Util
{
    /// <summary>
    /// The names that rule messages show for properties, by entity type: each type registers a
    /// handler (by default the DisplayColumn caption, else the property name).
    /// </summary>
    public static class FriendlyPropertyNameLookup
    {
        private static readonly Dictionary<Type, RuleArgs.GetFriendlyPropertyNameHandler> _handlers = new Dictionary<Type, RuleArgs.GetFriendlyPropertyNameHandler>();

        public static void RegisterNameHandler(Type type, RuleArgs.GetFriendlyPropertyNameHandler handler)
        {
            // Registering again for the same type replaces the earlier handler.
            lock (_handlers)
                _handlers[type] = handler;
        }

        public static bool IsRegistered(Type type)
        {
            lock (_handlers)
                return _handlers.ContainsKey(type);
        }

        /// <summary>
        /// The friendly name of a property of target, through the handler of its type.
        /// </summary>
        public static string GetFriendlyPropertyName(object target, string propertyName)
        {
            RuleArgs.GetFriendlyPropertyNameHandler handler;
            lock (_handlers)
                _handlers.TryGetValue(target.GetType(), out handler);
            string friendlyName;
            // A missing handler, a handler that returns false and an empty result all fall back to
            // propertyName.
            if (handler != null && handler(target, propertyName, out friendlyName) && !string.IsNullOrEmpty(friendlyName))
                return friendlyName;
            return propertyName;
        }

        public static bool DefaultGetFriendlyPropertyName(object target, string propertyName, out string friendlyName)
        {
            friendlyName = ExtractNameFromDisplayColumnAttribute(target.GetType(), propertyName) ?? propertyName;
            return true;
        }

        public static string ExtractNameFromDisplayColumnAttribute(Type type, string propertyName)
        {
            // Searches only public instance properties. No matching property, no attribute or an
            // empty caption all give null.
            PropertyInfo pi = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            if (pi == null)
                return null;
            DisplayColumnAttribute attr = (DisplayColumnAttribute)Attribute.GetCustomAttribute(pi, typeof(DisplayColumnAttribute));
            return (attr == null || string.IsNullOrEmpty(attr.Caption)) ? null : attr.Caption;
        }

        public static string StripPrefix(string prefix, string propertyName)
        {
            // The comparison ignores case and strips only when something follows the prefix. With
            // prefix "User", "UserName" gives "Name", while "User" stays "User".
            if (!string.IsNullOrEmpty(propertyName) && propertyName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && propertyName.Length > prefix.Length)
                return propertyName.Substring(prefix.Length);
            return propertyName;
        }
    }
}
