/*
 * Models one RFID tag record and the rules tying it to a crib bin, a serial ID, an item number or
 * an employee. The derived TagType picks one of those four fields by fixed priority, and most
 * other members branch on it: the effective item lookup, batch qualifiers, checkout resolution and
 * purging, and validation. Status, LastCrib, LastTransaction and LastEmployee record the tag's
 * latest movement and are written together by SetStatus, ClearStatus and the last-seen command.
 * Field values reach the mapper through the string-keyed IObjectHelper indexer. The same
 * underscore field names drive dirty tracking, OnSave reference renames and the duplicate-serial
 * rule, so they must stay in step. Setting SerialID copies the serial's item number into
 * ItemNumber before SerialIDChanged subscribers run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;

using Csla;
using Csla.Data;
using Csla.Validation;

using Wilson.ORMapper;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// RFID object.
    /// </summary>
    /// <remarks>
    /// This class is an implementation of the <see cref="IObjectHelper"/> interface.
    /// </remarks>
    [Serializable()]
    [DisplayName("RFID")]
    [DataObject(true)]
    public class RFID : PersistBase<RFID>, IPrimaryDescription, ISupportCustomFields, IObjectHelper, IComparable<RFID>
    {
        #region SerialIDChanged Handlers

        /// <summary>
        /// Handlers that cannot travel with the object: they are excluded from serialization and
        /// from undo snapshots, so they are lost when the object is copied through serialization.
        /// The event's add accessor decides which of the two lists a handler joins.
        /// </summary>
        [field: NonSerialized]
        [NotUndoable]
        private EventHandler _nonSerializableSerialIDChangedHandlers;

        /// <summary>
        /// Handlers whose method is public and either static or on a serializable type; these are
        /// serialized with the object, but being NotUndoable they are not restored by an undo.
        /// </summary>
        [NotUndoable]
        private EventHandler _serializableSerialIDChangedHandlers;
        #endregion
        #region Business Methods

        #region Factory Methods


        /// <summary>
        /// Sets the initial status of a new tag.
        /// </summary>
        protected override void DataPortal_Create()
        {
            // Base creation runs first so its defaults cannot overwrite the status set next. The
            // global:: path is needed because the nested RFIDStatus enum declared in this class
            // would otherwise shadow the namespace-level enum of the same name.
            base.DataPortal_Create();
            Status = (short)global::ValviVik.CribMaster.Data.RFIDStatus.Unassigned;
        }
        #endregion

        #region Validation and Business Rules

        /// <summary>
        /// returns true if TagType != RFID.TagTypes.CribBin or
        /// the crib bin's item exists and is not serialized.
        ///
        /// Otherwise, it returns false.
        ///
        /// Note: Unable to checkout may be evaluated by the Crib because it
        /// has another bin
        ///
        /// </summary>
        [Browsable(false)]
        public bool AllowOtherCrib
        {
            get
            {
                // Any non-bin tag returns true. For a bin tag, ItemObject resolves through the
                // bin's item, so a bin with no item, or with no matching inventory record, returns
                // false, as does a bin holding a serialized item.
                return TagType != TagTypes.CribBin || (ItemObject != null && !ItemObject.IsSerialized);
            }
        }

        /// <summary>
        /// This returns an Item qualifier to be used
        /// when creating batch messages (such as BLB)
        /// </summary>
        /// <param name="BatchItemQualifier"></param>
        /// <returns>false if an qualifier is not found</returns>
        public bool GetBatchItemQualifier(out string BatchItemQualifier)
        {
            bool bRet = true;
            BatchItemQualifier = string.Empty;
            // The branches follow the same priority as TagType with the bin first, so a tag
            // carrying both a bin and a serial yields a bin-based qualifier.
            if (!String.IsNullOrEmpty(CribBin))
            {
                // A bin holding exactly one serial is reported by that serial: bin "A1" with the
                // single serial "S7" gives "/SS7", while zero or two serials in that bin give
                // "/BA1".
                if (ItemSerial.Count("CRIBBIN={0}", CribBin) == 1)
                {
                    BatchItemQualifier = "/S" + ItemSerial.GetField<string>("SERIALID", "CRIBBIN", CribBin);
                }
                else
                {
                    BatchItemQualifier = "/B" + CribBin;
                }
            }
            else if (!String.IsNullOrEmpty(SerialID))
            {
                // Reached only when no bin is set, so the tag's own serial is used directly
                // without a lookup.
                BatchItemQualifier = "/S" + SerialID;
            }
            else if (!String.IsNullOrEmpty(ItemNumber))
            {
                BatchItemQualifier = "/I" + ItemNumber;
            }
            else
            {
                // Employee-only and unassigned tags leave the qualifier as the empty string and
                // return false.
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// This functions checks the tag status against the given RFIDStatus.
        /// A tag without a status is treated as status 0.
        /// </summary>
        public bool IsStatus(global::ValviVik.CribMaster.Data.RFIDStatus status)
        {
            return Status.GetValueOrDefault() == (short)status;
        }
        /// <summary>
        /// This sets the status to RFIDStatus.Unassigned
        /// </summary>
        /// <param name="lastTransaction"></param>
        /// <param name="lastEmployee"></param>
        public void ClearStatus(DateTime lastTransaction, string lastEmployee)
        {
            // A null status stays null, and only a status that is already set is reset. LastCrib
            // follows the same rule and becomes zero rather than null.
            if (Status != null)
            {
                Status = (short)global::ValviVik.CribMaster.Data.RFIDStatus.Unassigned;
            }
            if (LastCrib != null)
            {
                LastCrib = 0;
            }
            // LastTransaction's setter strips milliseconds, so the stored time can differ from the
            // argument passed in.
            LastTransaction = lastTransaction;
            LastEmployee = lastEmployee;
        }

        /// <summary>
        /// This sets the status, last employee, updates the last transaction
        ///
        /// also sets the LastCrib
        /// </summary>
        public void SetStatus(global::ValviVik.CribMaster.Data.RFIDStatus status, int nLastCrib, DateTime lastTransaction, string lastEmployee)
        {
            Status = (short)status;
            LastCrib = nLastCrib;

            LastTransaction = lastTransaction;
            LastEmployee = lastEmployee;
        }
        /// <summary>
        /// This function is just like the SetStatus but
        /// it does not modify the LastEmployee or the LastTransaction.
        ///
        /// This is reserved for use by the QNT command only
        /// </summary>
        /// <param name="status"></param>
        /// <param name="nLastCrib"></param>
        public void SetStatus(global::ValviVik.CribMaster.Data.RFIDStatus status, int nLastCrib)
        {
            // The values still go through the property setters, so change notices and dirty
            // tracking happen as they do in the four-argument overload.
            Status = (short)status;
            LastCrib = nLastCrib;
        }

        /// <summary>
        /// This returns the tag type
        /// </summary>
        [DisplayColumn("Tag Type", 13)]
        public TagTypes TagType
        {
            get
            {
                // Checks run in fixed priority. A tag with both a crib bin and a serial ID is a
                // CribBin tag, and one with only an item number and an employee ID is an Item tag.
                // Only five enum values can come out of this getter: the aliases and the values 6
                // to 9 are never returned.
                if (!string.IsNullOrEmpty(CribBin))
                {
                    return TagTypes.CribBin;
                }
                if (!string.IsNullOrEmpty(SerialID))
                {
                    return TagTypes.SerialID;
                }
                if (!string.IsNullOrEmpty(ItemNumber))
                {
                    return TagTypes.Item;
                }
                if (!string.IsNullOrEmpty(EmployeeID))
                {
                    return TagTypes.Employee;
                }
                return TagTypes.Unknown;
            }
        }

        /// <summary>
        /// Blanks every assignment field to an empty string, so TagType becomes Unknown, and then
        /// records the clear under the current time and user. OverrideCrib is nulled as well, which
        /// keeps RestrictOverrideCrib satisfied now that the tag is no longer an Item tag.
        /// </summary>
        public void ClearAssignment()
        {
            SerialID = string.Empty;
            CribBin = string.Empty;
            ItemNumber = string.Empty;
            EmployeeID = string.Empty;
            // As in ClearStatus, a null lot stays null and only a lot that is set becomes zero.
            if (LotNo != null)
            {
                LotNo = 0;
            }
            OverrideCrib = null;

            ClearStatus(DateTimeHelper.Now, EMPLOYEE.GetCurrentUserId());
        }

        /// <summary>
        /// Return item object reference linked via item number.
        /// </summary>
        [Browsable(false)]
        public INVENTRY ItemObject
        {
            get
            {
                // The key is the effective item number, not the ItemNumber field, so a bin or
                // serial tag shows the item of its bin or serial. Employee and unknown tags pass
                // an empty key.
                return GetDependencyProperty<INVENTRY, string>(INVENTRYObjectProperty, GetEffectiveItemNumber());
            }
        }

        public string ItemObjectDescription
        {
            get
            {
                // Falls back to an empty string when no item resolves, so display code needs no
                // null check.
                if (ItemObject != null)
                {
                    return ItemObject.Description1;
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Gets the object associated with the CribBin
        /// </summary>
        [Browsable(false)]
        public STATION BinObject
        {
            get
            {
                // Bin tags key the station lookup on CribBin directly, unlike ItemObject, which
                // derives its key.
                return GetDependencyProperty<STATION, string>(STATIONObjectProperty, CribBin);
            }
        }

        /// <summary>
        /// Gets the serial object match to the SerialID field
        /// </summary>
        [Browsable(false)]
        public ItemSerial ItemSerialObject
        {
            get
            {
                return GetDependencyProperty<ItemSerial, string>(ItemSerialObjectProperty, SerialID);
            }
        }

        [Browsable(false)]
        public LotNumber LotNumberObject
        {
            get
            {
                // LotNo is nullable, so this lookup's key type is int? rather than string.
                return GetDependencyProperty<LotNumber, int?>(LotNumberObjectProperty, LotNo);
            }
        }

        public string LotNumber
        {
            get
            {
                if (LotNumberObject != null)
                {
                    return LotNumberObject.LotNumberMember;
                }
                return String.Empty;
            }
        }

        [Browsable(false)]
        public EMPLOYEE EmployeeObject
        {
            get
            {
                return GetDependencyProperty<EMPLOYEE, string>(EMPLOYEEObjectProperty, EmployeeID);
            }
        }

        /// <summary>
        /// return EMPLOYEE's name otherwise string.Empty
        /// </summary>
        public string EmployeeName
        {
            get
            {
                if (EmployeeObject != null)
                {
                    return EmployeeObject.Name;
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Stamps a new history row with the current time and reader details. It then saves that
        /// row and the tag's LastCrib in one transaction through the nested command and returns the
        /// command's history argument after the save.
        /// </summary>
        public static RFIDLastSeenHistory CheckIntoLastSeen(int rfidNo, string readerName, string notation, int nCrib)
        {
            RFIDLastSeenHistory history = RFIDLastSeenHistory.Create();

            history.RFIDNo = rfidNo;
            history.RFIDDateLastSeen = DateTimeHelper.CurrentTime;
            history.RFIDReaderName = readerName;
            history.RFIDNotation = notation;
            return TransactionalCommand<CheckIntoLastSeenCribCommand, RFIDLastSeenHistory, int>.Execute(history, nCrib).Argument;
        }

        /// <summary>
        /// This returns:
        ///     1 -- Tag not in RFID table
        ///     2 -- Tag is assigned to empl id, bin, serial or item number
        ///     3 -- Tag has not been assigned
        ///
        /// If this function returns 2, then OldContext will contain a string of the
        /// RFID tag and the assignment
        /// </summary>
        /// <param name="Tag"></param>
        /// <param name="OldContext"></param>
        public static int RFIDIsAssigned(string Tag, out string OldContext)
        {
            // Looks the tag up by its RFID text value and then delegates. An unknown text value
            // gives a null tag here, and so result 1.
            return RFIDIsAssigned(GetFirst("RFID={0}", "RFIDNO", Tag), out OldContext);
        }

        public static int RFIDIsAssigned(RFID rfid, out string OldContext)
        {
            // The initial 0 is never returned: a found tag starts at 3 and a missing one gets 1.
            int retVal = 0;
            OldContext = string.Empty;
            if (rfid != null)
            {
                string TagAssignment = rfid.RFIDMember;
                retVal = 3;

                // The checks do not stop at the first match, so when several fields are set the
                // last one decides the message. A tag with an item number and a crib bin reports
                // the crib bin, which is the same priority TagType applies.
                if (!string.IsNullOrEmpty(rfid.EmployeeID))
                {
                    retVal = 2;
                    OldContext = string.Format(Properties.Resource.IDS_TAG_0_ISALREADYASSIGNEDTOEMPLOYEE_1, TagAssignment, rfid.EmployeeID);
                }
                if (!string.IsNullOrEmpty(rfid.ItemNumber))
                {
                    retVal = 2;
                    OldContext = string.Format(Properties.Resource.IDS_TAG_0_ISALREADYASSIGNEDTOITEMNUMBER_1, TagAssignment, rfid.ItemNumber);
                }
                if (!string.IsNullOrEmpty(rfid.SerialID))
                {
                    retVal = 2;
                    OldContext = string.Format(Properties.Resource.IDS_TAG_0_ISALREADYASSIGNEDTOSERIAL_1, TagAssignment, rfid.SerialID);
                }
                if (!string.IsNullOrEmpty(rfid.CribBin))
                {
                    retVal = 2;
                    OldContext = string.Format(Properties.Resource.IDS_TAG_0_ISALREADYASSIGNEDTOCRIBBIN_1, TagAssignment, rfid.CribBin);
                }
            }
            else
            {
                retVal = 1;
            }
            return retVal;
        }

        /// <summary>
        /// Searches for a tag already holding the object's bin, serial or employee ID. Any other
        /// implementer of the interface skips every lookup and returns false.
        /// </summary>
        [Obsolete]
        public static bool TagAlreadyAssigned(IAcceptRfidAssignment someObject)
        {
            RFID rfidDataObject = null;

            if (someObject is STATION)
            {
                rfidDataObject = RFID.GetFirst("CRIBBIN={0}", "CRIBBIN", ((STATION)someObject).CribBin);
            }
            else if (someObject is ItemSerial)
            {
                rfidDataObject = RFID.GetFirst("SERIALID={0}", "SERIALID", ((ItemSerial)someObject).SerialID);
            }
            else if (someObject is EMPLOYEE)
            {
                rfidDataObject = RFID.GetFirst("EMPLOYEEID={0}", "EMPLOYEEID", ((EMPLOYEE)someObject).Id);
            }

            if (rfidDataObject != null)
                return true;

            return false;
        }

        public string GetEffectiveItemNumber()
        {
            // This local shadows the ItemNumber property, which is why the Item case reads
            // this.ItemNumber.
            string ItemNumber = string.Empty;
            switch (TagType)
            {
                case RFID.TagTypes.CribBin:
                    // A bin tag whose STATION record is missing yields an empty string rather than
                    // null.
                    if (BinObject != null)
                    {
                        ItemNumber = BinObject.Item;
                    }
                    break;
                case RFID.TagTypes.Item:
                    ItemNumber = this.ItemNumber;
                    break;
                case RFID.TagTypes.SerialID:
                    // Returns directly; a missing serial record falls through to the empty string.
                    if (ItemSerialObject != null)
                        return ItemSerialObject.ItemNumber;
                    break;
                default:
                    break;
            }
            return ItemNumber;
        }
        #region ItemSerial checkout/return support

        // Flag to enable or turn off the checkout purge
        // that occurs when transactions cause an RFID_No
        // to be released to Service
        private static bool? _bEnableSingleCribBinPurge = null;

        /// <summary>
        /// This function returns true(default) if it is enabled, false if disabled
        ///
        /// see overrides.config
        /// </summary>
        public static bool EnableSingleCribBinPurge
        {
            get
            {
                // The setting is read once and cached in the static field for the life of the
                // process, so later edits to the config entry are not seen.
                if (_bEnableSingleCribBinPurge == null)
                {
                    // This is the line that is used to look-up the configuration entries from the configuration file
                    String trackEntry = ConfigurationManager.AppSettings["EnableSingleCribBinPurge"];
                    // Only the text "false", in any letter case, disables the purge. A missing
                    // key, an empty value or any other text leaves it enabled: "False" gives
                    // false, while "no" gives true.
                    _bEnableSingleCribBinPurge = !(false.ToString().Equals(trackEntry, StringComparison.InvariantCultureIgnoreCase));
                }
                return (bool)_bEnableSingleCribBinPurge;
            }
        }

        /// <summary>
        /// For ItemSerial support
        ///
        /// Note: Only purges CheckOut records iff EnableSingleCribBinPurge
        ///
        /// </summary>
        internal void PurgeCheckOutRecord(TransactionContext context)
        {
            // Serial tags remove checkouts linked either by tag number or by serial ID, so a
            // serial checked out without its tag is cleared too.
            if (TagType == TagTypes.SerialID)
            {
                CHECKOUT.Delete(context, "CHECKOUTRFIDNO={0} OR SERIALID={1}", RFIDNo, SerialID);
            }
            else if (CHECKOUT.Delete(context, "CHECKOUTRFIDNO={0}", RFIDNo) == 0)
            {
                // This handles single serial items that are checked out to bins
                if (EnableSingleCribBinPurge &&
                    TagType == TagTypes.CribBin &&
                    ItemObject != null &&
                    ItemObject.IsSerialized &&
                    RFID.Count("CRIBBIN={0}", CribBin) == 1)
                {
                    // This fallback runs only when no checkout carried the tag number, the setting
                    // is on, the bin's item is serialized and this is the only tag on the bin. It
                    // then clears every checkout for that bin.
                    CHECKOUT.Delete(context, "CRIBBIN={0}", CribBin);
                }
            }
        }

        /// <summary>
        /// For ItemSerial support:
        /// This function resolves a CheckOut record
        ///
        /// The order of assignment is:
        ///     SerialID/Crib/EmployeeID/Item/General
        ///
        /// returns null if nothing is found
        /// </summary>
        public CHECKOUT ResolveCheckOutRecord(Int32 Crib, string employeeID)
        {
            // A checkout carrying this tag's number always wins. The type-specific searches below
            // run only when no such checkout exists.
            CHECKOUT checkOutObject = CHECKOUT.GetFirst("CheckOutRFIDNo={0}", string.Empty, RFIDNo);

            if (checkOutObject == null)
            {
                if (TagType == TagTypes.SerialID)
                {
                    checkOutObject = CHECKOUT.GetFirst("SerialID={0}", string.Empty, SerialID);
                }
                else if (TagType == TagTypes.CribBin)
                {
                    // Prefers the given employee's checkout on the bin and falls back to any
                    // checkout on the bin. Employee and unknown tags run no search and end with
                    // null.
                    checkOutObject = CHECKOUT.GetFirst("CribBin={0} AND Employee={1}", string.Empty, CribBin, employeeID);
                    if (checkOutObject == null)
                    {
                        checkOutObject = CHECKOUT.GetFirst("CribBin={0}", string.Empty, CribBin);
                    }
                }
                else if (TagType == TagTypes.Item)
                {
                    // Item tags match only a checkout of that item by the given employee, with no
                    // fallback to other employees.
                    checkOutObject = CHECKOUT.GetFirst("Item={0} AND Employee={1}", string.Empty, ItemNumber, employeeID);
                }
            }
            return checkOutObject;
        }

        /// <summary>
        /// Some methods require a serial ID.
        /// If we're dealing with an empty CribBin that has only one associated ItemSerial...
        /// We can use that ItemSerial as a convenience to avoid forcing the user to always
        /// return an Item via:
        ///
        ///     I{ItemNumber}/S{SerialID}
        ///
        /// If such a SerialID cannot be resolved, an empty string is returned.
        /// </summary>
        public string ResolveSerialID()
        {
            string newSerialID = String.Empty;
            if (!String.IsNullOrEmpty(SerialID))
            {
                newSerialID = SerialID;
            }
            else if (TagType == TagTypes.CribBin && ItemSerial.Count("CRIBBIN={0}", CribBin) == 1)
            {
                newSerialID = ItemSerial.GetField<string>("SERIALID", "CRIBBIN", CribBin);
            }
            return newSerialID;
        }

        #endregion

        #region RelatedFieldName translations

        protected override void OnSave(TransactionContext transaction)
        {
            // The base save runs first. The renames below use the same transaction, so they commit
            // or roll back together with the tag.
            base.OnSave(transaction);

            object oldValue;
            // oldValue holds the RFID text from before the edit. Each rule whose primary column is
            // "RFID", such as the RFIDCountDetail and RFIDActivity rules registered below,
            // rewrites rows that stored the old text.
            if (IsDirtyField("_rFIDMember", out oldValue))
            {
                foreach (ReferentialIntegrityRule integrityRule in RefIntRulesManager.RulesList)
                {
                    if (integrityRule.PrimaryColumnName == "RFID")
                    {
                        integrityRule.RenameReferences(oldValue, _rFIDMember, transaction);
                    }
                }
            }
        }
        #endregion
        #region Referential Integrity Rules

        /// <summary>
        /// Your foreign key references go here
        /// </summary>
        private static void AddClassReferentialIntegrityRules()
        {

            // Cascade Delete Trans, CheckOut Records, BatchLogs, RFIDCountHistory, RFIDLastSeen
            IMPLEMENT_RELATEDTABLEEX("Trans", "TransRFIDNo", IntegrityRule.Propagate);
            // Most relations link by the numeric RFIDNo. The entries that call
            // SetPrimaryColumnName("RFID") link by the tag's text instead, which is why OnSave
            // renames their rows when that text changes.
            IMPLEMENT_RELATEDTABLEEX("CheckOut", "CheckOutRFIDNo", IntegrityRule.Cascade);
            IMPLEMENT_RELATEDTABLEEX("BatchLog", "BatchRFIDNo", IntegrityRule.Cascade);
            IMPLEMENT_RELATEDTABLEEX("RFIDLastSeenHistory", "RFIDNo", IntegrityRule.Restrict);
            IMPLEMENT_RELATEDTABLEEX("RFIDCountDetail", "RFID", IntegrityRule.Restrict).SetPrimaryColumnName("RFID");

            // Like RFIDLastSeenHistory, we want to restrict deletes
            IMPLEMENT_RELATEDTABLEEX("RFIDActivity", "RFID", IntegrityRule.Restrict).SetPrimaryColumnName("RFID");

            // Handle sub-tags
            IMPLEMENT_RELATEDTABLEEX("RFID", "ParentRFIDNo", IntegrityRule.Cascade);
            IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='RFID'", IntegrityRule.Ignore | IntegrityRule.StringKey);

        }
        /// <summary>
        /// Connects the static rule builder to the base class's rule setup.
        /// </summary>
        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }
        #endregion
        #region Business Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // Two rules guard RFIDMember: it must be non-empty and, through UniqueName, unique.
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("RFIDMember") { PropertyFriendlyName = "RFID" });
            ValidationRules.AddRule<RFID>(RFID.UniqueName, "RFIDMember");

            // Start serial id rules
            ValidationRules.AddRule<RFID>(SerialIDRequiredForSerializedItem, "SerialID");
            ValidationRules.AddRule<RFID>(BlockDuplicateSerialID, "SerialID");
            // Changing ItemNumber or CribBin reruns the SerialID rules, because both feed TagType
            // and ItemObject, which those rules read.
            ValidationRules.AddDependentProperty("ItemNumber", "SerialID");
            ValidationRules.AddDependentProperty("CribBin", "SerialID");
            // End serial id validation

            // Start OverrideCrib rules
            ValidationRules.AddRule<RFID>(RestrictOverrideCrib, "OverrideCrib");
            // RestrictOverrideCrib depends on TagType, so each field that can change the tag type
            // reruns it.
            ValidationRules.AddDependentProperty("ItemNumber", "OverrideCrib");
            ValidationRules.AddDependentProperty("CribBin", "OverrideCrib");
            ValidationRules.AddDependentProperty("Employee", "OverrideCrib");
            ValidationRules.AddDependentProperty("SerialID", "OverrideCrib");
            ValidationRules.AddDependentProperty("LotNo", "OverrideCrib");
            // End OverrideCrib rules
        }

        #region ISERIAL Rules
        protected static bool SerialIDRequiredForSerializedItem(RFID target, RuleArgs e)
        {
            bool bPassed = true;
            // A SerialID tag already has a non-empty serial, so in practice only Item tags whose
            // inventory record is serialized fail here. Bin tags are exempt even when their item
            // is serialized.
            if (target.TagType == TagTypes.Item || target.TagType == TagTypes.SerialID)
            {
                if (string.IsNullOrEmpty(target.SerialID) &&
                    target.ItemObject != null &&
                    target.ItemObject.IsSerialized)
                {
                    e.Description = string.Format(Data.Properties.Resource.IDS_SERIALIDREQUIREDFORSERIALIZEDITEM_0, target.ItemNumber);
                    bPassed = false;
                }
            }
            return bPassed;
        }

        /// <summary>
        /// [Bug #1879]
        /// :: When user specified a SerialID, we always overide the ItemNumber
        /// :: regardless of what's there
        /// </summary>
        private void SetItemNumberForSerialID()
        {
            // Runs on every SerialID change. When the serial record exists, its item number
            // replaces ItemNumber regardless of what was entered; an unknown serial leaves
            // ItemNumber unchanged.
            if (ItemSerialObject != null)
            {
                ItemNumber = ItemSerialObject.ItemNumber;
            }
        }

        /// <summary>
        /// [Bug #1879]
        /// Addressing a long standing issue where several RFID tags can be
        /// programmed with the same serial ID and messing up several systems
        /// (XLS and the database itself &amp;c)
        /// </summary>
        public static bool BlockDuplicateSerialID(RFID target, RuleArgs e)
        {
            bool bPassed = true;
            if (!string.IsNullOrEmpty(target.SerialID))
            {
                // Checked only for new tags or a changed serial, so validating an unchanged,
                // already stored tag does not flag an existing duplicate again.
                if (target.IsNew || target.IsDirtyField("_serialID"))
                {
                    string OtherTagID = RFID.GetField<string>("RFID", "SERIALID", target.SerialID);
                    if (!string.IsNullOrEmpty(OtherTagID))
                    {
                        e.Description = string.Format(Data.Properties.Resource.IDS_SERIALID_0_ISALREADYASSIGNEDTORFIDTAG_1, target.SerialID, OtherTagID);
                        // Only the text "true", in any letter case, turns the duplicate into a
                        // warning; anything else makes it an error. Both cases return false, and
                        // the severity decides whether the object stays savable.
                        if ("true".Equals(ConfigurationManager.AppSettings["AllowDuplicateSerialRFIDTag"], StringComparison.OrdinalIgnoreCase))
                        {
                            e.Severity = RuleSeverity.Warning;
                        }
                        else
                        {
                            e.Severity = RuleSeverity.Error;
                        }
                        bPassed = false;
                    }
                }
            }
            return bPassed;
        }
        #endregion

        #region OverrideCrib Rules
        public static bool RestrictOverrideCrib(RFID target, RuleArgs e)
        {
            bool bPassed = true;
            // An override crib is allowed only on Item tags. A bin, serial, employee or unknown
            // tag with one set fails, and the message names its tag type.
            if (target.OverrideCrib != null &&
                target.TagType != TagTypes.Item)
            {
                e.Description = string.Format(Data.Properties.Resource.IDS_OVERRIDECRIBCANNOTBESPECIFIEDFOR_0_ASSIGNEDTAG, target.TagType);
                bPassed = false;
            }
            return bPassed;
        }
        #endregion

        #endregion

        #endregion

        #endregion


        #region Nested Classes

        /// <summary>
        /// Saves a last seen history record and updates the last crib of its tag
        /// in one transaction.
        /// </summary>
        [Serializable()]
        private class CheckIntoLastSeenCribCommand : TransactionalCommand<CheckIntoLastSeenCribCommand, RFIDLastSeenHistory, int>
        {
            protected override void Execute(TransactionContext context)
            {
                // The history row is saved before the tag is fetched, so a missing tag still
                // leaves the history saved in the transaction, while LastCrib is written only when
                // the tag exists. Argument2 is the crib number passed to Execute.
                Argument.Update(context);
                RFID rfid = RFID.Get(Argument.RFIDNo);
                if (rfid != null)
                {
                    rfid.LastCrib = Argument2;
                    rfid.Update(context);
                }
            }

            public CheckIntoLastSeenCribCommand()
            {
            }
        }

        /// <summary>
        /// Members without explicit values number from 0: CribBin 0, Item 1, SerialID 2, Employee
        /// 3, Unused 4, Unknown 5. Every alias shares one of those numbers, so Tool == SerialID is
        /// true and a switch cannot list both as separate cases.
        /// </summary>
        public enum TagTypes
        {
            CribBin,
            Item,
            SerialID,
            Employee,
            Unused,
            Unknown,
            CribBinTagType = CribBin,
            ItemTagType = Item,
            SerialIdTagType = SerialID,
            EmployeeTagtype = Employee,
            UnknownTagtype = Unknown,
            Bin = CribBin,
            BinOnTag = CribBin,
            ItemOnTag = Item,
            Tool = SerialID,
            SerializedItem = SerialID,
            ItemNumber = Item,
            SerialOnTag = SerialID,
            None = Unknown,
            Misc = Unknown,
            // New values: kinds of tag that no assignment field tells.
            OldForeign = 6,
            ClientDomestic = 7,
            CommonUse = 8,
            Transient = 9,
            Temporary = Transient,
            Serial = SerialID,
            Structural = CribBin,
        };

        /// <summary>
        /// The Status column values, as the kiosk stores them.
        /// </summary>
        public enum RFIDStatus : short
        {
            /// <summary>
            /// Inside this class the name RFIDStatus means this nested enum, so code that needs the
            /// namespace-level enum must write the full global:: path, as the methods above do. In
            /// carries the same number as that enum's Stock.
            /// </summary>
            In = (short)global::ValviVik.CribMaster.Data.RFIDStatus.Stock,
        }

        /// <summary>
        /// The serial status values the kiosk compares a tag's serial with.
        /// </summary>
        public enum StatusValues
        {
            /// <summary>
            /// Carries the numeric value of GaugeStatuses.Available, so comparisons can use this
            /// class's own type.
            /// </summary>
            Available = GaugeStatuses.Available,
        }
        #endregion

        #region PRIMITIVE_CSLA

        #region SerialIDChanged Handlers

        public event EventHandler SerialIDChanged
        {
            add
            {
                // The same test picks the list on add and on remove, so a handler is always
                // removed from the list it joined. Private handlers, and instance handlers on
                // non-serializable types, go to the non-serialized list.
                if (value.Method.IsPublic && (value.Method.DeclaringType.IsSerializable || value.Method.IsStatic))
                    _serializableSerialIDChangedHandlers = (EventHandler)Delegate.Combine(_serializableSerialIDChangedHandlers, value);
                else
                    _nonSerializableSerialIDChangedHandlers = (EventHandler)Delegate.Combine(_nonSerializableSerialIDChangedHandlers, value);
            }
            remove
            {
                if (value.Method.IsPublic && (value.Method.DeclaringType.IsSerializable || value.Method.IsStatic))
                    _serializableSerialIDChangedHandlers = (EventHandler)Delegate.Remove(_serializableSerialIDChangedHandlers, value);
                else
                    _nonSerializableSerialIDChangedHandlers = (EventHandler)Delegate.Remove(_nonSerializableSerialIDChangedHandlers, value);
            }
        }

        #endregion

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected void OnSerialIDChanged()
        {
            // ItemNumber is updated before any handler runs, so subscribers already see the
            // serial's item number. Non-serialized handlers are called before serialized ones.
            SetItemNumberForSerialID();
            EventArgs e = EventArgs.Empty;
            if (_nonSerializableSerialIDChangedHandlers != null)
                _nonSerializableSerialIDChangedHandlers(this, e);
            if (_serializableSerialIDChangedHandlers != null)
                _serializableSerialIDChangedHandlers(this, e);
        }

        #region IPrimaryDescription Members
        public string PrimaryDescription
        {
            get
            {
                // For example, tag "T100" on a bin whose item is "ABC" gives "T100, Item ABC". A
                // tag with no effective item gives just its RFID text.
                string Description = RFIDMember;
                string ItemNumber = GetEffectiveItemNumber();
                if (!String.IsNullOrEmpty(ItemNumber))
                {
                    Description += string.Format(", Item {0}", ItemNumber);
                }
                return Description;
            }
        }
        #endregion

        #region Properties

        [DataObjectField(true, true)]
        [ReadOnly(true)]
        [DisplayColumn("RFID No", 0)]
        public Int32 RFIDNo
        {
            get { return _rFIDNo; }
            // RFIDNo is the key and can be set only within the assembly.
            internal set
            {
                // Every setter follows one pattern: it does nothing when the value is equal, and
                // otherwise OnPropertyChanging receives the old value and the backing field name.
                // That name is the one IsDirtyField and the IObjectHelper indexer use later.
                if (_rFIDNo != value)
                {
                    OnPropertyChanging("RFIDNo", _rFIDNo, "_rFIDNo");
                    _rFIDNo = value;
                    OnPropertyChanged("RFIDNo");
                }
            }
        }

        [DisplayColumn("RF ID", 1)]
        public String RFIDMember
        {
            get { return _rFIDMember; }
            set
            {
                if (_rFIDMember != value)
                {
                    OnPropertyChanging("RFIDMember", _rFIDMember, "_rFIDMember");
                    _rFIDMember = value;
                    OnPropertyChanged("RFIDMember");
                }
            }
        }

        [DisplayColumn("Employee ID", 2)]
        public String EmployeeID
        {
            get { return _employeeID; }
            set
            {
                if (_employeeID != value)
                {
                    OnPropertyChanging("EmployeeID", _employeeID, "_employeeID");
                    _employeeID = value;
                    OnPropertyChanged("EmployeeID");
                }
            }
        }

        [DisplayColumn("Item Number", 4)]
        public String ItemNumber
        {
            get { return _itemNumber; }
            set
            {
                if (_itemNumber != value)
                {
                    OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
                    _itemNumber = value;
                    OnPropertyChanged("ItemNumber");
                }
            }
        }

        [DisplayColumn("Serial Id", 6)]
        public String SerialID
        {
            get { return _serialID; }
            set
            {
                if (_serialID != value)
                {
                    OnPropertyChanging("SerialID", _serialID, "_serialID");
                    _serialID = value;
                    // The serial hook fires only on a real change, after the property change
                    // notice.
                    OnPropertyChanged("SerialID");

                    // Serial Event handling goes here
                    OnSerialIDChanged();
                }
            }
        }

        public Int32? LotNo
        {
            get { return _lotNo; }
            set
            {
                if (_lotNo != value)
                {
                    OnPropertyChanging("LotNo", _lotNo, "_lotNo");
                    _lotNo = value;
                    OnPropertyChanged("LotNo");
                }
            }
        }

        [DisplayColumn("Crib-Bin", 8)]
        public String CribBin
        {
            get { return _cribBin; }
            set
            {
                if (_cribBin != value)
                {
                    OnPropertyChanging("CribBin", _cribBin, "_cribBin");
                    _cribBin = value;
                    OnPropertyChanged("CribBin");
                }
            }
        }

        [ReadOnly(true)]
        public String LastEmployee
        {
            get { return _lastEmployee; }
            set
            {
                if (_lastEmployee != value)
                {
                    OnPropertyChanging("LastEmployee", _lastEmployee, "_lastEmployee");
                    _lastEmployee = value;
                    OnPropertyChanged("LastEmployee");
                }
            }
        }

        [ReadOnly(true)]
        [DisplayColumn("Last Transaction", 11)]
        public DateTime? LastTransaction
        {
            get { return _lastTransaction; }
            set
            {
                if (_lastTransaction != value)
                {
                    OnPropertyChanging("LastTransaction", _lastTransaction, "_lastTransaction");
                    _lastTransaction = value;
                    // Milliseconds are stripped after the equality test. A value that differs only
                    // in milliseconds therefore still raises change notices, even though the
                    // stored value ends up the same as before.
                    Util.Utilities.StripMilliseconds(ref _lastTransaction);
                    OnPropertyChanged("LastTransaction");
                }
            }
        }

        [ReadOnly(true)]
        [DisplayColumn("Last Crib", 10)]
        public Int32? LastCrib
        {
            get { return _lastCrib; }
            set
            {
                if (_lastCrib != value)
                {
                    OnPropertyChanging("LastCrib", _lastCrib, "_lastCrib");
                    _lastCrib = value;
                    OnPropertyChanged("LastCrib");
                }
            }
        }

        [ReadOnly(true)]
        [DisplayColumn("Status", 9)]
        public Int16? Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    OnPropertyChanging("Status", _status, "_status");
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }

        [ReadOnly(true)]
        [DisplayColumn("Read Count", -1)]
        public Int32? ReadCount
        {
            get { return _readCount; }
            // Read counts can be set only from within the assembly.
            internal set
            {
                if (_readCount != value)
                {
                    OnPropertyChanging("ReadCount", _readCount, "_readCount");
                    _readCount = value;
                    OnPropertyChanged("ReadCount");
                }
            }
        }

        [DisplayColumn("Override Crib", 12)]
        public Int32? OverrideCrib
        {
            get { return _overrideCrib; }
            set
            {
                if (_overrideCrib != value)
                {
                    OnPropertyChanging("OverrideCrib", _overrideCrib, "_overrideCrib");
                    _overrideCrib = value;
                    OnPropertyChanged("OverrideCrib");
                }
            }
        }

        [DisplayColumn("Parent RFID No", -1)]
        public Int32? ParentRFIDNo
        {
            get { return _parentRFIDNo; }
            set
            {
                if (_parentRFIDNo != value)
                {
                    OnPropertyChanging("ParentRFIDNo", _parentRFIDNo, "_parentRFIDNo");
                    _parentRFIDNo = value;
                    OnPropertyChanged("ParentRFIDNo");
                }
            }
        }

        /// <summary>
        /// Gets or sets the RFID Adddate value.
        /// </summary>
        /// <value>The Addtime.</value>
        public DateTime? RfidAdddate
        {
            get { return _rfidAdddate; }
            set
            {
                if (_rfidAdddate != value)
                {
                    OnPropertyChanging("RfidAdddate", _rfidAdddate, "_rfidAdddate");
                    _rfidAdddate = value;
                    // Same millisecond stripping as LastTransaction, applied after the change
                    // test.
                    Util.Utilities.StripMilliseconds(ref _rfidAdddate);
                    OnPropertyChanged("RfidAdddate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the RFID Adduid value.
        /// </summary>
        /// <value>The Adduid.</value>
        public String RfidAdduid
        {
            get { return _rfidAdduid; }
            set
            {
                if (_rfidAdduid != value)
                {
                    OnPropertyChanging("RfidAdduid", _rfidAdduid, "_rfidAdduid");
                    _rfidAdduid = value;
                    OnPropertyChanged("RfidAdduid");
                }
            }
        }

        /// <summary>
        /// Gets or sets the RFID Updtime value.
        /// </summary>
        /// <value>The Updtime.</value>
        public DateTime? RfidUpdatedate
        {
            get { return _rfidUpdatedate; }
            set
            {
                if (_rfidUpdatedate != value)
                {
                    OnPropertyChanging("RfidUpdatedate", _rfidUpdatedate, "_rfidUpdatedate");
                    _rfidUpdatedate = value;
                    Util.Utilities.StripMilliseconds(ref _rfidUpdatedate);
                    OnPropertyChanged("RfidUpdatedate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the RFID Updiud value.
        /// </summary>
        /// <value>The Updiud.</value>
        public String RfidUpdateuid
        {
            get { return _rfidUpdateuid; }
            set
            {
                if (_rfidUpdateuid != value)
                {
                    OnPropertyChanging("RfidUpdateuid", _rfidUpdateuid, "_rfidUpdateuid");
                    _rfidUpdateuid = value;
                    OnPropertyChanged("RfidUpdateuid");
                }
            }
        }

        /// <summary>
        /// Gets or sets the RFID Tid value.
        /// </summary>
        /// <value>The Tid.</value>
        public string TID
        {
            get { return _tID; }
            set
            {
                if (_tID != value)
                {
                    OnPropertyChanging("TID", _tID, "_tID");
                    _tID = value;
                    OnPropertyChanged("TID");
                }
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RFID"/> class.
        /// </summary>
        protected RFID()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RFID"/> class.
        /// </summary>
        /// <param name="startTracking">Whether to start tracking.</param>
        public RFID(bool startTracking)
            : base(startTracking)
        {
        }
        #endregion

        #region Primary Key

        public override object GetPrimaryKeyValue()
        {
            // Returns the boxed numeric key held in the field that GetPrimaryKeyMember names.
            return _rFIDNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            // This must match the indexer's case label and the field name passed to
            // OnPropertyChanging.
            return "_rFIDNo";
        }

        #endregion

        #region IObjectHelper Members
        object IObjectHelper.this[string memberName]
        {
            get
            {
                // Keys are backing field names, not property names. An unlisted key goes to the
                // base class helper.
                switch (memberName)
                {
                    case "_rFIDNo":
                        return _rFIDNo;
                    case "_rFIDMember":
                        return _rFIDMember;
                    case "_employeeID":
                        return _employeeID;
                    case "_itemNumber":
                        return _itemNumber;
                    case "_serialID":
                        return _serialID;
                    case "_lotNo":
                        return _lotNo;
                    case "_cribBin":
                        return _cribBin;
                    case "_lastEmployee":
                        return _lastEmployee;
                    case "_lastTransaction":
                        return _lastTransaction;
                    case "_lastCrib":
                        return _lastCrib;
                    case "_status":
                        return _status;
                    case "_readCount":
                        return _readCount;
                    case "_overrideCrib":
                        return _overrideCrib;
                    case "_parentRFIDNo":
                        return _parentRFIDNo;
                    case "_rfidAdddate":
                        return _rfidAdddate;
                    case "_rfidAdduid":
                        return _rfidAdduid;
                    case "_rfidUpdatedate":
                        return _rfidUpdatedate;
                    case "_rfidUpdateuid":
                        return _rfidUpdateuid;
                    case "_tID":
                        return _tID;
                    default:
                        return IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // During loading, a null column value is skipped, so the field keeps its current
                // value. Nulls outside loading are cast like any other value.
                if (value == null && IsLoading)
                {
                    return;
                }
                switch (memberName)
                {
                    case "_rFIDNo":
                        // Writes go straight to the fields and bypass the setters, so no change
                        // notices, millisecond stripping or SerialID hook happen here.
                        _rFIDNo = (Int32)value;
                        break;
                    case "_rFIDMember":
                        _rFIDMember = (String)value;
                        break;
                    case "_employeeID":
                        _employeeID = (String)value;
                        break;
                    case "_itemNumber":
                        _itemNumber = (String)value;
                        break;
                    case "_serialID":
                        _serialID = (String)value;
                        break;
                    case "_lotNo":
                        _lotNo = (Int32?)value;
                        break;
                    case "_cribBin":
                        _cribBin = (String)value;
                        break;
                    case "_lastEmployee":
                        _lastEmployee = (String)value;
                        break;
                    case "_lastTransaction":
                        _lastTransaction = (DateTime?)value;
                        break;
                    case "_lastCrib":
                        _lastCrib = (Int32?)value;
                        break;
                    case "_status":
                        _status = (Int16?)value;
                        break;
                    case "_readCount":
                        _readCount = (Int32?)value;
                        break;
                    case "_overrideCrib":
                        _overrideCrib = (Int32?)value;
                        break;
                    case "_parentRFIDNo":
                        _parentRFIDNo = (Int32?)value;
                        break;
                    case "_rfidAdddate":
                        _rfidAdddate = (DateTime?)value;
                        break;
                    case "_rfidAdduid":
                        _rfidAdduid = (String)value;
                        break;
                    case "_rfidUpdatedate":
                        _rfidUpdatedate = (DateTime?)value;
                        break;
                    case "_rfidUpdateuid":
                        _rfidUpdateuid = (String)value;
                        break;
                    case "_tID":
                        _tID = (string)value;
                        break;
                    default:
                        // Unlisted names on write are passed to the base helper, mirroring the
                        // read path.
                        IObjectHelperUnknownSet(memberName, value);
                        break;
                }
            }
        }
        #endregion

        #region Dependency Properties
        /// <summary>
        /// The item relation is registered with only its property name, and its key comes from
        /// GetEffectiveItemNumber at read time. The other four relations also name the field that
        /// holds their key.
        /// </summary>
        private static DependencyPropertyInfo<INVENTRY, string> INVENTRYObjectProperty = (DependencyPropertyInfo<INVENTRY, string>)RegisterProperty<INVENTRY>(new DependencyPropertyInfo<INVENTRY, string>("ItemObject"));

        private static DependencyPropertyInfo<STATION, string> STATIONObjectProperty = (DependencyPropertyInfo<STATION, string>)RegisterProperty<STATION>(new DependencyPropertyInfo<STATION, string>("BinObject", "CribBin"));

        private static DependencyPropertyInfo<ItemSerial, string> ItemSerialObjectProperty = (DependencyPropertyInfo<ItemSerial, string>)RegisterProperty<ItemSerial>(new DependencyPropertyInfo<ItemSerial, string>("ItemSerialObject", "SerialID"));

        private static DependencyPropertyInfo<LotNumber, int?> LotNumberObjectProperty = (DependencyPropertyInfo<LotNumber, int?>)RegisterProperty<LotNumber>(new DependencyPropertyInfo<LotNumber, int?>("LotNumberObject", "LotNo"));

        private static DependencyPropertyInfo<EMPLOYEE, string> EMPLOYEEObjectProperty = (DependencyPropertyInfo<EMPLOYEE, string>)RegisterProperty<EMPLOYEE>(new DependencyPropertyInfo<EMPLOYEE, string>("EmployeeObject", "EmployeeID"));
        #endregion

        #region Related Child Properties
        /// <summary>
        /// Related record lists; each getter below passes its registered property to
        /// GetRelatedChildList.
        /// </summary>
        private static PropertyInfo<WORMapperBusinessListBase<BatchLog>> BatchLogListProperty = RegisterProperty<WORMapperBusinessListBase<BatchLog>>(new PropertyInfo<WORMapperBusinessListBase<BatchLog>>("BatchLogList"));

        private static PropertyInfo<WORMapperBusinessListBase<RFID>> RelatedRFIDListProperty = RegisterProperty<WORMapperBusinessListBase<RFID>>(new PropertyInfo<WORMapperBusinessListBase<RFID>>("RelatedRFIDList"));

        private static PropertyInfo<WORMapperBusinessListBase<RFIDLastSeenHistory>> RFIDLastSeenHistoryListProperty = RegisterProperty<WORMapperBusinessListBase<RFIDLastSeenHistory>>(new PropertyInfo<WORMapperBusinessListBase<RFIDLastSeenHistory>>("RFIDLastSeenHistoryList"));

        private static PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty = RegisterProperty<WORMapperBusinessListBase<TableAuditHistory>>(new PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));

        private static PropertyInfo<WORMapperBusinessListBase<TRANS>> TransactionListProperty = RegisterProperty<WORMapperBusinessListBase<TRANS>>(new PropertyInfo<WORMapperBusinessListBase<TRANS>>("TransactionList"));

        /// <summary>
        /// Gets the BatchLog List.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public WORMapperBusinessListBase<BatchLog> BatchLogList
        {
            get
            {
                return GetRelatedChildList<BatchLog>(BatchLogListProperty);
            }
        }

        /// <summary>
        /// Gets the RFID List.
        /// </summary>
        [Browsable(false)]
        public WORMapperBusinessListBase<RFID> RelatedRFIDList
        {
            get
            {
                return GetRelatedChildList<RFID>(RelatedRFIDListProperty);
            }
        }

        /// <summary>
        /// Gets the RFIDLastSeenHistory List.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public WORMapperBusinessListBase<RFIDLastSeenHistory> RFIDLastSeenHistoryList
        {
            get
            {
                return GetRelatedChildList<RFIDLastSeenHistory>(RFIDLastSeenHistoryListProperty);
            }
        }

        /// <summary>
        /// Gets the AuditHistory List.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public WORMapperBusinessListBase<TableAuditHistory> AuditHistory
        {
            get
            {
                return GetRelatedChildList<TableAuditHistory>(AuditHistoryProperty);
            }
        }

        /// <summary>
        /// Gets the TRANS List.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public WORMapperBusinessListBase<TRANS> TransactionList
        {
            get
            {
                return GetRelatedChildList<TRANS>(TransactionListProperty);
            }
        }

        /// <summary>
        /// Compares RFIDNo while ignoring other tracking fields.
        /// </summary>
        public int CompareTo(RFID other)
        {
            // Orders by RFIDNo only, so two tags with equal numbers compare as 0 even if every
            // other field differs. other must not be null, or reading its field throws
            // NullReferenceException.
            if (_rFIDNo == other._rFIDNo) return 0;
            else if (_rFIDNo > other._rFIDNo) return 1;
            return -1;
        }
        #endregion

        /* ------------------------------------------------------- *
         * IMPORTANT
         *
         * KEEP ALL MEMBER DEFINITIONS AT THE BOTTOM, OUT OF
         * THE WAY FROM ALL THE USEFUL STUFF THAT DEVELOPERSARE
         * FORCED TO SIFT THROUGH DAILY.
         *
         * IMPORTANT
         * ------------------------------------------------------- */

        private Int32 _rFIDNo;
        /// <summary>
        /// The string forms of these names appear in OnPropertyChanging calls, IsDirtyField checks,
        /// GetPrimaryKeyMember and the IObjectHelper indexer, so renaming a field means changing
        /// all of those strings.
        /// </summary>
        private String _rFIDMember;
        private String _employeeID;
        private String _itemNumber;
        private String _serialID;
        private Int32? _lotNo;
        private String _cribBin;
        private String _lastEmployee;
        private DateTime? _lastTransaction;
        private Int32? _lastCrib;
        private Int16? _status;
        private Int32? _readCount;
        private Int32? _overrideCrib;
        private Int32? _parentRFIDNo;
        private DateTime? _rfidAdddate;
        private String _rfidAdduid;
        private DateTime? _rfidUpdatedate;
        private String _rfidUpdateuid;
        private string _tID;

        #endregion

    }
}
