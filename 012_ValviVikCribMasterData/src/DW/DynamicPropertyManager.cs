/*
 * Adds a type description provider for T that wraps the provider already registered, so every
 * TypeDescriptor or data-binding request for T's properties passes through Descriptor.
 * AppendDisplayColumnAttributes copies the DisplayColumn attributes of another type's properties
 * into a dictionary keyed by property name. Provider and every Descriptor hold that same
 * dictionary, so attributes appended after construction still show up in later property queries.
 * Descriptor returns each of T's properties unchanged unless the dictionary has its name; in that
 * case it returns a copy that carries the extra attributes. Each new manager adds one more
 * provider for T.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.DW
{
    /// <summary>
    /// Gives the properties of T, as data binding sees them, the DisplayColumn attributes of the
    /// same-named properties of another type (a type description provider added for T).
    /// </summary>
    public class DynamicPropertyManager<T>
    {
        private readonly Dictionary<string, Attribute[]> _extra = new Dictionary<string, Attribute[]>();

        public DynamicPropertyManager()
        {
            TypeDescriptor.AddProvider(new Provider(TypeDescriptor.GetProvider(typeof(T)), _extra), typeof(T));
        }

        public void AppendDisplayColumnAttributes(Type source)
        {
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(source))
            {
                // Only DisplayColumn attributes are taken. A source property without one adds
                // nothing, and a later source with the same property name replaces the earlier
                // entry.
                Attribute[] attributes = pd.Attributes.OfType<DisplayColumnAttribute>().Cast<Attribute>().ToArray();
                if (attributes.Length > 0)
                    _extra[pd.Name] = attributes;
            }
        }

        private class Provider : TypeDescriptionProvider
        {
            private readonly Dictionary<string, Attribute[]> _extra;

            public Provider(TypeDescriptionProvider parent, Dictionary<string, Attribute[]> extra) : base(parent)
            {
                _extra = extra;
            }

            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
            {
                return new Descriptor(base.GetTypeDescriptor(objectType, instance), _extra);
            }
        }

        private class Descriptor : CustomTypeDescriptor
        {
            private readonly Dictionary<string, Attribute[]> _extra;

            public Descriptor(ICustomTypeDescriptor parent, Dictionary<string, Attribute[]> extra) : base(parent)
            {
                _extra = extra;
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return Extend(base.GetProperties());
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                return Extend(base.GetProperties(attributes));
            }

            private PropertyDescriptorCollection Extend(PropertyDescriptorCollection properties)
            {
                List<PropertyDescriptor> list = new List<PropertyDescriptor>();
                foreach (PropertyDescriptor pd in properties)
                {
                    Attribute[] attributes;
                    // CreateProperty merges the given attributes into a copy of the existing
                    // descriptor. Names must match exactly, case included.
                    list.Add(_extra.TryGetValue(pd.Name, out attributes) ? TypeDescriptor.CreateProperty(pd.ComponentType, pd, attributes) : pd);
                }
                return new PropertyDescriptorCollection(list.ToArray(), true);
            }
        }
    }
}
