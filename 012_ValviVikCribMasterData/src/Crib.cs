/*
 * Holds the stored record for one crib, keyed by a 16-bit crib number, with nullable option
 * fields. Each property setter raises change events, and the mapper reads and writes the backing
 * fields by name through the IObjectHelper indexer. Static helpers find the current crib through a
 * configurable provider and a shared crib cache, then turn a crib or its area into SQL crib
 * filters. Related lists, the option list and the user override object load lazily on first
 * access. Saving handles the user override before the crib row, so the crib's reference to it is
 * correct when written.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.Security;
using Csla.Validation;
using OptionValueList = ValviVik.CribMaster.Data.Options.OptionValueList;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Options;
using ValviVik.CribMaster.Data.NameValueLists;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using ValviVik.CribMaster.Data.Util;
using CribTypeList = ValviVik.CribMaster.Data.NameValueLists.CribTypeList;
using System.Threading;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Crib object.
	/// </summary>
	[Serializable()]
	[PermissionAttribute(PermissionType.Add, "Crib:Add Crib")]
	[PermissionAttribute(PermissionType.Remove, "Crib:Delete Crib")]
	[PermissionAttribute(PermissionType.Edit, "Crib:Edit Crib")]
	[PermissionAttribute(PermissionType.View, "Crib:View Crib")]
	[System.ComponentModel.DataObject(true)]
    [DataContract]
    public class Crib : PersistBase<Crib>, ISupportCustomFields, ICribContext, IPrimaryDescription, ISiteIDContext, ILinkedFiles, ISimpleTransaction, Csla.Core.ITrackStatus, IUserOverride, ISettingsTemplate, Wilson.ORMapper.IObjectHelper, IComparable<Crib>
    {
        #region Business Properties and Methods

        public enum OrderingType : byte
        {
            Normal = 0,
            SurplusCrib = 1,
            ReworkCrib = 2,
            NoExcess = 3,
            CentralStocking = 4
        }

        /// <summary>
        /// Primary key of the crib; GetPrimaryKeyMember and the indexer refer to its backing field
        /// as "_cribMember". Business rules require it to be at least 1 and let it change only
        /// while the object is new, and GenerateKey assigns it on insert.
        /// </summary>
        [DisplayColumn("Crib", 0)]
		[DataMember]
		[DataObjectField(true, false)]
		public Int16 CribMember
        {
            get { return _cribMember;}
            // Every property setter in this class follows one pattern: nothing happens when the
            // value is unchanged; otherwise OnPropertyChanging receives the old value and the
            // backing field name, the field is written, and OnPropertyChanged fires. The field
            // name passed must match a case label in the IObjectHelper indexer.
            set
            {
                if (_cribMember != value)
                {
                    OnPropertyChanging("CribMember", _cribMember, "_cribMember");
                    _cribMember = value;
                    OnPropertyChanged("CribMember");
                }
            }
        }
         [DisplayColumn("Name", 1)]
		[DataMember]
		public String Name
        {
            get { return _name;}
            set
            {
                if (_name!=value)
                {
                    OnPropertyChanging("Name", _name, "_name");
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
         /// <summary>
         /// Nullable; IsCribType treats null as 0, and CribRestrictsQtyChanges is registered
         /// against this property, so validating it may also set RestrictQtyChangeToATR.
         /// </summary>
         [DisplayColumn("Type", 6)]
		[DataMember]
		public Int16? CribType
        {
            get { return _cribType;}
            set
            {
                if (_cribType != value)
                {
                    OnPropertyChanging("CribType", _cribType, "_cribType");
                    _cribType = value;
                    OnPropertyChanged("CribType");
                }
            }
        }
         [DisplayColumn("Comment", 4)]
		[DataMember]
		public String Comments
        {
            get { return _comments;}
            set
            {
                if (_comments!=value)
                {
                    OnPropertyChanging("Comments", _comments, "_comments");
                    _comments = value;
                    OnPropertyChanged("Comments");
                }
            }
        }
        [DataMember]
		public Int32? User1
        {
            get { return _user1;}
            set
            {
                if (_user1!=value)
                {
                    OnPropertyChanging("User1", _user1, "_user1");
                    _user1 = value;
                    OnPropertyChanged("User1");
                }
            }
        }
        [DataMember]
		public Int32? User2
        {
            get { return _user2;}
            set
            {
                if (_user2!=value)
                {
                    OnPropertyChanging("User2", _user2, "_user2");
                    _user2 = value;
                    OnPropertyChanged("User2");
                }
            }
        }
         [DisplayColumn("Label Printer", 3)]
		[DataMember]
		public String LabelPrinterName
        {
            get { return _labelPrinterName;}
            set
            {
                if (_labelPrinterName!=value)
                {
                    OnPropertyChanging("LabelPrinterName", _labelPrinterName, "_labelPrinterName");
                    _labelPrinterName = value;
                    OnPropertyChanged("LabelPrinterName");
                }
            }
        }
         /// <summary>
         /// Optional area name that groups several cribs. When it is null or empty the crib stands
         /// alone and every area filter reduces to a single "field=number" test; otherwise filters
         /// list every crib whose area text matches.
         /// </summary>
         [DisplayColumn("Area", 2)]
		[DataMember]
		public String CribArea
        {
            get { return _cribArea;}
            set
            {
                if (_cribArea!=value)
                {
                    OnPropertyChanging("CribArea", _cribArea, "_cribArea");
                    _cribArea = value;
                    OnPropertyChanged("CribArea");
                }
            }
        }
         /// <summary>
         /// Must be non-empty and pass the site access rule; SiteProfile and SiteDescription look
         /// the profile up from this value, and DataPortal_Create fills it from the default site
         /// profile when one exists.
         /// </summary>
         [DisplayColumn("Site", 5)]
		[DataMember]
		public String SiteID
        {
            get { return _siteID;}
            set
            {
                if (_siteID!=value)
                {
                    OnPropertyChanging("SiteID", _siteID, "_siteID");
                    _siteID = value;
                    OnPropertyChanged("SiteID");
                }
            }
        }
        /// <summary>
        /// Crib number of another crib; the integrity rules register the Crib table's ReturnToCrib
        /// column with the Persist rule.
        /// </summary>
        [DataMember]
		public Int16? ReturnToCrib
        {
            get { return _returnToCrib;}
            set
            {
                if (_returnToCrib!=value)
                {
                    OnPropertyChanging("ReturnToCrib", _returnToCrib, "_returnToCrib");
                    _returnToCrib = value;
                    OnPropertyChanged("ReturnToCrib");
                }
            }
        }
        [DataMember]
		public String AlertEMailAddress
        {
            get { return _alertEMailAddress;}
            set
            {
                if (_alertEMailAddress!=value)
                {
                    OnPropertyChanging("AlertEMailAddress", _alertEMailAddress, "_alertEMailAddress");
                    _alertEMailAddress = value;
                    OnPropertyChanged("AlertEMailAddress");
                }
            }
        }
        /// <summary>
        /// Tested with IsCribOrderType, where null counts as 0; new cribs start with the normal
        /// ordering value set in DataPortal_Create.
        /// </summary>
        [DataMember]
		public Byte? CribOrderType
        {
            get { return _cribOrderType;}
            set
            {
                if (_cribOrderType!=value)
                {
                    OnPropertyChanging("CribOrderType", _cribOrderType, "_cribOrderType");
                    _cribOrderType = value;
                    OnPropertyChanged("CribOrderType");
                }
            }
        }
        /// <summary>
        /// Another crib number; registered in the integrity rules under the Crib table's
        /// CribStockFromCrib column with the Persist rule.
        /// </summary>
        [DataMember]
		public Int16? CribStockFromCrib
        {
            get { return _cribStockFromCrib;}
            set
            {
                if (_cribStockFromCrib!=value)
                {
                    OnPropertyChanging("CribStockFromCrib", _cribStockFromCrib, "_cribStockFromCrib");
                    _cribStockFromCrib = value;
                    OnPropertyChanged("CribStockFromCrib");
                }
            }
        }
        [DataMember]
		public String CribTelephone
        {
            get { return _cribTelephone;}
            set
            {
                if (_cribTelephone!=value)
                {
                    OnPropertyChanging("CribTelephone", _cribTelephone, "_cribTelephone");
                    _cribTelephone = value;
                    OnPropertyChanged("CribTelephone");
                }
            }
        }
        [DataMember]
		public Boolean? TransferInPackageSize
        {
            get { return _transferInPackageSize;}
            set
            {
                if (_transferInPackageSize!=value)
                {
                    OnPropertyChanging("TransferInPackageSize", _transferInPackageSize, "_transferInPackageSize");
                    _transferInPackageSize = value;
                    OnPropertyChanged("TransferInPackageSize");
                }
            }
        }
        [DataMember]
		public Boolean? RequireWOForIssue
        {
            get { return _requireWOForIssue;}
            set
            {
                if (_requireWOForIssue!=value)
                {
                    OnPropertyChanging("RequireWOForIssue", _requireWOForIssue, "_requireWOForIssue");
                    _requireWOForIssue = value;
                    OnPropertyChanged("RequireWOForIssue");
                }
            }
        }
        [DataMember]
		public Boolean? EnableSiteTransfers
        {
            get { return _enableSiteTransfers;}
            set
            {
                if (_enableSiteTransfers!=value)
                {
                    OnPropertyChanging("EnableSiteTransfers", _enableSiteTransfers, "_enableSiteTransfers");
                    _enableSiteTransfers = value;
                    OnPropertyChanged("EnableSiteTransfers");
                }
            }
        }
        /// <summary>
        /// Validated against a minimum of 0 by the rule added in AddBusinessRules.
        /// </summary>
        [DataMember]
		public Int16? CribCheckOutTimeLimit
        {
            get { return _cribCheckOutTimeLimit;}
            set
            {
                if (_cribCheckOutTimeLimit!=value)
                {
                    OnPropertyChanging("CribCheckOutTimeLimit", _cribCheckOutTimeLimit, "_cribCheckOutTimeLimit");
                    _cribCheckOutTimeLimit = value;
                    OnPropertyChanged("CribCheckOutTimeLimit");
                }
            }
        }
        [DataMember]
		public Byte? OrderReviewOption
        {
            get { return _orderReviewOption;}
            set
            {
                if (_orderReviewOption!=value)
                {
                    OnPropertyChanging("OrderReviewOption", _orderReviewOption, "_orderReviewOption");
                    _orderReviewOption = value;
                    OnPropertyChanged("OrderReviewOption");
                }
            }
        }
        [DataMember]
		public Byte? TrackSpaceOption
        {
            get { return _trackSpaceOption;}
            set
            {
                if (_trackSpaceOption!=value)
                {
                    OnPropertyChanging("TrackSpaceOption", _trackSpaceOption, "_trackSpaceOption");
                    _trackSpaceOption = value;
                    OnPropertyChanged("TrackSpaceOption");
                }
            }
        }
        /// <summary>
        /// Stored as Int32 although crib numbers are Int16; PrimaryCribShort exposes it as Int16,
        /// and GetPrimaryCrib treats null, zero or negative values as meaning this crib is its own
        /// primary.
        /// </summary>
        [DataMember]
		public Int32? PrimaryCrib
        {
            get { return _primaryCrib;}
            set
            {
                if (_primaryCrib!=value)
                {
                    OnPropertyChanging("PrimaryCrib", _primaryCrib, "_primaryCrib");
                    _primaryCrib = value;
                    OnPropertyChanged("PrimaryCrib");
                }
            }
        }
        /// <summary>
        /// Any positive value turns item-centric tracking on through IsItemCentric; null or 0 means
        /// off.
        /// </summary>
        [DataMember]
		public Byte? ItemCentricOption
        {
            get { return _itemCentricOption;}
            set
            {
                if (_itemCentricOption!=value)
                {
                    OnPropertyChanging("ItemCentricOption", _itemCentricOption, "_itemCentricOption");
                    _itemCentricOption = value;
                    OnPropertyChanged("ItemCentricOption");
                }
            }
        }
        /// <summary>
        /// When null or 0, IsBinTypeAllowed accepts every bin type for this crib; any other value
        /// turns the bin type checks on.
        /// </summary>
        [DataMember]
		public Byte? BinTypeOption
        {
            get { return _binTypeOption;}
            set
            {
                if (_binTypeOption!=value)
                {
                    OnPropertyChanging("BinTypeOption", _binTypeOption, "_binTypeOption");
                    _binTypeOption = value;
                    OnPropertyChanged("BinTypeOption");
                }
            }
        }
        /// <summary>
        /// Read by IsAutoDelete, where only a positive value counts as enabled.
        /// </summary>
        [DataMember]
		public Byte? AutoDeleteOption
        {
            get { return _autoDeleteOption;}
            set
            {
                if (_autoDeleteOption!=value)
                {
                    OnPropertyChanging("AutoDeleteOption", _autoDeleteOption, "_autoDeleteOption");
                    _autoDeleteOption = value;
                    OnPropertyChanged("AutoDeleteOption");
                }
            }
        }
        /// <summary>
        /// Key behind CribVendorObject; the vendor dependency property is registered with this
        /// property's name, so the two names must stay in step.
        /// </summary>
        [DataMember]
		public String CribVendorNumber
        {
            get { return _cribVendorNumber;}
            set
            {
                if (_cribVendorNumber!=value)
                {
                    OnPropertyChanging("CribVendorNumber", _cribVendorNumber, "_cribVendorNumber");
                    _cribVendorNumber = value;
                    OnPropertyChanged("CribVendorNumber");
                }
            }
        }
        /// <summary>
        /// Compared by IsVendorOptionType with null treated as 0; new cribs default to the Any
        /// option.
        /// </summary>
        [DataMember]
		public Byte? CribVendorOption
        {
            get { return _cribVendorOption;}
            set
            {
                if (_cribVendorOption!=value)
                {
                    OnPropertyChanging("CribVendorOption", _cribVendorOption, "_cribVendorOption");
                    _cribVendorOption = value;
                    OnPropertyChanged("CribVendorOption");
                }
            }
        }
         /// <summary>
         /// Audit stamp with an internal setter, so only code in this assembly can set it. The old
         /// and new values are compared before milliseconds are stripped, so a value that differs
         /// only in milliseconds still raises both change events.
         /// </summary>
         [ReadOnly(true)]
		[DataMember]
		public DateTime? CribAdddate
        {
            get { return _cribAdddate;}
            internal set
            {
                if (_cribAdddate!=value)
                {
                    OnPropertyChanging("CribAdddate", _cribAdddate, "_cribAdddate");
                    _cribAdddate = value;
                    // Stripping happens after OnPropertyChanging and before OnPropertyChanged, so
                    // listeners to the changed event see the truncated time.
                    Utilities.StripMilliseconds(ref _cribAdddate);
                    OnPropertyChanged("CribAdddate");
                }
            }
        }
         [ReadOnly(true)]
		[DataMember]
		public String CribAdduid
        {
            get { return _cribAdduid;}
            internal set
            {
                if (_cribAdduid!=value)
                {
                    OnPropertyChanging("CribAdduid", _cribAdduid, "_cribAdduid");
                    _cribAdduid = value;
                    OnPropertyChanged("CribAdduid");
                }
            }
        }
         /// <summary>
         /// Handled like CribAdddate: internal setter, and milliseconds removed from the stored
         /// value.
         /// </summary>
         [ReadOnly(true)]
		[DataMember]
		public DateTime? CribUpdatedate
        {
            get { return _cribUpdatedate;}
            internal set
            {
                if (_cribUpdatedate!=value)
                {
                    OnPropertyChanging("CribUpdatedate", _cribUpdatedate, "_cribUpdatedate");
                    _cribUpdatedate = value;
                    Utilities.StripMilliseconds(ref _cribUpdatedate);
                    OnPropertyChanged("CribUpdatedate");
                }
            }
        }
         [ReadOnly(true)]
		[DataMember]
		public String CribUpdateuid
        {
            get { return _cribUpdateuid;}
            internal set
            {
                if (_cribUpdateuid!=value)
                {
                    OnPropertyChanging("CribUpdateuid", _cribUpdateuid, "_cribUpdateuid");
                    _cribUpdateuid = value;
                    OnPropertyChanged("CribUpdateuid");
                }
            }
        }
        /// <summary>
        /// Read by IsFODControl as a CribFODOptions value, with null treated as 0; new cribs
        /// default to requiring both the item and the employee flag.
        /// </summary>
        [DataMember]
		public Byte? CribFODOption
        {
            get { return _cribFODOption;}
            set
            {
                if (_cribFODOption!=value)
                {
                    OnPropertyChanging("CribFODOption", _cribFODOption, "_cribFODOption");
                    _cribFODOption = value;
                    OnPropertyChanged("CribFODOption");
                }
            }
        }
        [DataMember]
		public String NextSeqBin
        {
            get { return _nextSeqBin;}
            set
            {
                if (_nextSeqBin!=value)
                {
                    OnPropertyChanging("NextSeqBin", _nextSeqBin, "_nextSeqBin");
                    _nextSeqBin = value;
                    OnPropertyChanged("NextSeqBin");
                }
            }
        }
        /// <summary>
        /// Clearing this and saving makes OnSelfSaved write a high-priority event log entry that
        /// names the current employee.
        /// </summary>
        [DataMember]
		public String DeviceComputerName
        {
            get { return _deviceComputerName;}
            set
            {
                if (_deviceComputerName!=value)
                {
                    OnPropertyChanging("DeviceComputerName", _deviceComputerName, "_deviceComputerName");
                    _deviceComputerName = value;
                    OnPropertyChanged("DeviceComputerName");
                }
            }
        }
        /// <summary>
        /// Key of the optional UserOverride row. UserOverrideObject resolves it, and Update
        /// rewrites it after saving a new override or clears it after deleting one.
        /// </summary>
        [DataMember]
		public Int32? CribUserOverrideNo
        {
            get { return _cribUserOverrideNo;}
            set
            {
                if (_cribUserOverrideNo!=value)
                {
                    OnPropertyChanging("CribUserOverrideNo", _cribUserOverrideNo, "_cribUserOverrideNo");
                    _cribUserOverrideNo = value;
                    OnPropertyChanged("CribUserOverrideNo");
                }
            }
        }
        /// <summary>
        /// Crib-level template only; SettingsTemplateNo falls back to the site's template when this
        /// is null.
        /// </summary>
        [DataMember]
		public Int32? CribSettingsTemplateNo
        {
            get { return _cribSettingsTemplateNo;}
            set
            {
                if (_cribSettingsTemplateNo!=value)
                {
                    OnPropertyChanging("CribSettingsTemplateNo", _cribSettingsTemplateNo, "_cribSettingsTemplateNo");
                    _cribSettingsTemplateNo = value;
                    OnPropertyChanged("CribSettingsTemplateNo");
                }
            }
        }
        /// <summary>
        /// Set by UpdateCribTypeCommand to the device crib passed in, or cleared when that value
        /// equals this crib's own number.
        /// </summary>
        [DataMember]
		public Int32? DeviceCrib
        {
            get { return _deviceCrib;}
            set
            {
                if (_deviceCrib!=value)
                {
                    OnPropertyChanging("DeviceCrib", _deviceCrib, "_deviceCrib");
                    _deviceCrib = value;
                    OnPropertyChanged("DeviceCrib");
                }
            }
        }
        /// <summary>
        /// Validated as an e-mail address; GetATRAlertEMailAddress falls back to AlertEMailAddress
        /// when this is null or empty.
        /// </summary>
        public String ATRAlertEmailAddress
        {
            get { return _aTRAlertEmailAddress;}
            set
            {
                if (_aTRAlertEmailAddress!=value)
                {
                    OnPropertyChanging("ATRAlertEmailAddress", _aTRAlertEmailAddress, "_aTRAlertEmailAddress");
                    _aTRAlertEmailAddress = value;
                    OnPropertyChanged("ATRAlertEmailAddress");
                }
            }
        }
		public Byte? ReturnOption
        {
            get { return _returnOption;}
            set
            {
                if (_returnOption!=value)
                {
                    OnPropertyChanging("ReturnOption", _returnOption, "_returnOption");
                    _returnOption = value;
                    OnPropertyChanged("ReturnOption");
                }
            }
        }
        /// <summary>
        /// When true, area lists built with bConsiderCribStopOrdering leave this crib out; null
        /// counts as false both in memory and in the SQL filter.
        /// </summary>
        [DisplayColumn("Crib Stop Ordering", 7)]
        [DataMember]
		public Boolean? CribStopOrdering
        {
            get { return _cribStopOrdering;}
            set
            {
                if (_cribStopOrdering!=value)
                {
                    OnPropertyChanging("CribStopOrdering", _cribStopOrdering, "_cribStopOrdering");
                    _cribStopOrdering = value;
                    OnPropertyChanged("CribStopOrdering");
                }
            }
        }
        /// <summary>
        /// Forced to true by CribRestrictsQtyChanges for three specific CribType values; that rule
        /// never sets it back to false.
        /// </summary>
        [DisplayColumn("Restrict Qty Changes", 8)]
        [DataMember]
		public Boolean? RestrictQtyChangeToATR
        {
            get { return _restrictQtyChangeToATR;}
            set
            {
                if (_restrictQtyChangeToATR!=value)
                {
                    OnPropertyChanging("RestrictQtyChangeToATR", _restrictQtyChangeToATR, "_restrictQtyChangeToATR");
                    _restrictQtyChangeToATR = value;
                    OnPropertyChanged("RestrictQtyChangeToATR");
                }
            }
        }
        #endregion

        /// <summary>
        /// Registers the lazily resolved vendor object under the CribVendorNumber property name;
        /// the getter passes the current number to GetDependencyProperty to fetch it.
        /// </summary>
        static DependencyPropertyInfo<VENDOR, String> VENDORObjectProperty = (DependencyPropertyInfo<VENDOR, String>)RegisterProperty<VENDOR>(new DependencyPropertyInfo<VENDOR, String>("CribVendorObject", "CribVendorNumber"));
        [System.ComponentModel.Browsable(false)]
		public VENDOR CribVendorObject
        {
            get
            {
                return GetDependencyProperty<VENDOR, String>(VENDORObjectProperty, CribVendorNumber);
            }
        }
        
        /// <summary>
        /// Returns an empty string rather than null when no vendor resolves for the current number.
        /// </summary>
        public string CribVendorName
        {
            get
            {
                return (CribVendorObject == null ? string.Empty : CribVendorObject.VendorName);
            }
        }

        /// <summary>
        /// Same lookup pattern for the primary crib, keyed by the nullable PrimaryCrib value.
        /// </summary>
        static DependencyPropertyInfo<Crib, int?> CribObjectProperty = (DependencyPropertyInfo<Crib, int?>)RegisterProperty<Crib>(new DependencyPropertyInfo<Crib, int?>("PrimaryCribObject", "PrimaryCrib"));
        [System.ComponentModel.Browsable(false)]
		public Crib PrimaryCribObject
        {
            get
            {
                return GetDependencyProperty<Crib, int?>(CribObjectProperty, PrimaryCrib);
            }
        }
        
        /// <summary>
        /// Empty string when PrimaryCrib has no matching crib object.
        /// </summary>
        public string PrimaryCribName
        {
            get
            {
                return (PrimaryCribObject == null ? string.Empty : PrimaryCribObject.Name);
            }        
        }

        /// <summary>
        /// Indicates whether the auto delete option is enabled for this crib.
        /// </summary>
        /// <returns>true/false</returns>
        public bool IsAutoDelete()
        {
            // GetValueOrDefault turns null into 0, so an unset option reads as disabled and any
            // positive value as enabled.
            return (AutoDeleteOption.GetValueOrDefault() > 0);
        }

        /// <summary>
        /// Tests whether FOD control is required based on the FOD control option and item and
        /// employee FOD control flags.
        /// </summary>
        /// <param name="item">The inventory item for which the FOD check is tested.</param>
        /// <param name="employee">The employee for which the FOD check is tested.</param>
        /// <returns>true/false</returns>
        public bool IsFODControl(INVENTRY item, EMPLOYEE employee)
        {
            // A value that matches none of the listed CribFODOptions cases falls through with this
            // initial false.
            bool bResult = false;

            switch ((CribFODOptions)CribFODOption.GetValueOrDefault())
            {
                // Disable and All decide without reading item or employee, so only the three
                // flag-based modes need non-null arguments.
                case CribFODOptions.Disable:
                    bResult = false;
                    break;
                // Both flags must be positive; a null flag counts as 0 and fails the test.
                case CribFODOptions.ItemAndEmployee:
                    if ((item.ItemFODControl.GetValueOrDefault() > 0) && (employee.EmployeeFODControl.GetValueOrDefault() > 0))
                        bResult = true;
                    break;
                case CribFODOptions.Employee:
                    if ((employee.EmployeeFODControl.GetValueOrDefault() > 0))
                        bResult = true;
                    break;
                case CribFODOptions.Item:
                    if (item.ItemFODControl.GetValueOrDefault() > 0)
                        bResult = true;
                    break;
                case CribFODOptions.All:
                    bResult = true;
                    break;
            }

            return bResult;
        }

        /// <summary>
        /// Tests if the current crib is of the specified type
        /// </summary>
        /// <param name="type">Crib type to test</param>
        /// <returns>true/false</returns>
        public bool IsCribType(CribTypes type)
        {
            // The enum is cast to short and compared with CribType, with null becoming 0.
            return (short)type == CribType.GetValueOrDefault();
        }

        /// <summary>
        /// Tests if the current crib is of the specified order type
        /// </summary>
        /// <param name="type">Crib order type to test</param>
        /// <returns>true/false</returns>
        public bool IsCribOrderType(CribOrderTypes type)
        {
            return (byte)type == CribOrderType.GetValueOrDefault();
        }

        public bool IsVendorOptionType(CribVendorOptions type)
        {
            return (byte)type == CribVendorOption.GetValueOrDefault();
        }
        /// <summary>
        /// Tests if CribItemQty based quantity tracking is in use or not
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool IsItemCentric
        {
            get
            {
                return (ItemCentricOption.GetValueOrDefault() > 0);
            }
        }

        /// <summary>
        /// Formats the crib number to at least two digits followed by a dash: crib 7 gives "07-",
        /// crib 123 gives "123-".
        /// </summary>
        public string GetCribBinPrefix()
        {
            return string.Format("{0:D2}-", CribMember);
        }

        /// <summary>
        /// Finds the primary crib for this object
        /// </summary>
        /// <returns>Crib number of the primary crib</returns>
        public int GetPrimaryCrib()
        {
            // Example: PrimaryCrib 12 on crib 5 returns 12; PrimaryCrib null or 0 on crib 5
            // returns 5.
            return PrimaryCrib.GetValueOrDefault() > 0 ? PrimaryCrib.Value : CribMember;
        }


        /// <summary>
        /// Add the business rules that relate to the "Parent" from objects perspective
        /// </summary>
        private static void AddClassReferentialIntegrityRules()
        {
          // Each call names a related table and one of its columns together with the IntegrityRule
          // kind for that link. Tables that refer to a crib through several columns, such as
          // BatchLog, need one entry per column.
          IMPLEMENT_RELATEDTABLEEX("Station", "Crib", IntegrityRule.Cascade);
          IMPLEMENT_RELATEDTABLEEX("Trans", "Crib", IntegrityRule.Ignore);

          IMPLEMENT_RELATEDTABLEEX("PendingOrder", "Crib", IntegrityRule.Restrict);

          IMPLEMENT_RELATEDTABLEEX("PODetail", "Crib", IntegrityRule.Ignore);
          IMPLEMENT_RELATEDTABLEEX("ItemInventory", "Crib", IntegrityRule.Restrict);

          IMPLEMENT_RELATEDTABLEEX("Inventry", "ItemStockFromCrib", IntegrityRule.Persist);
          IMPLEMENT_RELATEDTABLEEX("Crib", "ReturnToCrib", IntegrityRule.Persist);
          IMPLEMENT_RELATEDTABLEEX("Crib", "CribStockFromCrib", IntegrityRule.Persist);
          IMPLEMENT_RELATEDTABLEEX("Transfers", "TrackingCrib", IntegrityRule.Cascade);

          IMPLEMENT_RELATEDTABLEEX("BatchLog", "BatchCrib", IntegrityRule.Cascade);
          IMPLEMENT_RELATEDTABLEEX("BatchLog", "BatchHomeCrib", IntegrityRule.Cascade);
          IMPLEMENT_RELATEDTABLEEX("CribSpace", "Crib", IntegrityRule.Cascade);

          IMPLEMENT_RELATEDTABLEEX("Crib", "PrimaryCrib", IntegrityRule.Cascade);
          IMPLEMENT_RELATEDTABLEEX("CribSpace", "Crib", IntegrityRule.Restrict);

          IMPLEMENT_RELATEDTABLEEX("ItemSerial", "HomeCrib", IntegrityRule.Cascade);
          IMPLEMENT_RELATEDTABLEEX("WO", "PartsCrib", IntegrityRule.PersistorRestrict);
          IMPLEMENT_RELATEDTABLEEX("WODefSchedule", "PartsCrib", IntegrityRule.PersistorRestrict);

          IMPLEMENT_RELATEDTABLEEX("SecAuditHistory", "Crib", IntegrityRule.Restrict);
          IMPLEMENT_RELATEDTABLEEX("CycleCountSettings", "Crib", IntegrityRule.Restrict);
          IMPLEMENT_RELATEDTABLEEX("NetStatX", "StationNumber", IntegrityRule.Restrict);
          IMPLEMENT_RELATEDTABLEEX("NetStatX", "StationOwner", IntegrityRule.Restrict);


          // Here the column text has a second part after a newline, and two rule flags are
          // combined with bitwise OR.
          IMPLEMENT_RELATEDTABLEEX("LinkedFiles", "KeyName\nTableType=10", IntegrityRule.CascadeUnrestrictedAccess | IntegrityRule.Restrict);
          IMPLEMENT_RELATEDTABLEEX("DeviceRouting", "DeviceCrib", IntegrityRule.Cascade);
          IMPLEMENT_RELATEDTABLEEX("EmployeeCrib", "Crib", IntegrityRule.Restrict);

          IMPLEMENT_RELATEDTABLEEX("Request", "ReqCrib", IntegrityRule.PersistorNull);
          IMPLEMENT_RELATEDTABLEEX("RFID", "OverrideCrib", IntegrityRule.PersistorNull);
          IMPLEMENT_RELATEDTABLEEX("Crib", "DeviceCrib", IntegrityRule.Cascade);
          // Combines Ignore with StringKey, with a table-name condition after the newline in the
          // column text.
          IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='CRIB'", IntegrityRule.Ignore | IntegrityRule.StringKey);
        }

        /// <summary>
        /// Overload of the method that adds the business rules.  
        /// </summary>
        protected override void AddReferentialIntegrityRules()
        {
            // Delegates to the private static helper that holds the full rule list.
            AddClassReferentialIntegrityRules();
        }

        #region Custom CurrentCrib implementation

        /// <summary>
        /// Shared across all instances and threads; created on the first read of Provider unless a
        /// caller assigns one first through the setter.
        /// </summary>
        static private ICurrentCribProvider _provider = null;
        static public ICurrentCribProvider Provider
        {
            get
            {
                // Lazy creation: a configured type name is instantiated by reflection, otherwise
                // the built-in CurrentCribProvider class is used. Type.GetType returns null for a
                // name it cannot resolve, and Activator.CreateInstance then throws
                // ArgumentNullException; the cast throws if the type does not implement
                // ICurrentCribProvider.
                if (_provider == null)
                {
                    String strProvider = CurrentCribProvider;

                    if (!String.IsNullOrEmpty(strProvider))
                    {
                        _provider = (ICurrentCribProvider)Activator.CreateInstance(Type.GetType(strProvider));
                    }
                    else
                    {
                        _provider = new CurrentCribProvider();
                    }
                }

                return _provider;
            }

            // Assigning replaces the cached provider; assigning null makes the next read rebuild
            // it from configuration.
            set { _provider = value; }
        }

        static public String CurrentCribProvider
        {
            get
            {
                // Reads the CurrentCribProvider app setting; a missing key yields null, which
                // becomes an empty string so Provider only has to test for empty.
                string strProvider = System.Configuration.ConfigurationManager.AppSettings["CurrentCribProvider"];
                if (string.IsNullOrEmpty(strProvider)) strProvider = string.Empty;

                return strProvider;
            }
        }
        #endregion

        [Browsable(false)]
        static public int CurrentCribNo
        {
            get
            {
                // Delegates entirely to the provider, so what counts as the current crib depends
                // on the provider implementation.
                return Provider.CurrentCrib;
            }
        }

        /// <summary>
        /// Created lazily by CribCache and shared by every static lookup in this class.
        /// </summary>
        static private ObjectCache<Crib, short> _cribCache = null;
        [Browsable(false)]
        static public Crib CurrentCrib
        {
            get
            {
                // Casts the provider's number to short, the cache key type, and returns whatever
                // the cache holds for it.
                return CribCache.ReadCache((short)CurrentCribNo);
            }
        }

        static public Crib GetCachedCrib(int nCrib)
        {
            // Zero and negative numbers return null at once without touching the cache.
            if (nCrib <= 0) return null;
            else return CribCache.ReadCache((short)nCrib);
        }

        static public string GetCachedCribDescription(int nCrib)
        {
            // Crib 0 maps straight to an empty string; negative or uncached numbers also end up
            // empty because GetCachedCrib returns null for them.
            if (nCrib == 0)
                return string.Empty;

            Crib crib = GetCachedCrib(nCrib);
            if (crib != null)
            {
                return crib.Name;
            }
            else
            {
                return string.Empty;
            }
        }

        static public void AppendCurrentAreaFilter(ref String strFilter)
        {
            // ANDs the current crib's area condition into the existing filter text through the SQL
            // helper.
            SQLHelper.AppendWhereSQL(ref strFilter, "AND", GetCurrentAreaFilter());
        }

        public void AppendAreaFilter(ref String strFilter)
        {
            // Uses the column name "Crib" with no extra criteria.
            AppendAreaFilter(ref strFilter, "Crib", String.Empty, null);
        }

        static public void AppendCurrentAreaFilter(SQLFilterBuilder strFilter, String strFieldName)
        {
            // Builds the list filter for the current crib's area, ignoring stop ordering, and ANDs
            // it into the builder.
            strFilter.AppendWhereSQL("AND", GetAreaCribListFilter(Crib.CurrentCribNo, strFieldName));
        }

        public void AppendAreaFilter(SQLFilterBuilder strFilter)
        {
            // Defaults the column name to "CRIB".
            AppendAreaFilter(strFilter, "CRIB");
        }

        public void AppendAreaFilter(SQLFilterBuilder strFilter, String strFieldName)
        {
            strFilter.AppendWhereSQL("AND", GetAreaCribListFilter(strFieldName));
        }

        /// <summary>
        /// The result always ends with the area condition, and any existing filter or formatted
        /// criteria are wrapped ahead of it. For example, an empty filter with the criteria
        /// "QTY&gt;0" for crib 4 (no area) gives "(QTY&gt;0) AND Crib=4". An existing "A=1" with no
        /// criteria gives "(A=1) AND Crib=4".
        /// </summary>
        public void AppendAreaFilter(ref String strFilter, String strFieldName, String strFormat, params Object[] parameters)
        {
            // The area condition is computed first; the criteria are formatted only when a format
            // string is supplied, so the parameters are ignored otherwise.
            String strAreaFilter = GetAreaFilter(strFieldName);
            String strCriteriaFilter = String.Empty;
            if (!String.IsNullOrEmpty(strFormat)) strCriteriaFilter = String.Format(strFormat, parameters);

            // When a filter is already present it is wrapped in parentheses before anything is
            // appended, so an existing filter containing OR keeps its own grouping, like the
            // formatted criteria, which are also parenthesised.
            if (!String.IsNullOrEmpty(strFilter))
            {
                strFilter = "(" + strFilter + ")";
                if (!String.IsNullOrEmpty(strCriteriaFilter))
                {
                    strFilter += " AND (" + strCriteriaFilter + ")";
                }

                strFilter += " AND " + strAreaFilter;
            }
            else
            {
                // With no existing filter, the formatted criteria become the filter and are then
                // parenthesised ahead of the area condition.
                if (!String.IsNullOrEmpty(strCriteriaFilter)) strFilter = strCriteriaFilter;

                if (!String.IsNullOrEmpty(strFilter))
                {
                    strFilter = "(" + strFilter + ") AND " + strAreaFilter;
                }
                else
                {
                    // With neither a filter nor criteria the result is the bare area condition,
                    // for example "Crib=4".
                    strFilter = strAreaFilter;
                }
            }
        }

        public String GetAreaFilter()
        {
            return GetAreaFilter("Crib");
        }

        /// <summary>
        /// Example: crib 4 without an area gives "Crib=4". If its area holds cribs 3, 4 and 9, the
        /// result is the field name followed by " IN (3,4,9)", built by GetCribListFilter from the
        /// cached area list.
        /// </summary>
        public String GetAreaFilter(String strFieldName)
        {
            return String.IsNullOrEmpty(_cribArea) ? String.Format("{0}={1}", strFieldName, _cribMember) : GetAreaCribListFilter(strFieldName).ToString();
        }

        /// <summary>
        /// When nCrib is not in the cache, the filter uses the current crib's number instead of
        /// nCrib.
        /// </summary>
        static public String GetAreaFilter(int nCrib, String strFieldName)
        {
            Crib crib = Crib.GetCachedCrib(nCrib);

            if (crib == null)
            {
                return String.Format("{0}={1}", strFieldName, Crib.CurrentCribNo);
            }

            return crib.GetAreaFilter(strFieldName);
        }

        static public List<string> GetCribAreasList()
        {
            // Reads every crib with a non-null area, passing CRIBAREA as the second argument, and
            // keeps each distinct area text once, in the order returned.
            Collection<Crib> cribs = Crib.GetReadOnlyList("CRIBAREA IS NOT NULL", "CRIBAREA");

            List<string> result = new List<string>(cribs.Count);

            foreach (Crib c in cribs)
            {
                // List.Contains is a linear, case-sensitive match, so area names that differ only
                // in letter case are listed separately.
                if (!result.Contains(c.CribArea))
                {
                    result.Add(c.CribArea);
                }
            }

            return result;
        }

        /// <summary>
        /// Convert a crib area into a list of cribs, if it is not an area it is just a crib
        /// </summary>
        /// <param name="nCrib">Crib to look for</param>
        /// <returns>A list of crib area members or just a list with nCrib in it</returns>
        static public List<int> GetAreaCribList(int nCrib, Boolean bConsiderCribStopOrdering = false)
        {
            // An unknown number, including 0 or a negative one, yields no cached crib and is
            // handled like a crib without an area.
            Crib crib = GetCachedCrib(nCrib);

            if ((crib != null) && !string.IsNullOrEmpty(crib.CribArea))
            {
                // The area's members are re-queried from the database rather than read from the
                // cache, with the same stop-ordering choice.
                return GetAreaCribList(crib.CribArea, bConsiderCribStopOrdering);
            }
            else
            {
                if (bConsiderCribStopOrdering)
                {
                    // Example: crib 5 with no area and CribStopOrdering true gives an empty list.
                    // With the flag false or null, or when crib 5 is not cached, the result is
                    // [5].
                    if (crib == null || !crib.CribStopOrdering.GetValueOrDefault(false))
                        return new List<int>(new int[] { nCrib });
                    else
                        return new List<int>();
                }
                else
                {
                    return new List<int>(new int[] { nCrib });
                }
            }
        }

        public List<int> GetAreaCribList()
        {
            // Always ignores stop ordering; when there is an area, the member list comes from a
            // database query.
            if (!string.IsNullOrEmpty(CribArea))
            {
                return GetAreaCribList(CribArea);
            }
            else
            {
                return new List<int> (new int[] { CribMember });
            }
        }

        /// <summary>
        /// Convert a crib area into a list of cribs
        /// </summary>
        /// <param name="area">Crib Area to look for</param>
        /// <returns>A list of crib area members</returns>
        static public List<int> GetAreaCribList(string area, Boolean bConsiderCribStopOrdering = false)
        {
            Collection<Crib> cribs;

            // This filter keeps cribs whose flag is NULL or 0, matching the in-memory
            // GetValueOrDefault(false) test used for cribs without an area.
            if (bConsiderCribStopOrdering)
                cribs = Crib.GetReadOnlyList("CRIBAREA={0} AND (CRIBSTOPORDERING IS NULL OR CRIBSTOPORDERING=0)", "CRIB", area);
            else
                cribs = Crib.GetReadOnlyList("CRIBAREA={0}", "CRIB", area);
            // An area with no matching cribs gives an empty list, which GetCribListFilter turns
            // into an IS NULL test.
            List<int> result = new List<int>(cribs.Count);

            foreach (Crib c in cribs)
            {
                result.Add(c.CribMember);
            }

            return result;
        }

        /// <summary>
        /// Retrieve the list of cribs that is within the current Crib.
        /// </summary>
        /// <param name="strFieldName">Name of the field the list comparison should be based on.</param>
        /// <returns>SQLFilterBuilder containing SQL or character representation of crib list.</returns>
        public SQLFilterBuilder GetAreaCribListFilter(String strFieldName)
        {
            // Computed on the first call and kept in _areaCribList for the life of this object, so
            // later calls reuse the same crib numbers.
            if (_areaCribList == null)
                _areaCribList = GetAreaCribList();

            return (SQLFilterBuilder)GetCribListFilter(_areaCribList, strFieldName).ToString();
        }

        /// <summary>
        /// Convert a cribNo to a Crib list
        /// </summary>
        /// <param name="nCrib">Crib number to convert</param>
        /// <returns>Crib List if nCrib is a crib area, else just nCrib</returns>
        static public SQLFilterBuilder GetAreaCribListFilter(int nCrib, String strFieldName, Boolean bConsiderCribStopOrdering = false)
        {
            // Example: crib 7 in an area with cribs 3 and 7, with bConsiderCribStopOrdering true
            // and crib 3 stopped, gives [7] and therefore the filter "=7" after the field name.
            List<int> s = GetAreaCribList(nCrib, bConsiderCribStopOrdering);

            return GetCribListFilter(s, strFieldName);
        }

        static public SQLFilterBuilder GetCribListFilter(IList cribList, String strFieldName)
        {
            // The builder starts from the column name, and each branch below appends the
            // comparison.
            SQLFilterBuilder filter = new SQLFilterBuilder(strFieldName);

            // A null or empty list appends " IS NULL", so no numbered crib matches.
            if (cribList == null || cribList.Count == 0)
            {
                filter.AppendFormat(" IS NULL");
            }
            else if (cribList.Count == 1)
            {
                filter.AppendFormat("={0}", cribList[0]);
            }
            else
            {
                filter.Append(" IN (");
                // Example: [3, 5, 7] appends "3,5,7,", the trailing comma is removed and ")"
                // closes the list, giving " IN (3,5,7)".
                for (int i = 0; i < cribList.Count; i++)
                {
                    filter.AppendFormat("{0},", cribList[i]);
                }

                if (cribList.Count > 0) filter.Remove(filter.Length - 1, 1);
                filter.Append(')');
            }

            return filter;
        }
        /// <summary>
        /// See if this cribno is the same area as another crib
        /// </summary>
        /// <param name="crib">Crib number to check if area is the same as the other crib</param>
        /// <param name="otherCrib">Other crib number to check against</param>
        /// <returns>True if the area is the same</returns>
        static public bool InSameArea(int crib, int otherCrib)
        {
            // Equal numbers count as the same area without any lookup, even for uncached or
            // non-positive numbers.
            if (crib == otherCrib)
                return true;

            // If the first crib is not cached the answer is false, even when both numbers share an
            // area in the database.
            Crib c = GetCachedCrib(crib);

            if (c != null)
                return c.InSameArea(otherCrib);
            return false;
        }

        /// <summary>
        /// Compare this crib member to an other crib member and see if their areas are him same
        /// </summary>
        /// <param name="otherCrib">Crib Number to check for</param>
        /// <returns>returns true if cribs are in the same area</returns>
        public bool InSameArea(int otherCrib)
        {
            // Looks the other crib up in the cache and compares the two objects.
            return InSameArea(GetCachedCrib(otherCrib));
        }
        /// <summary>
        /// Compare this crib to another crib object
        /// </summary>
        /// <param name="otherCrib">Crib to compare against</param>
        /// <returns>true if in the same area</returns>
        public bool InSameArea(Crib otherCrib)
        {
            // True when the numbers match, or when this crib has an area and string.Compare finds
            // the other crib's area equal. string.Compare here is case-sensitive and
            // culture-aware, and a crib without an area is in the same area only as itself.
            return (_cribMember == otherCrib.CribMember)
                || (!string.IsNullOrEmpty(_cribArea) && string.Compare(otherCrib.CribArea, _cribArea) == 0);
        }

        /// <summary>
        /// Get the Area that the current crib is in
        /// </summary>
        /// <returns>Crib Area</returns>
        static public String GetCurrentArea()
        {
            // Returns empty when the provider's crib is not cached; otherwise returns its area,
            // which may itself be null.
            return (Crib.CurrentCrib == null) ? String.Empty : Crib.CurrentCrib.CribArea;
        }

        static public String GetCurrentAreaFilter()
        {
            return GetCurrentAreaFilter("CRIB");
        }

        static public String GetCurrentAreaFilter(String strFieldName)
        {
            // Falls back to "field=currentNumber" when the current crib is not in the cache.
            return (Crib.CurrentCrib == null) ? String.Format("{0}={1}", strFieldName, Crib.CurrentCribNo) : Crib.CurrentCrib.GetAreaFilter(strFieldName);
        }

        /// <summary>
        /// Returns a string that describes this Crib.  If the crib has an Area, then it is called
        /// something like "Area 'AreaName'", other wise it is just the crib number.
        /// </summary>
        public string CribOrArea
        {
            get
            {
                if (!String.IsNullOrEmpty(CribArea))
                {
                    // Example: area "North" gives "Area 'North'"; crib 12 with no area gives "12".
                    return string.Format("Area '{0}'", CribArea);
                }
                else
                {
                    return CribMember.ToString();
                }
            }
        }

        static protected ObjectCache<Crib, short> CribCache
        {
            get
            {
                // Built once with AutoLoad off and FlushOnTransactionRollback on, so the cache is
                // emptied when a transaction rolls back instead of keeping cribs from an undone
                // save.
                if (_cribCache == null)
                {
                    _cribCache = new ObjectCache<Crib, short>();
                    _cribCache.AutoLoad = false;
                    _cribCache.Capacity = 0; // no expiration feature
                    _cribCache.FlushOnTransactionRollback = true;
                }

                return _cribCache;
            }
        }

        static public IList<Crib> GetAllCachedCribs(bool bLoadAll)
        {
            // bLoadAll is passed straight to the cache's GetList.
            return CribCache.GetList(bLoadAll);
        }

        /// <summary>
        /// Tests if the specified bin is valid for the given crib.
        /// </summary>
        /// <example>Only Primary or Overflow bins are permitted in an itemcentric crib.</example>
        /// <param name="nCrib">Crib to test against.</param>
        /// <param name="nBinType">Type of bin in question.</param>
        /// <returns>True if the bin type is allowed by the given crib.</returns>
        static public bool IsBinTypeAllowed(int nCrib, STATION.BinTypes nBinType)
        {
            // Starts permissive: an uncached crib, or a BinTypeOption of null or 0, accepts every
            // bin type.
            bool result = true;
            Crib crib = GetCachedCrib(nCrib);

            if (crib != null)
            {
                if (crib.BinTypeOption.GetValueOrDefault() != 0)
                {
                    if (crib.IsItemCentric)
                    {
                        // && binds tighter than ||, so Normal bins are always rejected here, and
                        // Primary bins only when the crib's primary crib is another crib. Example:
                        // item-centric crib 5 with PrimaryCrib 2 rejects both Normal and Primary;
                        // with PrimaryCrib null it accepts Primary.
                        if (nBinType == STATION.BinTypes.Normal ||
                            nBinType == STATION.BinTypes.Primary && crib.GetPrimaryCrib() != crib.CribMember)
                        {
                            result = false;
                        }
                    }
                    else if (nBinType == STATION.BinTypes.Primary || nBinType == STATION.BinTypes.Secondary)
                    {
                        // A crib that has the option set but is not item-centric rejects Primary
                        // and Secondary bins and accepts every other type, including Normal.
                        result = false;
                    }
                }
            }

            return result;
        }

        [Browsable(false)]
        public int TransfersOut
        {
            get
            {
                // Runs a count query on every read, with the crib number placed directly in the
                // filter text.
                return Transfers.Count(String.Format("CribFrom={0}", _cribMember));
            }
        }

        public string GetATRAlertEMailAddress()
        {
            // A null or empty ATR address falls back to the general alert address, which may
            // itself be empty.
            if (string.IsNullOrEmpty(ATRAlertEmailAddress))
                return AlertEMailAddress;
            else
                return ATRAlertEmailAddress;
        }

        static readonly PropertyInfo<OptionValueList> OptionValueListProperty = RegisterProperty<OptionValueList>(new PropertyInfo<OptionValueList>("OptionValueList"));
        public OptionValueList OptionValueList
        {
            get
            {
                // Loads once: the list is fetched when the field was never set or holds null,
                // using the crib number and the effective settings template at that moment.
                if (!FieldManager.FieldExists(OptionValueListProperty) || ReadProperty(OptionValueListProperty) == null)
                {
                    OptionValueList options = OptionValueList.GetOptionListForCrib(CribMember, SettingsTemplateNo);
                    LoadProperty(OptionValueListProperty, options);
                }
                return GetProperty(OptionValueListProperty);
            }
        }

        public int? SettingsTemplateNo
        {
            // The crib-level template wins; otherwise the site's template is used, and the result
            // is null when there is no site profile or it has no template. Example: crib template
            // null and site template 4 gives 4.
            get { return CribSettingsTemplateNo ?? SiteProfile?.SiteSettingsTemplateNo; }
            // Writes only the crib-level value; setting null restores inheritance from the site.
            set { CribSettingsTemplateNo = value; }
        }

        void ISettingsTemplate.AttachOption(ATRSettings value)
        {
            // Stamps the ATR settings with this crib's number.
            value.Crib = CribMember;
        }

        protected override void AddBusinessRules()
        {
            // Base rules are added first. CribMember must be at least 1 and may change only while
            // new, the checkout limit has a minimum of 0, SiteID is required and must pass the
            // site access check, and both alert addresses are validated as e-mail addresses.
            base.AddBusinessRules();
            ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<Int16>, new CommonRules.IntegerMinValueRuleArgs("CribMember", 1));
            ValidationRules.AddRule<Crib>(CustomRules.AllowPropertyChangeOnlyIfNew<Crib>, "CribMember");
            ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<Int16>, new CommonRules.IntegerMinValueRuleArgs("CribCheckOutTimeLimit", 0));
            ValidationRules.AddRule(CommonRules.StringRequired, "SiteID");
            ValidationRules.AddRule(CustomRules.HasSiteAccess, "SiteID");
            ValidationRules.AddRule(CustomRules.ValidateEMailAddress, "AlertEMailAddress");
            ValidationRules.AddRule(CustomRules.ValidateEMailAddress, "ATRAlertEmailAddress");
            // This CribType rule is used for its side effect on RestrictQtyChangeToATR.
            ValidationRules.AddRule<Crib>(CribRestrictsQtyChanges, "CribType");
        }

        protected static bool CribRestrictsQtyChanges(Crib target, RuleArgs e)
        {
            // Comparing an Int16? with an int literal is false for null, so a crib with no type is
            // left unchanged.
            if (target.CribType == 11 ||
                target.CribType == 26 ||
                target.CribType == 29)
            {
                target.RestrictQtyChangeToATR = true;
            }

            // Always returns true, so this rule never reports a broken rule.
            return true;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string CribWithName
        {
            // Example: crib 5 named "Main" gives "5 - Main"; a null name leaves "5 - ".
            get { return string.Format("{0} - {1}", CribMember, Name); }
        }

        public Int16? PrimaryCribShort
        {
            get
            {
                if (PrimaryCrib.HasValue)
                {
                    // Narrowing cast from Int32 to Int16 for callers that bind to short crib
                    // numbers.
                    return (short)PrimaryCrib;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (value.HasValue)
                {
                    // Widened back to Int32; the PrimaryCrib setter raises the change events.
                    PrimaryCrib = (int)value;
                }
                else
                {
                    PrimaryCrib = null;
                }
            }
        }

        [Browsable(false)]
        public SiteProfile SiteProfile => SiteProfile.Get(SiteID);

        /// <summary>
        /// Empty string when the site profile or its description is missing.
        /// </summary>
        public string SiteDescription => SiteProfile?.SiteDescription ?? string.Empty;

        public int GetCrib() { return this.CribMember; }

        String IPrimaryDescription.PrimaryDescription => Name;

        static readonly PropertyInfo<PagedEditableRootListBase<TRANS>> PagedTransactionListProperty = RegisterProperty<PagedEditableRootListBase<TRANS>>(new PropertyInfo<PagedEditableRootListBase<TRANS>>("PagedTransactionList"));
        [Browsable(false), ReadOnly(true)]
		public PagedEditableRootListBase<TRANS> PagedTransactionList
        {
            get
            {
                // The filter is rebuilt on every read but used only on the first load;
                // TRANS.AppendTransactionFilter adds its conditions after the crib test.
                SQLFilterBuilder fb = new SQLFilterBuilder();
                fb.AppendFormat("CRIB={0}", CribMember);
                TRANS.AppendTransactionFilter(fb);

                // Loaded once; later reads return the stored list even if CribMember has since
                // changed.
                if (!FieldManager.FieldExists(PagedTransactionListProperty) || ReadProperty(PagedTransactionListProperty) == null)
                {
                    LoadProperty(PagedTransactionListProperty, PagedEditableRootListBase<TRANS>.Get(fb.GetFilterString(), string.Empty, fb.Parameters));
                }
                return GetProperty(PagedTransactionListProperty);
            }
        }

        public string GetSiteID()
        {
            return SiteID;
        }

        public int LinkedTableType
        {
            get
            {
                // Table type reported for linked files, taken from Utilities.TableType.Crib.
                return (int)Utilities.TableType.Crib;
            }
        }

        static readonly PropertyInfo<WORMapperReadOnlyListBase<PODETAIL>> PODetailListProperty = RegisterProperty<WORMapperReadOnlyListBase<PODETAIL>>(new PropertyInfo<WORMapperReadOnlyListBase<PODETAIL>>("PODetailList"));
        [Browsable(false), ReadOnly(true)]
		public WORMapperReadOnlyListBase<PODETAIL> PODetailList
        {
            get
            {
                // A null result from ReadProperty is the not-yet-loaded signal here, instead of
                // the FieldExists check used by the paged lists.
                WORMapperReadOnlyListBase<PODETAIL> poList = ReadProperty(PODetailListProperty);

                if (poList == null)
                {
                    // The crib number is the format parameter for "CRIB={0}", and the second
                    // argument is left empty.
                    poList = PODETAIL.GetReadOnlyList("CRIB={0}", string.Empty, CribMember);
                                      
                    LoadProperty(PODetailListProperty, poList);
                }
                return poList;
            }
        }

        static readonly PropertyInfo<PagedEditableRootListBase<PODETAIL>> PagedPagedPODetailListListProperty = RegisterProperty<PagedEditableRootListBase<PODETAIL>>(new PropertyInfo<PagedEditableRootListBase<PODETAIL>>("PagedPODetailList"));
        [Browsable(false),ReadOnly(true)]
        public PagedEditableRootListBase<PODETAIL> PagedPODetailList
        {
            get
            {
                // Same load-once pattern as PagedTransactionList, filtered on the crib number
                // alone.
                if (!FieldManager.FieldExists(PagedPagedPODetailListListProperty) || ReadProperty(PagedPagedPODetailListListProperty) == null)
                {
                    LoadProperty(PagedPagedPODetailListListProperty, PagedEditableRootListBase<PODETAIL>.Get("CRIB={0}", string.Empty, CribMember));
                }
                return GetProperty(PagedPagedPODetailListListProperty);
            }
        }

        /// <summary>
        /// 0 means the crib type table has not been checked yet; CheckCribTypes sets it to 1
        /// atomically and resets it to 0 on failure.
        /// </summary>
        static int _checkCribType = 0;

        /// <summary>
        /// Descriptions inserted for crib types that have no CRIBTYPE row; only enum values listed
        /// here can be inserted.
        /// </summary>
        static KeyValuePair<CribTypes, string>[] _cribTypes = new KeyValuePair<CribTypes, string>[]
        {
            new KeyValuePair<CribTypes, string>(CribTypes.ProLock, "PrireZa ProLock"),
            new KeyValuePair<CribTypes, string>(CribTypes.ModuLock, "PrireZa ModuLock"),
            new KeyValuePair<CribTypes, string>(CribTypes.CabLock, "PrireZa CabLock"),
            new KeyValuePair<CribTypes, string>(CribTypes.AMSToolbox, "AMS Toolbox"),
            new KeyValuePair<CribTypes, string>(CribTypes.Hybrid, "Hybrid AccuCab/WeighStation"),
            new KeyValuePair<CribTypes, string>(CribTypes.MagLockOne, "MagLock One"),
            new KeyValuePair<CribTypes, string>(CribTypes.MultiStoreEL, "MultiStore EL"),
            new KeyValuePair<CribTypes, string>(CribTypes.ToolCube, "ToolCube"),
            new KeyValuePair<CribTypes, string>(CribTypes.RFIDKiosk, "RFID Kiosk"),
            new KeyValuePair<CribTypes, string>(CribTypes.PointOfUse, "Point of Use"),
            new KeyValuePair<CribTypes, string>(CribTypes.eDrawerGen2, "eDrawer Gen2"),
            new KeyValuePair<CribTypes, string>(CribTypes.RFIDKanban, "RFID Kanban"),
            new KeyValuePair<CribTypes, string>(CribTypes.FreeStock, "FreeStock"),
            new KeyValuePair<CribTypes, string>(CribTypes.WalkInWeighStation, "Walk-in WeighStation"),
            new KeyValuePair<CribTypes, string>(CribTypes.ExpressToolbox, "Express Toolbox"),
            new KeyValuePair<CribTypes, string>(CribTypes.eCab, "eCab"),
            new KeyValuePair<CribTypes, string>(CribTypes.FlexSense, "FlexSense"),
            new KeyValuePair<CribTypes, string>(CribTypes.DevLock, "DevLock"),
            new KeyValuePair<CribTypes, string>(CribTypes.FlipTop, "Flip Top"),
            new KeyValuePair<CribTypes, string>(CribTypes.ProLockScales, "ProLock w/Scales")
        };

        private static void CheckCribTypes(TransactionContext context)
        {
            // CompareExchange lets exactly one caller move the flag from 0 to 1. Every later or
            // concurrent caller skips the check without waiting for the first to finish.
            if (Interlocked.CompareExchange(ref _checkCribType, 1, 0) == 0)
            {
                try
                {
                    // The highest enum value bounds the count query, so the number of rows from 0
                    // up to that value is compared with the number of enum members.
                    var types = Enum.GetValues(typeof(CribTypes));
                    CribTypes max = types.Cast<CribTypes>().Max();
                    int? countDb = context.GetScalar<int>("SELECT COUNT(*) FROM CRIBTYPE WHERE CRIBTYPE >= 0 AND CRIBTYPE <= {0}", (int)max);
                    // A nullable int compared with < is false when null, so a null count skips
                    // insertion. Example: with 25 enum members and 23 rows in range, every listed
                    // entry is looked up and the missing ones are inserted.
                    if (countDb < types.Length)
                    {
                        foreach (var kvp in _cribTypes)
                        {
                            // Each entry is looked up on its own, so rows that already exist are
                            // left untouched.
                            if (ValviVik.CribMaster.Data.CribType.Get((int)kvp.Key) == null)
                            {
                                var type = ValviVik.CribMaster.Data.CribType.Create();
                                type.CribTypeMember = (int)kvp.Key;
                                type.Description = kvp.Value;
                                // Inserted within the caller's transaction context.
                                type.Update(context);
                            }
                        }
                        // Clears the cached crib type list so the new rows appear in later
                        // lookups.
                        CribTypeList.InvalidateCache();
                    }
                }
                catch (Exception)
                {
                    // Resets the flag so the next call retries, then rethrows the original
                    // exception.
                    _checkCribType = 0;
                    throw;
                }
            }
        }

        public static void SetCribType(int nCrib, int nCribType, int? nDeviceCrib)
        {
            // Runs the command with the crib number, the new type and the optional device crib as
            // its three arguments.
            UpdateCribTypeCommand.Execute(nCrib, nCribType, nDeviceCrib);
        }

        [Serializable]
        private class UpdateCribTypeCommand : TransactionalCommand<UpdateCribTypeCommand, int, int, int?>
        {
            protected override void Execute(TransactionContext context)
            {
                // Makes sure the crib type rows exist, in the same transaction, before the crib is
                // changed.
                Crib.CheckCribTypes(context);
                Crib crib = Crib.Get(_arg);

                // A crib number with no record aborts with InvalidOperationException.
                if (crib == null)
                    throw new InvalidOperationException("Invalid crib specified");

                crib.CribType = (short)_arg2;
                // Example: SetCribType(5, t, 9) stores 9, and SetCribType(5, t, 5) stores null; a
                // null device crib also stores null, because null never equals 5.
                if (_arg != _arg3)
                    crib.DeviceCrib = _arg3;
                else
                    crib.DeviceCrib = null;
                // Saves through the same transaction context as the type check.
                crib.Update(context);
            }
        }

        /// <summary>
        /// Dependency property for the user override object, keyed by CribUserOverrideNo.
        /// </summary>
        static readonly DependencyPropertyInfo<UserOverride, int?> UserOverrideObjectProperty = (DependencyPropertyInfo<UserOverride, int?>)RegisterProperty<UserOverride>(new DependencyPropertyInfo<UserOverride, int?>("UserOverrideObject", "CribUserOverrideNo"));
        [Browsable(false)]
        public UserOverride UserOverrideObject
        {
            get { return GetDependencyProperty<UserOverride, int?>(UserOverrideObjectProperty, CribUserOverrideNo); }
            set 
            {
                int? UserOverrideNo;
                // SetDependencyProperty returns the key of the assigned object, which is copied
                // into CribUserOverrideNo so the number and the object stay in step.
                SetDependencyProperty(UserOverrideObjectProperty, value, out UserOverrideNo);
                CribUserOverrideNo = UserOverrideNo;
            }
        }

        public bool IsUserOverride
        {
            get
            {
                // All three must hold: a non-zero number, a resolvable object, and that object not
                // marked for deferred deletion.
                return (CribUserOverrideNo.GetValueOrDefault(0) != 0
                    && UserOverrideObject != null
                    && !UserOverrideObject.DeferredDelete);
            }
            set
            {
                // Does nothing when the requested state already holds, so no change notification
                // is raised.
                if (value != IsUserOverride)
                {
                    if (value)
                    {
                        if (UserOverrideObject == null)
                        {
                            UserOverrideObject = UserOverride.CreateChild(); // CreateChild to allow portals to properly cascade
                        }
                        else 
                        {
                            // Turning the override back on reuses an object previously marked for
                            // deletion by clearing the mark.
                            UserOverrideObject.DeferredDelete = false;
                        }
                    }
                    else 
                    {
                        if (UserOverrideObject != null)
                        {
                            // Turning it off only marks the object; the row is deleted and the
                            // number cleared when Update runs.
                            UserOverrideObject.DeferredDelete = true;
                        }
                    }
                    PropertyHasChanged("IsUserOverride");
                }
            }
        }

        public IList<UserOverride.UserOverrrideEntry> GetBindableList()
        {
            if (IsUserOverride)
            {
                // When the site also overrides, entries are paired by index: each crib entry i
                // inherits the site's entry i. Both lists must therefore share the same order, and
                // the crib list must be at least as long as the site list.
                var list = UserOverrideObject.GetBindableList();

                if (SiteProfile != null && SiteProfile.IsUserOverride)
                {
                    UserTableInfoList SiteTableInfo = SiteProfile.GetUserTableInfo();
                    for (int i=0; i<SiteTableInfo.Count; i++)
                    {
                        list[i].InheritedUserTableInfo = SiteTableInfo[i];
                    }
                }

                return list;
            }
            else
            {
                // Returns an empty list rather than null when no override is active.
                return new List<UserOverride.UserOverrrideEntry>(0);
            }
        }

        public UserTableInfoList GetUserTableInfo()
        {
            // The public overload always applies the crib's own overrides.
            return GetUserTableInfo(true);
        }

        internal UserTableInfoList GetUserTableInfo(Boolean IncludeOverrides)
        {
            UserTableInfoList thelist;
            // The base list comes from the site when it overrides, otherwise from a clone of the
            // global list, so applying crib overrides leaves the shared global list unchanged.
            if (SiteProfile != null && SiteProfile.IsUserOverride)
            {
                thelist = SiteProfile.GetUserTableInfo();
            }
            else
            {
                thelist = UserTableInfoList.GlobalList.Clone();
            }

            if (IncludeOverrides && IsUserOverride)
            {
                // Crib-level overrides are applied last, on top of the site or global values.
                UserOverride.ApplyOverrides(GetBindableList(), thelist);
            }

            return thelist;
        }

        public static UserTableInfoList GetUserTableInfo(int nCrib)
        {
            // Runs through the command object, so the lookup happens wherever the data portal
            // executes it.
            return GetUserTableInfoCommand.Execute(nCrib);
        }

        [Serializable]
        private class GetUserTableInfoCommand : CommandWithArg<UserTableInfoList, GetUserTableInfoCommand, int>
        {
            protected override void DataPortal_Execute()
            {
                // Uses the crib cache, so a crib missing from the cache is reported as not found
                // with the CRIB table name and the number.
                Crib crib = Crib.GetCachedCrib(_arg);
                if (crib != null)
                {
                    _result = crib.GetUserTableInfo();
                }
                else
                {
                    throw new InvalidOperationException(String.Format(Properties.Resource.IDS_MSG_RECORDNOTFOUND, "CRIB", _arg));
                }
            }
        }

        protected override Boolean OnMissingForeignKey(ReferentialIntegrityRule rule, Object key)
        {
            // Only relevant when the user override field has been loaded on this object.
            if (rule.PrimaryType == typeof(UserOverride) && FieldManager.FieldExists(UserOverrideObjectProperty))
            {
                UserOverride uo = UserOverrideObject;

                // A new, unsaved override with the matching number satisfies the foreign key
                // check, because its row is written only later, in Update.
                if (uo != null && uo.IsNew && object.Equals(uo.UserOverrideNo, key))
                    return true;
            }

            return base.OnMissingForeignKey(rule, key);
        }

        public override void Update(TransactionContext transaction)
        {
            // Handled before base.Update so CribUserOverrideNo holds the right value when the crib
            // row is written.
            if (FieldManager.FieldExists(UserOverrideObjectProperty))
            {
                UserOverride uo = UserOverrideObject;
                if (uo != null && uo.IsDirty)
                {
                    // Deleting: the override row goes first, then the number and the cached object
                    // are cleared so the crib no longer points at it.
                    if (uo.IsDeleted || uo.DeferredDelete)
                    {
                        uo.DeleteNoReferences(transaction);
                        CribUserOverrideNo = null;
                        LoadProperty(UserOverrideObjectProperty, (UserOverride)null);
                    }
                    else if (uo.IsNew)
                    {
                        // Inserting: the new override is saved to get its key, which is then
                        // copied into CribUserOverrideNo. An override that is neither new nor
                        // marked for deletion is not saved by this method.
                        uo.Update(transaction);
                        CribUserOverrideNo = uo.UserOverrideNo;
                    }
                }
            }

            base.Update(transaction);
        }

        /// <summary>
        /// Represents the list of all EmployeeCrib objects that are related to this object.  Changing this list effects the
        /// persist state of the child EmployeeCrib objects.
        /// </summary>
        static readonly PropertyInfo<WORMapperBusinessListBase<EmployeeCrib>> EmployeeCribListProperty = RegisterProperty<WORMapperBusinessListBase<EmployeeCrib>>(new PropertyInfo<WORMapperBusinessListBase<EmployeeCrib>>("EmployeeCribList"));
        [Browsable(false), ReadOnly(true)]
        public WORMapperBusinessListBase<EmployeeCrib> EmployeeCribList
        { 
            get { return GetRelatedChildList<EmployeeCrib>(EmployeeCribListProperty); } 
        }

        /// <summary>
        /// Used be Read-Only employee list.
        /// </summary>
        [Browsable(false)]
        static readonly PropertyInfo<Boolean> IsInactiveEmployeesONProperty = RegisterProperty<Boolean>(new PropertyInfo<Boolean>("IsInactiveEmployeesONProperty"));
        /// <summary>
        /// Chooses which filter ReadOnlyEmployeeCribList uses on its first load. Changing it
        /// afterwards has no effect until that list is cleared through its setter.
        /// </summary>
        public Boolean IsInactiveEmployeesON
        {
            get { return GetProperty(IsInactiveEmployeesONProperty); }
            set { SetProperty(IsInactiveEmployeesONProperty, value); }
        }

        /// <summary>
        /// Property to return a read only list of EmployeeCrib objects
        /// </summary>
        static readonly PropertyInfo<WORMapperReadOnlyListBase<EmployeeCrib>> ReadOnlyEmployeeCribListProperty = RegisterProperty<WORMapperReadOnlyListBase<EmployeeCrib>>(new PropertyInfo<WORMapperReadOnlyListBase<EmployeeCrib>>("ReadOnlyEmployeeCribList"));
        
        /// <summary>
        /// This property gets the read only list, but also does the lazy loading so that the object is not loaded until it is asked for
        /// </summary>
        [Browsable(false)]
        public WORMapperReadOnlyListBase<EmployeeCrib> ReadOnlyEmployeeCribList
        {
            get
            {
                // A null result from ReadProperty marks the list as not yet loaded.
                WORMapperReadOnlyListBase<EmployeeCrib> theList = ReadProperty(ReadOnlyEmployeeCribListProperty);
                if (theList == null)
                {
                  // With the flag off, only rows whose employee is active (EMPLOYEEINACTIVE 0 or
                  // NULL) are read.
                  if (IsInactiveEmployeesON)
                    theList = EmployeeCrib.GetReadOnlyList("CRIB={0}", String.Empty, CribMember);
                  else
                    theList = EmployeeCrib.GetReadOnlyList("CRIB={0} AND EXISTS ( SELECT * FROM EMPLOYEE WHERE EmployeeCrib.EmployeeID = EMPLOYEE.ID AND (EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL))", String.Empty, CribMember);
                  LoadProperty(ReadOnlyEmployeeCribListProperty, theList);
                }
                
                return theList;
            }
            // Assigning null makes the next read reload the list using the current
            // IsInactiveEmployeesON value.
            set{ SetProperty(ReadOnlyEmployeeCribListProperty, value);}
        }

		/// <summary>
		/// Represents the list of all CribSpace objects that are related to this object.  Changing this list effects the
		/// persist state of the child CribSpace objects.
		/// </summary>
		static readonly PropertyInfo<WORMapperBusinessListBase<CribSpace>> CribSpaceListProperty = RegisterProperty<WORMapperBusinessListBase<CribSpace>>(new PropertyInfo<WORMapperBusinessListBase<CribSpace>>("CribSpaceList"));
		[Browsable(false)]
		public WORMapperBusinessListBase<CribSpace> CribSpaceList
        { 
            get { return GetRelatedChildList<CribSpace>(CribSpaceListProperty); } 
        }

		/// <summary>
		/// Represents the list of all CycleCountSettings objects that are related to this object.  Changing this list effects the
		/// persist state of the child CycleCountSettings objects.
		/// </summary>
		static readonly PropertyInfo<WORMapperBusinessListBase<CycleCountSettings>> CycleCountSettingsListProperty = RegisterProperty<WORMapperBusinessListBase<CycleCountSettings>>(new PropertyInfo<WORMapperBusinessListBase<CycleCountSettings>>("CycleCountSettingsList"));
		[Browsable(false)]
		public WORMapperBusinessListBase<CycleCountSettings> CycleCountSettingsList
        { 
            get { return GetRelatedChildList<CycleCountSettings>(CycleCountSettingsListProperty); } 
        }

		/// <summary>
		/// Represents the list of all LinkedFiles objects that are related to this object.  Changing this list effects the
		/// persist state of the child LinkedFiles objects.
		/// </summary>
		static readonly PropertyInfo<WORMapperBusinessListBase<LinkedFiles>> LinkedFilesListProperty = RegisterProperty<WORMapperBusinessListBase<LinkedFiles>>(new PropertyInfo<WORMapperBusinessListBase<LinkedFiles>>("LinkedFilesList"));
		[Browsable(false)]
		public WORMapperBusinessListBase<LinkedFiles> LinkedFilesList
        { 
            get { return GetRelatedChildList<LinkedFiles>(LinkedFilesListProperty); } 
        }

		/// <summary>
		/// Represents the list of all STATION objects that are related to this object.  Changing this list effects the
		/// persist state of the child STATION objects.
		/// </summary>
		static readonly PropertyInfo<WORMapperBusinessListBase<STATION>> BinListProperty = RegisterProperty<WORMapperBusinessListBase<STATION>>(new PropertyInfo<WORMapperBusinessListBase<STATION>>("BinList"));
		public WORMapperBusinessListBase<STATION> BinList
        { 
            get { 
                return this.GetRelatedChildList<STATION>(BinListProperty); 
            } 
        }

		/// <summary>
		/// Represents the list of all TableAuditHistory objects that are related to this object.  Changing this list effects the
		/// persist state of the child TableAuditHistory objects.
		/// </summary>
		static readonly PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty = RegisterProperty<WORMapperBusinessListBase<TableAuditHistory>>(new PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));
		[Browsable(false), ReadOnly(true)]
		public WORMapperBusinessListBase<TableAuditHistory> AuditHistory
        { 
            get { return GetRelatedChildList<TableAuditHistory>(AuditHistoryProperty); } 
        }

		/// <summary>
		/// Represents the list of all TRANS objects that are related to this object.  Changing this list effects the
		/// persist state of the child TRANS objects.
		/// </summary>
		static readonly PropertyInfo<WORMapperBusinessListBase<TRANS>> TransactionListProperty = RegisterProperty<WORMapperBusinessListBase<TRANS>>(new PropertyInfo<WORMapperBusinessListBase<TRANS>>("TransactionList"));
		[Browsable(false), ReadOnly(true)]
		public WORMapperBusinessListBase<TRANS> TransactionList
        { 
            get { return GetRelatedChildList<TRANS>(TransactionListProperty); } 
        }

        #region Factory Methods

        /// <summary>
        /// Override the GenerateKey method, it is called within the base Insert method before saving the object.
        /// </summary>
        protected override bool GenerateKey()
        {
            #region Business Rules
            // Highest existing crib number, with no value treated as 0.
            Int16 maxCrib = Max<Int16>("CRIB", string.Empty).GetValueOrDefault();
            // 32767 is Int16.MaxValue, so the next number must still fit the key type. Example: a
            // maximum of 41 gives 42, an empty table gives 1, and a maximum of 32767 makes key
            // generation report failure.
            if (maxCrib < 32767)
            {
                this.CribMember = (Int16)(maxCrib + 1);
                return true;
            }
            else
            {
                return false;                
            }
            #endregion
        }

        /// <summary>
        /// Perform post-save operations.
        /// </summary>
        protected override void OnSelfSaved(TransactionContext transaction)
        {
            // Base post-save work runs before the event log check.
            base.OnSelfSaved(transaction);
            // Logs only when this save left the device computer name empty and a current user id
            // is available; IsDirtyField checks by backing field name.
            if (String.IsNullOrEmpty(DeviceComputerName) && IsDirtyField("_deviceComputerName"))
            {
                String userID = EMPLOYEE.GetCurrentUserId();
                if (!String.IsNullOrEmpty(userID))
                    EventLog.LogAnEvent("Device computer name for crib {0} reset by employee '{1}'", EventLogTypes.High, "Crib Device Reset", ToString(), CribMember, userID);
            }
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="Crib"/> object.
        /// </summary>
        protected override void DataPortal_Create()
        {
            // Base creation runs first, then the defaults below overwrite any values it set.
            base.DataPortal_Create();

            // Load values
            CribType = (short)CribTypes.ProLock;
            CribOrderType = (byte)CribOrderTypes.NormalOrdering;

            // SiteID is filled only when a default site profile exists; otherwise it stays unset
            // and fails the required-string rule.
            SiteProfile defaultProfile = SiteProfile.DefaultSiteProfile;
            if (defaultProfile!=null)
                this.SiteID = defaultProfile.SiteID;

            CribVendorOption = (Byte)CribVendorOptions.Any;
            CribFODOption = (Byte)CribFODOptions.ItemAndEmployee;
        }

        #endregion
        #region Private Fields

        /// <summary>
        /// Cached member list for GetAreaCribListFilter; null until first use.
        /// </summary>
        private List<int> _areaCribList = null;

        /// <summary>
        /// Non-nullable key; the other fields mirror nullable columns and start as null.
        /// </summary>
        private Int16 _cribMember;
        private String _name;
        private Int16? _cribType;
        private String _comments;
        private Int32? _user1;
        private Int32? _user2;
        private String _labelPrinterName;
        private String _cribArea;
        private String _siteID;
        private Int16? _returnToCrib;

        private String _alertEMailAddress;
        private Byte? _cribOrderType;
        private Int16? _cribStockFromCrib;
        private String _cribTelephone;
        private Boolean? _transferInPackageSize;
        private Boolean? _requireWOForIssue;
        private Boolean? _enableSiteTransfers;
        private Int16? _cribCheckOutTimeLimit;
        private Byte? _orderReviewOption;
        private Byte? _trackSpaceOption;
        private Int32? _primaryCrib;
        private Byte? _itemCentricOption;
        private Byte? _binTypeOption;
        private Byte? _autoDeleteOption;
        private String _cribVendorNumber;
        private Byte? _cribVendorOption;
        private DateTime? _cribAdddate;
        private String _cribAdduid;
        private DateTime? _cribUpdatedate;
        private String _cribUpdateuid;
        private Byte? _cribFODOption;
        private String _nextSeqBin;
        private String _deviceComputerName;
        private Int32? _cribUserOverrideNo;
        private Int32? _cribSettingsTemplateNo;
        private Int32? _deviceCrib;
        private String _aTRAlertEmailAddress;
        private Byte? _returnOption;
        private Boolean? _cribStopOrdering;
        private Boolean? _restrictQtyChangeToATR;

        #endregion
        #region Protected Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Crib"/> class.
        /// </summary>
        protected Crib()
        { /* Require use of factory methods */ }

        #endregion

        #region IObjectHelper Members
        /// <summary>
        /// Key value and its backing field name; the name must match the indexer case below.
        /// </summary>
        public override object GetPrimaryKeyValue() { return _cribMember; }
        protected override string GetPrimaryKeyMember() { return "_cribMember"; }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            set
            {
                // While loading, null values are skipped so the fields keep their defaults;
                // casting null to Int16 for _cribMember would otherwise throw.
                if (value == null && IsLoading)
                    return;

                // Every field name passed to OnPropertyChanging needs a case in both the setter
                // and the getter switch, so a new column must be added to both.
                switch (memberName)
                {
                    case "_cribMember":
                        // Writes the field directly, bypassing the property setters, their change
                        // notifications and the millisecond stripping.
                        _cribMember = (Int16)value;
                        break;
                    case "_name":
                        _name = (String)value;
                        break;
                    case "_cribType":
                        _cribType = (Int16?)value;
                        break;
                    case "_comments":
                        _comments = (String)value;
                        break;
                    case "_user1":
                        _user1 = (Int32?)value;
                        break;
                    case "_user2":
                        _user2 = (Int32?)value;
                        break;
                    case "_labelPrinterName":
                        _labelPrinterName = (String)value;
                        break;
                    case "_cribArea":
                        _cribArea = (String)value;
                        break;
                    case "_siteID":
                        _siteID = (String)value;
                        break;
                    case "_returnToCrib":
                        _returnToCrib = (Int16?)value;
                        break;
                    case "_alertEMailAddress":
                        _alertEMailAddress = (String)value;
                        break;
                    case "_cribOrderType":
                        _cribOrderType = (Byte?)value;
                        break;
                    case "_cribStockFromCrib":
                        _cribStockFromCrib = (Int16?)value;
                        break;
                    case "_cribTelephone":
                        _cribTelephone = (String)value;
                        break;
                    case "_transferInPackageSize":
                        _transferInPackageSize = (Boolean?)value;
                        break;
                    case "_requireWOForIssue":
                        _requireWOForIssue = (Boolean?)value;
                        break;
                    case "_enableSiteTransfers":
                        _enableSiteTransfers = (Boolean?)value;
                        break;
                    case "_cribCheckOutTimeLimit":
                        _cribCheckOutTimeLimit = (Int16?)value;
                        break;
                    case "_orderReviewOption":
                        _orderReviewOption = (Byte?)value;
                        break;
                    case "_trackSpaceOption":
                        _trackSpaceOption = (Byte?)value;
                        break;
                    case "_primaryCrib":
                        _primaryCrib = (Int32?)value;
                        break;
                    case "_itemCentricOption":
                        _itemCentricOption = (Byte?)value;
                        break;
                    case "_binTypeOption":
                        _binTypeOption = (Byte?)value;
                        break;
                    case "_autoDeleteOption":
                        _autoDeleteOption = (Byte?)value;
                        break;
                    case "_cribVendorNumber":
                        _cribVendorNumber = (String)value;
                        break;
                    case "_cribVendorOption":
                        _cribVendorOption = (Byte?)value;
                        break;
                    case "_cribAdddate":
                        _cribAdddate = (DateTime?)value;
                        break;
                    case "_cribAdduid":
                        _cribAdduid = (String)value;
                        break;
                    case "_cribUpdatedate":
                        _cribUpdatedate = (DateTime?)value;
                        break;
                    case "_cribUpdateuid":
                        _cribUpdateuid = (String)value;
                        break;
                    case "_cribFODOption":
                        _cribFODOption = (Byte?)value;
                        break;
                    case "_nextSeqBin":
                        _nextSeqBin = (String)value;
                        break;
                    case "_deviceComputerName":
                        _deviceComputerName = (String)value;
                        break;
                    case "_cribUserOverrideNo":
                        _cribUserOverrideNo = (Int32?)value;
                        break;
                    case "_cribSettingsTemplateNo":
                        _cribSettingsTemplateNo = (Int32?)value;
                        break;
                    case "_deviceCrib":
                        _deviceCrib = (Int32?)value;
                        break;
                    case "_aTRAlertEmailAddress":
                        _aTRAlertEmailAddress = (String)value;
                        break;
                    case "_returnOption":
                        _returnOption = (Byte?)value;
                        break;
                    case "_cribStopOrdering":
                        _cribStopOrdering = (Boolean?)value;
                        break;
                    case "_restrictQtyChangeToATR":
                        _restrictQtyChangeToATR = (Boolean?)value;
                        break;

                    default:
                        // Names not listed here are passed to the base handler rather than
                        // ignored.
                        IObjectHelperUnknownSet(memberName, value);
                        break;
                }
            }

            get
            {
                switch (memberName)
                {
                    case "_cribMember":
                        return _cribMember;
                    case "_name":
                        return _name;
                    case "_cribType":
                        return _cribType;
                    case "_comments":
                        return _comments;
                    case "_user1":
                        return _user1;
                    case "_user2":
                        return _user2;
                    case "_labelPrinterName":
                        return _labelPrinterName;
                    case "_cribArea":
                        return _cribArea;
                    case "_siteID":
                        return _siteID;
                    case "_returnToCrib":
                        return _returnToCrib;
                    case "_alertEMailAddress":
                        return _alertEMailAddress;
                    case "_cribOrderType":
                        return _cribOrderType;
                    case "_cribStockFromCrib":
                        return _cribStockFromCrib;
                    case "_cribTelephone":
                        return _cribTelephone;
                    case "_transferInPackageSize":
                        return _transferInPackageSize;
                    case "_requireWOForIssue":
                        return _requireWOForIssue;
                    case "_enableSiteTransfers":
                        return _enableSiteTransfers;
                    case "_cribCheckOutTimeLimit":
                        return _cribCheckOutTimeLimit;
                    case "_orderReviewOption":
                        return _orderReviewOption;
                    case "_trackSpaceOption":
                        return _trackSpaceOption;
                    case "_primaryCrib":
                        return _primaryCrib;
                    case "_itemCentricOption":
                        return _itemCentricOption;
                    case "_binTypeOption":
                        return _binTypeOption;
                    case "_autoDeleteOption":
                        return _autoDeleteOption;
                    case "_cribVendorNumber":
                        return _cribVendorNumber;
                    case "_cribVendorOption":
                        return _cribVendorOption;
                    case "_cribAdddate":
                        return _cribAdddate;
                    case "_cribAdduid":
                        return _cribAdduid;
                    case "_cribUpdatedate":
                        return _cribUpdatedate;
                    case "_cribUpdateuid":
                        return _cribUpdateuid;
                    case "_cribFODOption":
                        return _cribFODOption;
                    case "_nextSeqBin":
                        return _nextSeqBin;
                    case "_deviceComputerName":
                        return _deviceComputerName;
                    case "_cribUserOverrideNo":
                        return _cribUserOverrideNo;
                    case "_cribSettingsTemplateNo":
                        return _cribSettingsTemplateNo;
                    case "_deviceCrib":
                        return _deviceCrib;
                    case "_aTRAlertEmailAddress":
                        return _aTRAlertEmailAddress;
                    case "_returnOption":
                        return _returnOption;
                    case "_cribStopOrdering":
                        return _cribStopOrdering;
                    case "_restrictQtyChangeToATR":
                        return _restrictQtyChangeToATR;

                    default:
                        // Names not listed here are resolved by the base handler.
                        return IObjectHelperUnknownGet(memberName);
                }
            }
        }
        #endregion

        /// <summary>
        /// Orders cribs by crib number alone, ignoring name and area; equal numbers compare as 0.
        /// </summary>
        public int CompareTo(Crib other)
        {
            int result;

            if (this._cribMember == other._cribMember)
            {
                result = 0;
            }
            else if (this._cribMember > other._cribMember)
            {
                result = 1;
            }
            else
            {
                result = -1;
            }

            return result;
        }
    }
}
