using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace LPRManagement
{
    /// <summary>
    /// Settings provider that reads and writes the reader settings and service options through
    /// the LPR provider plug-in; the settings object's SettingsKey (reader IP or host name) is the
    /// reader id handed to the plug-in.
    /// </summary>
    public class ReaderSpecificSettingsProvider : SettingsProvider
    {
        private readonly IProvideReaderSettings _provider;

        public ReaderSpecificSettingsProvider(IProvideReaderSettings provider)
        {
            _provider = provider;
        }

        public override string ApplicationName
        {
            get { return "Last Point Read Service"; }
            set { }
        }

        internal static string KeyOf(SettingsContext context)
        {
            return context["SettingsKey"] as string ?? string.Empty;
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            string readerId = KeyOf(context);
            SettingsPropertyValueCollection ret = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                object value;
                if (property.Name == "ReaderIps" && _provider is IProvideServiceSettings)
                {
                    StringCollection ips = new StringCollection();
                    foreach (string ip in ((IProvideServiceSettings)_provider).GetReaderIds())
                        ips.Add(ip);
                    value = ips;
                }
                else
                {
                    value = _provider.GetSettingValue(readerId, property.PropertyType, property.Name, property.DefaultValue as string);
                }
                if (value == null && property.PropertyType.IsValueType)
                    value = GetDefaultValue(property.PropertyType, property.DefaultValue as string);
                else if (value != null && !property.PropertyType.IsInstanceOfType(value))
                    value = Convert.ChangeType(value, property.PropertyType);
                SettingsPropertyValue spv = new SettingsPropertyValue(property);
                spv.PropertyValue = value;
                spv.IsDirty = false;
                ret.Add(spv);
            }
            return ret;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            string readerId = KeyOf(context);
            // settings made for a reader before it had an address (a new reader in the viewer)
            // are kept under the address they were given
            if (readerId.Length == 0 && collection["IpAddress"] != null)
                readerId = collection["IpAddress"].PropertyValue as string ?? string.Empty;
            _provider.SetSettingsForIp(readerId, collection);
        }

        /// <summary>
        /// The typed value of a setting's declared default (its string form).
        /// </summary>
        public static object GetDefaultValue(Type propertyType, string defaultValue)
        {
            if (propertyType == typeof(string))
                return defaultValue;
            if (propertyType == typeof(StringCollection))
            {
                if (string.IsNullOrEmpty(defaultValue))
                    return new StringCollection();
                using (var reader = new StringReader(defaultValue))
                    return new XmlSerializer(typeof(StringCollection)).Deserialize(reader);
            }
            if (string.IsNullOrEmpty(defaultValue))
                return propertyType.IsValueType ? Activator.CreateInstance(propertyType) : null;
            return TypeDescriptor.GetConverter(propertyType).ConvertFromInvariantString(defaultValue);
        }

        /// <summary>
        /// True when a setting's value is the same as another (e.g. its default), so it need not
        /// be stored. Null and empty text are the same; string lists compare item by item.
        /// </summary>
        public static bool ValuesAreEqual(object value1, object value2, Type propertyType)
        {
            if (propertyType == typeof(string))
                return string.Equals(value1 as string ?? string.Empty, value2 as string ?? string.Empty);
            if (value1 is IEnumerable && value2 is IEnumerable && !(value1 is string))
                return ((IEnumerable)value1).Cast<object>().SequenceEqual(((IEnumerable)value2).Cast<object>());
            return Equals(value1, value2);
        }
    }
}
