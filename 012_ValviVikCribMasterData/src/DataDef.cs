/*
 * DataDef is a serializable, persistable record with a string key (IDData), a Type and optional
 * Minimum and Maximum integers. Its public properties raise change notification only when a value
 * really changes. The IObjectHelper indexer reads and writes the same backing fields by field
 * name, bypassing those notifications. The persistence lifecycle callbacks are present but do
 * nothing.
 */
using System;
using System.ComponentModel;
using Wilson.ORMapper;
using Csla;
using Csla.Data;
using System.Data;

namespace ValviVik.CribMaster.Data {
    /// <summary>
    /// DataObject(true) lets design-time data-binding tools list this class as a data source.
    /// </summary>
    [Serializable, DataObject(true)]
    public class DataDef : PersistBase<DataDef>, IObjectNotification, IObjectHelper {
        
        private string _iDData;
        private string _type;
        private int? _minimum;
        private int? _maximum;

        /// <summary>
        /// Every lifecycle callback is empty, so creating, deleting, loading or failing to save
        /// runs no extra logic for this type.
        /// </summary>
        void IObjectNotification.OnCreated(Wilson.ORMapper.Transaction transaction) { }
        void IObjectNotification.OnCreating(Wilson.ORMapper.Transaction transaction) { }
        void IObjectNotification.OnDeleted(Wilson.ORMapper.Transaction transaction) { }
        void IObjectNotification.OnDeleting(Wilson.ORMapper.Transaction transaction) { }
        void IObjectNotification.OnMaterialized(IDataRecord dataRecord) { }
        void IObjectNotification.OnPersistError(Wilson.ORMapper.Transaction transaction, Exception exception) { }
        void IObjectNotification.OnUpdated(Wilson.ORMapper.Transaction transaction) { }
        void IObjectNotification.OnUpdating(Wilson.ORMapper.Transaction transaction) { }

        /// <summary>
        /// Marks IDData as the primary key and not database-generated.
        /// </summary>
        [DataObjectField(true, false)]
        public string IDData {
            get {
                return _iDData;
            }
            set {
                    // Strings compare by value, so assigning an equal string raises no
                    // notification.
                    if (_iDData != value) {
                            _iDData = value;
                            OnPropertyChanged("IDData");
                    }
            }
        }
        
        public string Type {
            get {
                return _type;
            }
            set {
                    if (_type != value) {
                            _type = value;
                            OnPropertyChanged("Type");
                    }
            }
        }
        
        public int? Minimum {
            get {
                return _minimum;
            }
            set {
                    // Nullable comparison treats null and null as equal, and null and 5 as
                    // unequal, so only a real change notifies.
                    if (_minimum != value) {
                            _minimum = value;
                            OnPropertyChanged("Minimum");
                    }
            }
        }
        
        public int? Maximum {
            get {
                return _maximum;
            }
            set {
                    if (_maximum != value) {
                            _maximum = value;
                            OnPropertyChanged("Maximum");
                    }
            }
        }



        object IObjectHelper.this[string memberName] {
            get {
                // Keys are the private field names such as "_minimum", not the property names; any
                // other name throws.
                switch (memberName) {
                    case "_iDData":
                        return _iDData;
                    case "_type":
                        return _type;
                    case "_minimum":
                        return _minimum;
                    case "_maximum":
                        return _maximum;

                    default:
                        throw new Exception
                        (String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set {
                // A null value is ignored, so this indexer never clears a field: setting
                // "_maximum" to null keeps its old value.
                if (value == null)
                    return;

                switch (memberName) {
                    case "_iDData":
                        _iDData = (string) value;
                        break;
                    case "_type":
                        _type = (string) value;
                        break;
                    case "_minimum":
                        // A boxed int unboxes to int?, but a boxed value of another type, such as
                        // long, throws InvalidCastException.
                        _minimum = (int?) value;
                        break;
                    case "_maximum":
                        _maximum = (int?) value;
                        break;

                    default:
                        throw new Exception
                            (String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }
    }
}
