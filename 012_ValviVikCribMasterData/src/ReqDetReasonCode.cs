/*
 * Represents a request reason code, keyed by its string code, with a description and a child list
 * of per-status entries. AddStatus and RemoveStatus edit that list through FindStatus: removal
 * only flags an entry with DeferredDelete, and adding a status that is already present clears the
 * flag instead of creating a duplicate. Changing the code calls UpdateChildForeignKeys after the
 * new value is stored. Related-table rules and a friendly-name handler are registered when the
 * base asks for referential integrity rules, and codes sort by string comparison.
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
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    [Serializable]
    [DisplayName("Request Reason Code")]
    [Csla.WORMapper.Util.PermissionAttribute(Csla.WORMapper.Util.PermissionType.AllRightsInclDelete, "Purchasing:Research Requests")]
    [Csla.WORMapper.Util.PermissionAttribute(Csla.WORMapper.Util.PermissionType.Inactivate, "Purchasing:Research Requests")]
    [Csla.WORMapper.Util.PermissionAttribute(Csla.WORMapper.Util.PermissionType.Modify, "Purchasing:Research Requests")]
    [Csla.WORMapper.Util.PermissionAttribute(Csla.WORMapper.Util.PermissionType.View, "Purchasing:Research Requests")]
    [System.ComponentModel.DataObject(true)]
    public class ReqDetReasonCode : PersistBase<ReqDetReasonCode>, IObjectHelper, IComparable<ReqDetReasonCode>
    {
        #region Dependency Objects
        /// <summary>
        /// Registered holder for the child list; the getter obtains the list through
        /// GetRelatedChildList on each read.
        /// </summary>
        private static PropertyInfo<WORMapperBusinessListBase<ReqDetReasonCodeExt>> ReqDetReasonCodeExtListProperty =
            RegisterProperty(new PropertyInfo<WORMapperBusinessListBase<ReqDetReasonCodeExt>>("ReqDetReasonCodeExtList"));

        [Browsable(false)]
        public WORMapperBusinessListBase<ReqDetReasonCodeExt> ReqDetReasonCodeExtList
        {
            get { return GetRelatedChildList(ReqDetReasonCode.ReqDetReasonCodeExtListProperty); }
        }

        #endregion

        #region Private Members
        private String _reqDetReasonCodeMember;
        private String _reqDetReasonDescription;
        #endregion

        /// <summary>
        /// Linear scan returning the first entry whose status number matches, or null; entries
        /// flagged for deletion are still found, which is what lets AddStatus revive them.
        /// </summary>
        protected ReqDetReasonCodeExt FindStatus(int nStatus)
        {
            foreach (ReqDetReasonCodeExt Status in ReqDetReasonCodeExtList)
            {
                if (Status.ReqDetStatusNo == nStatus)
                {
                    return Status;
                }
            }

            return null;
        }

        public void AddStatus(int nStatus)
        {
            ReqDetReasonCodeExt Status = null;
            // Three outcomes: with no entry a new one is added; an entry flagged for deletion is
            // unflagged; an active entry is left as is, so repeated calls add nothing.
            if ((Status = FindStatus(nStatus)) == null)
            {
                Status = ReqDetReasonCodeExtList.AddNew();
                Status.ReqDetStatusNo = nStatus;
                // The new child takes the current code as its reason code, so
                // ReqDetReasonCodeMember must be set before statuses are added.
                Status.ReqDetReasonCode = ReqDetReasonCodeMember;
            }
            else
            {
                if (Status.DeferredDelete)
                    Status.DeferredDelete = false;
            }
        }

        public void RemoveStatus(int nStatus)
        {
            // An unknown status number is ignored; a found entry stays in the list with only its
            // flag set.
            ReqDetReasonCodeExt Status = FindStatus(nStatus);
            if (Status != null)
            {
                Status.DeferredDelete = true;
            }
        }
    



        /// <summary>
        /// Called from the code setter after the field is assigned and notifications are raised, so
        /// the update sees the new code.
        /// </summary>
        private void OnReqDetReasonCodeChanged()
        {
            UpdateChildForeignKeys();
        }

        #region Relationship Rules

        #region Class


        private static void AddClassReferentialIntegrityRules()
        {
            // Registers the friendly-name handler alongside the related-table rules; each rule
            // names a table, its column holding this code, and the IntegrityRule to apply.
            FriendlyPropertyNameLookup.RegisterNameHandler(typeof(ReqDetReasonCode), ReqDetReasonCode.GetFriendlyPropertyName);
            //ReqDetReasonCodeExt Implement Cascade Delete
            IMPLEMENT_RELATEDTABLEEX("ReqDetReasonCodeExt", "ReqDetReasonCode", IntegrityRule.Cascade);
            //RequestDetail Cascade Delete
            IMPLEMENT_RELATEDTABLEEX("RequestDetail", "ReqDetReasonCode", IntegrityRule.Cascade);
            //RequestStatusHistory Cascade Delete
            IMPLEMENT_RELATEDTABLEEX("RequestStatusHistory", "ReqDetStatusReasonCode", IntegrityRule.Cascade);
        }


        #endregion

        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }


        #region Instance

        #endregion


        #endregion


        private static bool GetFriendlyPropertyName(object target, string propertyName, out string friendlyName)
        {
            // DisplayColumn text wins; a property without one, such as ReqDetReasonCodeExtList,
            // falls back to StripPrefix with "ReqDet". Always returns true, so this handler always
            // supplies a name.
            friendlyName = FriendlyPropertyNameLookup.ExtractNameFromDisplayColumnAttribute(typeof(ReqDetReasonCode), propertyName);
            if (string.IsNullOrEmpty(friendlyName))
            {
                friendlyName = FriendlyPropertyNameLookup.StripPrefix("ReqDet", propertyName);
            }
            return true;
        }


        #region Properties

        /// <summary>
        /// Marked as the primary key but not an identity, since the key is a caller-supplied
        /// string.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        [DisplayColumn("Code", 0)]
        public string ReqDetReasonCodeMember
        {
            get
            {
                return _reqDetReasonCodeMember;
            }
            set
            {
                if (_reqDetReasonCodeMember != value)
                {
                    OnPropertyChanging("ReqDetReasonCodeMember", _reqDetReasonCodeMember, "_reqDetReasonCodeMember");
                    _reqDetReasonCodeMember = value;
                    OnPropertyChanged("ReqDetReasonCodeMember");
                    // Runs only on an actual change, after OnPropertyChanged has been raised.
                    OnReqDetReasonCodeChanged();
                }
            }
        }

        [DisplayColumn("Description", 1)]
        public string ReqDetReasonDescription
        {
            get
            {
                return _reqDetReasonDescription;
            }
            set
            {
                if (_reqDetReasonDescription != value)
                {
                    OnPropertyChanging("ReqDetReasonDescription", _reqDetReasonDescription, "_reqDetReasonDescription");
                    _reqDetReasonDescription = value;
                    OnPropertyChanged("ReqDetReasonDescription");
                }
            }
        }
        #endregion

        #region Maintenance

        /// <summary>
        /// Only a protected constructor exists, without the startTracking overload the other types
        /// here offer.
        /// </summary>
        protected ReqDetReasonCode()
        {
        }


        public override object GetPrimaryKeyValue()
        {
            return _reqDetReasonCodeMember;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_reqDetReasonCodeMember";
        }


        #endregion

        #region IObjectHelper Members

        /// <summary>
        /// Field access by private name for the two columns; any other name throws, including the
        /// child list, which has no case.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {

                    case "_reqDetReasonCodeMember":
                        return _reqDetReasonCodeMember;

                    case "_reqDetReasonDescription":
                        return _reqDetReasonDescription;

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
                // Outside loading, a null is stored for either string field.
                switch (memberName)
                {

                    case "_reqDetReasonCodeMember":
                        _reqDetReasonCodeMember = (String)value;
                        break;

                    case "_reqDetReasonDescription":
                        _reqDetReasonDescription = (String)value;
                        break;

                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }


        #endregion

        #region IComparable<ReqDetReasonCode> Members

        /// <summary>
        /// String.Compare is culture-sensitive, and a null code sorts before any non-null one;
        /// other must be non-null.
        /// </summary>
        public int CompareTo(ReqDetReasonCode other)
        {
            return String.Compare(_reqDetReasonCodeMember, other._reqDetReasonCodeMember);
        }

        #endregion
    }
}
