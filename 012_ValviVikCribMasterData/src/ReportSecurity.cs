/*
 * Stores report-to-function security rows and decides, through the static HasAllReportPermissions,
 * whether the current user skips per-report filtering. ReportSection uses that answer when
 * choosing which report list to return. Each row has its own key plus a report id and a function
 * id, all moved through the IObjectHelper indexer by field-name string. DeferredDelete is a
 * separate CSLA-managed flag with no indexer case.
 */
using System;
using System.ComponentModel;
using Wilson.ORMapper;
using static ValviVik.CribMaster.Data.Security.SecurityMgrProxy;

namespace ValviVik.CribMaster.Data
{
    [Serializable(), DataObject(true)]
    public class ReportSecurity : PersistBase<ReportSecurity>, IObjectHelper, IComparable<ReportSecurity>
    {
        private int _reportSecurityId;
        private int _reportId;
        private int _functionId;

        #region Static methods

        /// <summary>
        /// Returns true in three cases, checked in order: the user has access to "Misc:Security";
        /// the current employee holds all "Reports Plus" permissions for Crib.CurrentCribNo; or
        /// Count with an empty filter returns zero. Because of short-circuiting, Count runs only
        /// when both permission checks fail. It runs again on every such call, since nothing is
        /// cached.
        /// </summary>
        public static bool HasAllReportPermissions()
        {
            // The null test on CurrentEmployee keeps HasAllPermissions from being called on a
            // missing employee; with no employee, the second check is simply false.
            bool result = SecurityMgr.CurrentUserHasAccessTo("Misc:Security") ||
                (SecurityMgr.CurrentEmployee != null && 
                SecurityMgr.CurrentEmployee.HasAllPermissions("Reports Plus", Crib.CurrentCribNo)) ;

            if (!result)
            {
                // When Count yields zero, every user is treated as having all report permissions.
                if (Count(string.Empty) == 0)
                {
                    result = true;
                }
            }
            return result;
        }
        #endregion

        #region Business Methods

        #endregion

        #region Properties

        /// <summary>
        /// Read and written through GetProperty and SetProperty with the registered property info
        /// rather than a backing field, so it has no case in the indexer.
        /// </summary>
        public bool DeferredDelete
        {
            get { return GetProperty<bool>(DeferredDeleteProperty); }
            set
            {
                SetProperty<bool>(DeferredDeleteProperty, value);
            }
        }
        /// <summary>
        /// Static, so the property info is registered once for the type; the "DeferredDelete" name
        /// matches the property above.
        /// </summary>
        private static Csla.PropertyInfo<bool> DeferredDeleteProperty =
            Csla.BusinessBase<ReportSecurity>.RegisterProperty<bool>(new Csla.PropertyInfo<bool>("DeferredDelete"));

        /// <summary>
        /// Marked as the primary key and identity column; GetPrimaryKeyMember returns its
        /// backing-field name.
        /// </summary>
        [ReadOnly(true)]
        [DataObjectField(true, true)]
        public int ReportSecurityId
        {
            get
            {
                return _reportSecurityId;
            }
            internal set
            {
                if (_reportSecurityId != value)
                {
                    OnPropertyChanging("ReportSecurityId", _reportSecurityId, "_reportSecurityId");
                    _reportSecurityId = value;
                    OnPropertyChanged("ReportSecurityId");
                }
            }
        }

        [ReadOnly(true)]
        public int ReportId
        {
            get
            {
                return _reportId;
            }
            internal set
            {
                if (_reportId != value)
                {
                    OnPropertyChanging("ReportId", _reportId, "_reportId");
                    _reportId = value;
                    OnPropertyChanged("ReportId");
                }
            }
        }

        [ReadOnly(true)]
        public int FunctionId
        {
            get
            {
                return _functionId;
            }
            internal set
            {
                if (_functionId != value)
                {
                    OnPropertyChanging("FunctionId", _functionId, "_functionId");
                    _functionId = value;
                    OnPropertyChanged("FunctionId");
                }
            }
        }

        #endregion

        #region Constructors

        protected ReportSecurity()
        {
        }

        public ReportSecurity(bool startTracking)
            : base(startTracking)
        {
        }

        #endregion

        #region Framework Overrides

        public override object GetPrimaryKeyValue()
        {
            return _reportSecurityId;
        }
        protected override string GetPrimaryKeyMember()
        {
            return "_reportSecurityId";
        }
        #endregion

        #region IObjectHelper Indexer for Special Properties
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_reportSecurityId":
                        return _reportSecurityId;
                    case "_reportId":
                        return _reportId;
                    case "_functionId":
                        return _functionId;
                }
                throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
            }
            set
            {
                // Nulls during loading are ignored; otherwise the three (int) casts would throw on
                // null. Any boxed type other than int throws InvalidCastException.
                if ((value == null) && IsLoading)
                {
                    return;
                }
                switch (memberName)
                {
                    case "_reportSecurityId":
                        _reportSecurityId = (int)value;
                        break;
                    case "_reportId":
                        _reportId = (int)value;
                        break;
                    case "_functionId":
                        _functionId = (int)value;
                        break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }
        #endregion
        #region IComparable<ReportSecurity> Members
        /// <summary>
        /// Orders by ReportSecurityId alone, returning -1, 0 or 1; a null other throws
        /// NullReferenceException.
        /// </summary>
        public int CompareTo(ReportSecurity other)
        {
            int result;
            if (this._reportSecurityId == other._reportSecurityId)
            {
                // equal
                result = 0;
            }
            else if (this._reportSecurityId > other._reportSecurityId)
            {
                // greater than
                result = 1;
            }
            else
            {
                // less than
                result = -1;
            }

            return result;
        }
        #endregion  //IComparable<ReportSecurity> Members
    }
}
