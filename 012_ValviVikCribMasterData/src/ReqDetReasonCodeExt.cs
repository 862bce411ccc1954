/*
 * Represents one pairing of a reason code string with a request status number, serving as a child
 * entry of ReqDetReasonCode. Both columns carry the key attribute, while GetPrimaryKeyValue and
 * CompareTo use only the reason code. Setters notify only on change, the IObjectHelper indexer
 * maps raw fields by name, and DeferredDelete lets the parent flag an entry instead of removing it
 * from its list.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Serialization;
using Wilson.ORMapper;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    [Serializable]
    [System.ComponentModel.DataObject(true)]
    public class ReqDetReasonCodeExt : PersistBase<ReqDetReasonCodeExt>, IDeferredDelete, IObjectHelper, IComparable<ReqDetReasonCodeExt>
    {
        #region Dependency Objects
        #endregion
                
        #region Factory Methods
        #endregion

        #region Private Members
        /// <summary>
        /// Managed property behind DeferredDelete, which the parent sets in RemoveStatus and clears
        /// in AddStatus.
        /// </summary>
        private static PropertyInfo<Boolean> DeferredDeleteProperty = RegisterProperty(new PropertyInfo<Boolean>("DeferredDelete"));
        private String _reqDetReasonCode;
        private Int32 _reqDetStatusNo;
        #endregion

        #region Deferred Delete

        public Boolean DeferredDelete
        {
            get { return GetProperty<Boolean>(DeferredDeleteProperty); }
            set { SetProperty<Boolean>(DeferredDeleteProperty, value); }
        }

        #endregion
        #region Properties
        /// <summary>
        /// Both this and ReqDetStatusNo are marked as key fields without identity, so both values
        /// come from the caller or the parent.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public String ReqDetReasonCode
        {
            get
            {
                return _reqDetReasonCode;
            }
            set
            {
                if (_reqDetReasonCode != value)
                {
                    OnPropertyChanging("ReqDetReasonCode", _reqDetReasonCode, "_reqDetReasonCode");
                    _reqDetReasonCode = value;
                    OnPropertyChanged("ReqDetReasonCode");
                }
            }
        }
        [System.ComponentModel.DataObjectField(true, false)]
        public Int32 ReqDetStatusNo
        {
            get
            {
                return _reqDetStatusNo;
            }
            set
            {
                if (_reqDetStatusNo != value)
                {
                    OnPropertyChanging("ReqDetStatusNo", _reqDetStatusNo, "_reqDetStatusNo");
                    _reqDetStatusNo = value;
                    OnPropertyChanged("ReqDetStatusNo");
                }
            }
        }
        #endregion

        #region Maintenance

        protected ReqDetReasonCodeExt()
        {
        }


        /// <summary>
        /// Returns only the reason code; GetPrimaryKeyMember names the same field.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _reqDetReasonCode;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_reqDetReasonCode";
        }


        #endregion

        #region IObjectHelper Members

        /// <summary>
        /// Same mapping pattern as the other types: two named fields, and any other name throws.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    
                    case "_reqDetReasonCode":
                        return _reqDetReasonCode;
                    
                    case "_reqDetStatusNo":
                        return _reqDetStatusNo;
                    
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));

                }
            }
            set
            {
			
                // If value is null, and we are being loaded the most likely cause
                //      is C#/VB nullable to non-nullable.  In this case, ignore
                //      the value and let the C#/VB handle the default.
                if (value == null && IsLoading) return;
                // Outside loading, a null is stored for the code but fails the Int32 unboxing for
                // the status number.
                switch (memberName)
                {
                    
                    case "_reqDetReasonCode":
                        _reqDetReasonCode = (String) value;
                        break;
                    
                    case "_reqDetStatusNo":
                        _reqDetStatusNo = (Int32) value;
                        break;
                    
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        
        /// <summary>
        /// Entries with the same code but different status numbers compare as equal, e.g. two
        /// children of one reason code return 0; other must be non-null.
        /// </summary>
        public int CompareTo(ReqDetReasonCodeExt other)
        {
            return String.Compare(_reqDetReasonCode, other._reqDetReasonCode);
        }
       

        #endregion
    }
}
