/*
 * A CustomField pairs a field name with an IWxCustomFields object and reads or writes the value
 * through that object's string indexer on every access, so it keeps no copy of its own;
 * CustomFieldList is a bindable list of them.
 */
using System;
using Csla;
using Csla.Data;
using System.ComponentModel;

namespace ValviVik.ATR.Data
{
    [Serializable()]
    public class CustomField
    {
        private string _key;
        private string _value;
        private IWxCustomFields _ifc;

        /// <summary>
        /// Retrieve the name of this custom field
        /// </summary>
        public string Name
        {
            get { return _key; }
        }

        /// <summary>
        /// Get or set the value of this custom field
        /// </summary>
        public string Value
        {
            get
            {
                return _ifc[_key];
            }
            set
            {
                System.Reflection.PropertyInfo[] fields = _ifc.GetType().GetProperties();
                System.Reflection.PropertyInfo pi = _ifc.GetType().GetProperty(_key);
                _ifc[_key] = value;
            }
        }

        /// <summary>
        /// Neither argument is checked, so a null ifc fails only when Value is first read or
        /// written.
        /// </summary>
        public CustomField(string key, IWxCustomFields ifc)
        {
            _key = key;
            _ifc = ifc;
        }
    }
    [Serializable()]
    public class CustomFieldList : System.ComponentModel.BindingList<CustomField>
    {
    }
}
