/*
 * Represents one report section (id, name and optional schema id) and supplies the reports that
 * belong to it. ReportList queries the section's active reports once and caches them in
 * _reportList. The two filtered getters either return that cache or run
 * Reports.GetEmployeeFilteredReportListCommand for a given employee. GetEmployeeFilteredReportList
 * writes its result back into the cache, so a later ReportList read returns whatever that call
 * stored. Fields move through the IObjectHelper indexer by field-name string, and the section id
 * serves as key and sort order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Csla;
using Wilson.ORMapper;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data
{
    [Serializable(), DataObject(true)]
    public class ReportSection : PersistBase<ReportSection>, INameValueBase<short, string>, IObjectHelper, IComparable<ReportSection>
    {
        /// <summary>The section of the reports the agent runs from server XML requests (its report page is RptDlg.ServerXmlFile).</summary>
        public const int ServerReports = (int)Ranger.RptDlg.ServerXmlFile;

        /// <summary>
        /// Shared cache for ReportList and GetEmployeeFilteredReportList; null means nothing has
        /// been loaded yet.
        /// </summary>
        private IList<Reports> _reportList;
        private int _reportSectionId;
        private string _reportSectionName;
        private byte? _reportSectionSchemaId;

        #region Business Methods

        public Csla.NameValueListBase<short, string>.NameValuePair ToNameValuePair()
        {
            // The int id is narrowed to short without a checked context, so an id outside the
            // short range wraps; for example, 40000 becomes -25536.
            return new NameValueListBase<short, string>.NameValuePair((short)_reportSectionId, _reportSectionName);
        }

        [Browsable(true)]
        public IList<Reports> ReportList
        {
            get
            {
                if (_reportList == null)
                {
                    // The {0} placeholder takes _reportSectionId from the object array. Rows with
                    // REPORTINACTIVE null or 0 are included, and any other value is left out.
                    // AllowEdit is then switched on for the returned binding list.
                    WORMapperReadOnlyListBase<Reports> list = WORMapperBusinessBase<Reports>.GetReadOnlyList("REPORTSECTIONID={0} AND (REPORTINACTIVE IS NULL OR REPORTINACTIVE=0)",
                        "ReportId", new object[] { _reportSectionId });
                    ((BindingList<Reports>)list).AllowEdit = true;
                    // Because the list is cached, the query runs only on the first read; this
                    // getter never requeries afterwards.
                    _reportList = list;
                }
                return _reportList;
            }
        }

        public IList<Reports> GetEmployeeFilteredReportList(EMPLOYEE e )
        {
            // Users with all report permissions get the unfiltered cached list. Everyone else gets
            // the command's list, run with its last argument false.
            if (ReportSecurity.HasAllReportPermissions())
            {
                return ReportList;
            }
            else
            {
                // Storing the filtered list in _reportList replaces any cached full list, so later
                // ReportList reads on this instance return the filtered one.
                _reportList = Reports.GetEmployeeFilteredReportListCommand.Execute(e.Id, _reportSectionId, false);
                return _reportList;
            }
        }

        public IList<Reports> GetSiteFilteredReportList(EMPLOYEE e)
        {
            // if not Cribmaster staff
            if (e.EmployeeAccessLevel.GetValueOrDefault() < 3)
            {
                // GetValueOrDefault turns a null access level into 0, so employees with no level
                // or a level below 3 get the command's list with its last argument true. Unlike
                // the employee variant, this result is not cached. A null e throws before the
                // check.
                return Reports.GetEmployeeFilteredReportListCommand.Execute(e.Id, _reportSectionId, true);
            }
            // Level 3 and above receive ReportList, which may already hold a list stored by
            // GetEmployeeFilteredReportList.
            return ReportList;
        }

        public override object GetPrimaryKeyValue()
        {
            return _reportSectionId;
        }
        protected override string GetPrimaryKeyMember()
        {
            return "_reportSectionId";
        }
        #endregion

        #region Properties

        /// <summary>
        /// DataObjectField(true, false) marks the key without flagging it as an identity column.
        /// </summary>
        [ReadOnly(true)]
        [DataObjectField(true, false)]
        public int ReportSectionId
        {
            get
            {
                return _reportSectionId;
            }
            internal set
            {
                if (_reportSectionId != value)
                {
                    OnPropertyChanging("ReportSectionId", _reportSectionId, "_reportSectionId");
                    _reportSectionId = value;
                    OnPropertyChanged("ReportSectionId");
                }
            }
        }

        [ReadOnly(true)]
        public string ReportSectionName
        {
            get
            {
                return _reportSectionName;
            }
            internal set
            {
                if (_reportSectionName != value)
                {
                    OnPropertyChanging("ReportSectionName", _reportSectionName, "_reportSectionName");
                    _reportSectionName = value;
                    OnPropertyChanged("ReportSectionName");
                }
            }
        }

        [ReadOnly(true)]
        public byte? ReportSectionSchemaId
        {
            get
            {
                return _reportSectionSchemaId;
            }
            internal set
            {
                if (_reportSectionSchemaId != value)
                {
                    OnPropertyChanging("ReportSectionSchemaId", _reportSectionSchemaId, "_reportSectionSchemaId");
                    _reportSectionSchemaId = value;
                    OnPropertyChanged("ReportSectionSchemaId");
                }
            }
        }

        #endregion

        #region Constructors

        protected ReportSection()
        {
        }

        #endregion

        #region IObjectHelper Indexer for Special Properties
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_reportSectionId":
                        return _reportSectionId;
                    case "_reportSectionName":
                        return _reportSectionName;
                    case "_reportSectionSchemaId":
                        return _reportSectionSchemaId;
                }
                throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
            }
            set
            {
                // Nulls during loading are skipped, so the (int) cast on the id cannot fail then.
                // Outside loading, a null is still accepted for the nullable schema id and for the
                // name.
                if ((value == null) && IsLoading)
                {
                    return;
                }
                switch (memberName)
                {
                    case "_reportSectionId":
                        _reportSectionId = (int)value;
                        break;
                    case "_reportSectionName":
                        _reportSectionName = (string)value;
                        break;
                    case "_reportSectionSchemaId":
                        _reportSectionSchemaId = (byte?)value;
                        break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }
        #endregion
        #region IComparable<ReportSection> Members
        /// <summary>
        /// Orders by section id only and returns -1, 0 or 1; for example, 7 against 2 gives 1. A
        /// null other throws.
        /// </summary>
        public int CompareTo(ReportSection other)
        {
            int result;
            if (this._reportSectionId == other._reportSectionId)
            {
                // equal
                result = 0;
            }
            else if (this._reportSectionId > other._reportSectionId)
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
        #endregion  //IComparable<ReportSection> Members
    }
}
