using System;
using System.ComponentModel;
using System.Reflection;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// Conversions of values read from the database, and the key of an entity type.
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// The value as a V; null or DBNull gives default(V).
        /// </summary>
        public static V GetValueOrDefault<V>(object value)
        {
            if (value == null || value is DBNull)
                return default(V);
            if (value is V)
                return (V)value;
            Type type = Nullable.GetUnderlyingType(typeof(V)) ?? typeof(V);
            return (V)(type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type));
        }

        /// <summary>
        /// The key column of an entity type: its property marked [DataObjectField(true)].
        /// </summary>
        public static string GetPrimaryKey(Type type)
        {
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                DataObjectFieldAttribute field = (DataObjectFieldAttribute)Attribute.GetCustomAttribute(property, typeof(DataObjectFieldAttribute));
                if (field != null && field.PrimaryKey)
                    return property.Name;
            }
            return null;
        }
    }
}
