/*
 * A PropertyDescriptor that either delegates to an inner descriptor or, in custom mode, reads and
 * writes the entry named by the descriptor's Name in an IWxCustomFields component. Three
 * constructors are offered. One builds the inner descriptor from a component type, name and type.
 * The next does the same unless it is custom. The last wraps an existing descriptor. Component and
 * property types come from the inner descriptor when there is one, otherwise from the stored
 * types.
 */
using System;
using System.ComponentModel;

namespace ValviVik.CribMaster.Data
{
    class GenericPropertyDescriptor : PropertyDescriptor
    {
        private PropertyDescriptor source;

        private Type componentType;
        public GenericPropertyDescriptor(Type componentType, Type propertyType, string name, Attribute[] attrs)
            : base(name, attrs)
        {
            this.componentType = componentType;
            this.propertyType = propertyType;
            source = TypeDescriptor.CreateProperty(componentType, name, propertyType, attrs);
        }

        private Type propertyType;
        public GenericPropertyDescriptor(Type componentType, Type propertyType, string name, Attribute[] attrs, bool isCustom)
            : base(name, attrs)
        {
            this.componentType = componentType;
            this.propertyType = propertyType;
            custom = isCustom;
            if (!isCustom)
                source = TypeDescriptor.CreateProperty(componentType, name, propertyType, attrs);
        }

        /// <summary>
        /// This form leaves the stored types unset and custom false, so every call goes to the
        /// wrapped descriptor.
        /// </summary>
        public GenericPropertyDescriptor(PropertyDescriptor source, Attribute[] attrs)
            : base(source.Name, attrs)
        {
            this.source = source;

        }

        public override Type ComponentType
        {
            get
            {
                if (source != null)
                {
                    return source.ComponentType;
                }

                else
                {
                    return componentType;
                }
            }
        }

        private bool custom;

        public override bool IsReadOnly
        {
            get
            {
                // Read-only status comes only from the attributes given to this descriptor, never
                // from the inner one.
                return Attributes.Matches(ReadOnlyAttribute.Yes);
            }
        }

        public override Type PropertyType
        {
            get
            {
                if (source != null)
                {
                    return source.PropertyType;
                }
                else
                {
                    return propertyType;
                }
            }
        }

        public override bool CanResetValue(object component)
        {
            // Custom descriptors have no inner descriptor, so they always report false.
            return source != null && source.CanResetValue(component);
        }

        public override object GetValue(object component)
        {
            if (custom)
            {
                // The component must implement IWxCustomFields; any other object raises
                // InvalidCastException.
                return ((IWxCustomFields)component)[Name];
            }
            return source.GetValue(component);
        }

        public override void ResetValue(object component)
        {
            // Custom descriptors cannot reset, and NotSupportedException tells the caller so.
            if (source == null) throw new NotSupportedException();
            source.ResetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            // Custom values must be strings; a null passes the cast, but any other type raises
            // InvalidCastException.
            if (custom)
            {
                ((IWxCustomFields)component)[Name] = (string)value;
                return;
            }
            source.SetValue(component, value);

        }

        public override bool ShouldSerializeValue(object component)
        {
            // Without an inner descriptor the value is always reported as needing serialization.
            if (source == null) return true;
            return source.ShouldSerializeValue(component);
        }
    }
}
