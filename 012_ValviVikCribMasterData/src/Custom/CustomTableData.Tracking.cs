using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;

namespace ValviVik.CribMaster.Data.Custom
{
    /// <summary>
    /// The original values of a custom-table row since it was read: cl holds the custom fields'
    /// (by member), _originals the row's own properties (by property name).
    /// </summary>
    public partial class CustomTableData
    {
        private ListDictionary cl;
        private Dictionary<string, object> _originals;

        /// <summary>
        /// Marks a row just read as unchanged.
        /// </summary>
        public void Init()
        {
            cl = null;
            _originals = null;
            MarkOld();
        }

        protected override void OnPropertyChanging(string propertyName)
        {
            PropertyInfo pi = string.IsNullOrEmpty(propertyName) ? null : GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            if (pi != null && pi.GetIndexParameters().Length == 0)
            {
                if (_originals == null)
                    _originals = new Dictionary<string, object>();
                if (!_originals.ContainsKey(propertyName))
                    _originals[propertyName] = pi.GetValue(this, null);
            }
            base.OnPropertyChanging(propertyName);
        }

        private void OnPropertyChanging(string propertyName, object oldValue, string fieldMember)
        {
            if (cl == null)
                cl = new ListDictionary();
            if (!cl.Contains(fieldMember))
                cl[fieldMember] = oldValue;
            OnPropertyChanging(propertyName);
        }

        public bool IsDirtyProperty(string propertyName)
        {
            object original;
            return IsDirtyProperty(propertyName, out original);
        }

        /// <summary>
        /// Whether the property differs from the value it had when the row was read.
        /// </summary>
        public bool IsDirtyProperty(string propertyName, out object originalValue)
        {
            if (_originals != null && _originals.TryGetValue(propertyName, out originalValue))
            {
                PropertyInfo pi = GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
                return !Equals(originalValue, pi.GetValue(this, null));
            }
            originalValue = null;
            return false;
        }
    }
}
