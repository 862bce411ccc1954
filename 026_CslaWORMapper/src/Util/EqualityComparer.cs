using System;
using Csla.WORMapper.Util;

namespace Csla.WORMapper.Util
{
    /// <summary>
    /// Allows you to implement and instance of a component that support value equality comparisons for type T.
    /// </summary>
    /// <typeparam name="T">The typed value's parent.</typeparam>
    public class EqualityComparer<T> : System.Collections.Generic.IEqualityComparer<T> where T : Csla.WORMapper.WORMapperBusinessBase<T>
    {
        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>true if the specified objects are equal; otherwise, false.</returns>
        public bool Equals(T x, T y)
        {
            // Equality is delegated to T's own Equals; GetHashCode must stay consistent with it
            // for hash collections to work.
            return object.Equals(x, y);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public int GetHashCode(T obj)
        {
            object uid = obj.GetUniqueId();
            // Objects without a unique id fall back to their own hash code.
            return (uid == null) ? obj.GetHashCode() : uid.GetHashCode();
        }
    }

    /// <summary>
    /// Allows you to type an object and compare its contents.
    /// </summary>
    /// <typeparam name="T">The type of object to compare.</typeparam>
    public class ObjectEqualityComparer<T> : System.Collections.Generic.IEqualityComparer<object> where T : Csla.WORMapper.WORMapperBusinessBase<T>
    {
        bool System.Collections.Generic.IEqualityComparer<object>.Equals(object x, object y)
        {
            if (x == null)
            {
                // Two nulls are equal; a null and a non-null are not.
                return y == null;
            }

            return x.Equals(y);
        }

        int System.Collections.Generic.IEqualityComparer<object>.GetHashCode(object obj)
        {
            // Throws for null; equal objects must give equal ToString text or they land in
            // different buckets.
            return obj.ToString().GetHashCode();
        }
    }

    /// <summary>
    /// Defines a strongly typed property to identify field names with register Fields.
    /// </summary>
    [Serializable()]
    public class FieldMappedProperty<T> : Csla.PropertyInfo<T>, IFieldMappedProperty, System.IComparable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FieldMappedProperty"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public FieldMappedProperty(string name) : this(name, name) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldMappedProperty"/> class.
        /// </summary>
        /// <param name="name">The name of the field.</param>
        /// <param name="fieldName">Name of the field.</param>
        public FieldMappedProperty(string name, string fieldName)
            : base(name)
        {
            this.FieldName = fieldName;
        }

        /// <summary>
        /// Sets the name of the associated database field.
        /// </summary>
        public string FieldName { get; protected set; }

        /// <summary>
        /// Gets or sets the position of this object within it's associated FieldSet
        /// </summary>
        public int Ordinal { get; set; }

        /// <summary>
        /// <see cref="IComparable.CompareTo">CompareTo</see>.
        /// </summary>
        int System.IComparable.CompareTo(object obj)
        {
            int rslt = 0;

            if (obj is IFieldMappedProperty)
            {
                // Properties sort by registration order first.
                rslt = this.Ordinal.CompareTo(((IFieldMappedProperty)obj).Ordinal);

                // For properties that are added dynamically, sort by name
                if (rslt == 0)
                {
                    // Ties, such as properties added dynamically with the same ordinal, sort by
                    // name with culture comparison.
                    rslt = this.Name.CompareTo(((Csla.Core.IPropertyInfo)obj).Name);
                }
            }
            else
            {
                // Non-field-mapped objects always sort after this one.
                rslt = -1;
            }

            return rslt;
        }
    }
}
