/*
 * Exposes one key of an IWxCustomFields collection as a name/value item: Name is the fixed key,
 * and Value reads and writes straight through to the collection on every access, so nothing is
 * cached here. If the collection raises PropertyChanged, the wrapper relays changes for its own
 * key, and name-less notifications, to its own subscribers. ToNameValuePair takes a snapshot of
 * the current value for Csla name/value lists.
 */
using Csla.WORMapper;
using System;
using System.ComponentModel;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// This class allows an entry of the IWxCustomFields interface to be viewed
    /// as a name/value item.
    /// </summary>
    [Serializable]
    public class CustomField : INameValueBase<string, string>, INotifyPropertyChanged
    {
        private string _key = null;
        private string _value = null;
        private IWxCustomFields _ifc = null;

        public string Name
        {
            get { return _key; }
        }

        public string Value
        {
            get
            {
                return _ifc[_key];
            }
            set
            {
                _ifc[_key] = value;
            }
        }
        public CustomField(string key, IWxCustomFields ifc)
        {
            _key = key;
            _ifc = ifc;
            // The wrapper subscribes only when the collection supports change notification;
            // otherwise Value still works but no change events are ever raised.
            INotifyPropertyChanged np = ifc as INotifyPropertyChanged;
            if (np != null)
            {
                np.PropertyChanged += this.ObjectPropertyChanged;
            }
        }

        private void ObjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (String.IsNullOrEmpty(e.PropertyName) || String.Equals(e.PropertyName, _key))
            {
                // An empty or null name means every property changed and is passed through as is;
                // a match on the key is renamed to "Value", because that is the property bound
                // clients see on this wrapper.
                RaiseChanged(String.IsNullOrEmpty(e.PropertyName) ? e.PropertyName : "Value");
            }
        }

        private void RaiseChanged(string p)
        {
            if (changedEvent != null)
            {
                changedEvent(this, new PropertyChangedEventArgs(p));
            }
        }

        public Csla.NameValueListBase<string, string>.NameValuePair ToNameValuePair()
        {
            return new Csla.NameValueListBase<string, string>.NameValuePair(Name, Value);
        }

        #region INotifyPropertyChanged Members

        private PropertyChangedEventHandler changedEvent;

        /// <summary>
        /// The event is implemented explicitly, so subscribers must go through the
        /// INotifyPropertyChanged interface.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                changedEvent += value;
            }
            remove
            {
                changedEvent -= value;
            }
        }

        #endregion
    }
}
