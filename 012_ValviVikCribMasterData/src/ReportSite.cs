/*
 * Represents one report-site row as a persistable object keyed by an integer number, pairing a
 * report id with a site id string. Every setter raises changing and changed notifications only on
 * a real change, naming the backing field that the IObjectHelper indexer and GetPrimaryKeyMember
 * use as well. The indexer gives the mapper direct field access by name, and records sort by their
 * number. A DeferredDelete flag is kept as a managed property rather than a plain field.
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
    public class ReportSite : PersistBase<ReportSite>, IObjectHelper, IComparable<ReportSite>
    {
        #region Dependency Objects
        #endregion
                
        #region Factory Methods
        #endregion

        #region Private Members
        /// <summary>
        /// Registered managed property that stores the DeferredDelete flag through the base class
        /// field handling.
        /// </summary>
        private static PropertyInfo<Boolean> DeferredDeleteProperty = RegisterProperty(new PropertyInfo<Boolean>("DeferredDelete"));
        private Int32 _reportSiteNo;
        private Int32 _reportId;
        private String _siteID;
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
        /// Marked as the primary key and identity column; unlike LinkedKeywordNo, its setter here
        /// is public.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public Int32 ReportSiteNo
        {
            get
            {
                return _reportSiteNo;
            }
            set
            {
                if (_reportSiteNo != value)
                {
                    OnPropertyChanging("ReportSiteNo", _reportSiteNo, "_reportSiteNo");
                    _reportSiteNo = value;
                    OnPropertyChanged("ReportSiteNo");
                }
            }
        }
        public Int32 ReportId
        {
            get
            {
                return _reportId;
            }
            set
            {
                if (_reportId != value)
                {
                    OnPropertyChanging("ReportId", _reportId, "_reportId");
                    _reportId = value;
                    OnPropertyChanged("ReportId");
                }
            }
        }
        public String SiteID
        {
            get
            {
                return _siteID;
            }
            set
            {
                // String inequality compares by value, so assigning an equal string, or null over
                // null, raises nothing.
                if (_siteID != value)
                {
                    OnPropertyChanging("SiteID", _siteID, "_siteID");
                    _siteID = value;
                    OnPropertyChanged("SiteID");
                }
            }
        }
        #endregion

        #region Maintenance

        protected ReportSite()
        {
        }

        public ReportSite(Boolean startTracking)
            : base(startTracking)
        {
        }

        /// <summary>
        /// Boxes _reportSiteNo; keep it consistent with the field name returned by
        /// GetPrimaryKeyMember.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _reportSiteNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_reportSiteNo";
        }


        #endregion

        #region IObjectHelper Members

        /// <summary>
        /// Reads and writes fields by their private names without any notifications; an unknown
        /// name throws in either direction.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    
                    case "_reportSiteNo":
                        return _reportSiteNo;
                    
                    case "_reportId":
                        return _reportId;
                    
                    case "_siteID":
                        return _siteID;
                    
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
                // Reached only with a non-null value or outside loading; a null there fails the
                // Int32 unboxing for the two number fields but is stored for _siteID.
                switch (memberName)
                {
                    
                    case "_reportSiteNo":
                        _reportSiteNo = (Int32) value;
                        break;
                    
                    case "_reportId":
                        _reportId = (Int32) value;
                        break;
                    
                    case "_siteID":
                        _siteID = (String) value;
                        break;
                    
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        
        /// <summary>
        /// Numeric order on ReportSiteNo, e.g. 12 against 12 gives 0 and 12 against 4 gives 1;
        /// other must be non-null.
        /// </summary>
        public int CompareTo(ReportSite other)
        {
            if (_reportSiteNo == other._reportSiteNo)
                return 0;
            else if (_reportSiteNo > other._reportSiteNo)
                return 1;
            else
                return -1;
        }
       

        #endregion
    }
}
