/*
 * Business object for one gauge calibration certificate, persisted through the
 * PersistBase/WORMapper framework. Create builds an unsaved record from a gauge: it copies the
 * serial, stamps the dates and the signed-in user, and adds one detail row for each measurement of
 * the gauge's calibration reference. Validation rules compare the opening and ending statuses with
 * the pre- and post-measurements in those detail rows, and they check the two master gauge fields.
 * On save, Update first copies the gauge's inactive days and usage into a new record and resets
 * those counters on the gauge. It then writes the record, recalculates the gauge's dates and saves
 * the gauge in the same transaction. The mapper reads and writes fields by name through the
 * IObjectHelper indexer, so its case labels must match the field names passed to
 * OnPropertyChanging and IsDirtyField.
 */
using System;
using System.Linq.Expressions;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.WORMapper.Validation;
using Csla.Validation;
using Wilson.ORMapper;
using System.ComponentModel;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Properties;
using ValviVik.CribMaster.Util;
using CommonRules = Csla.Validation.CommonRules;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Implements the <see cref="PersistBase" /> pattern to create a business object for the GaugeCertify table.
	/// </summary>
	[Serializable()]
	[DataObject(true)]
	[DisplayName("Gauge Certification")]
	[Permission(PermissionType.Create, "Transaction:Certify Gauges")]
	[Permission(PermissionType.Delete, "Transaction:Certify Gauges")]
	[Permission(PermissionType.Update, "Transaction:Certify Gauges")]
	[Permission(PermissionType.View,"Gauge:View Gauge")]
	public class GaugeCertify : PersistBase<GaugeCertify>, ISupportCustomFields, ISerialized, ICheckDeleteConstraint, ILinkedFiles, IObjectHelper, IComparable<GaugeCertify>
	{
		#region Constants
		/// <summary>
		/// Stored in CertifyReason as a short. The values follow declaration order, Scheduled=0
		/// through New=3, so reordering members changes what saved rows mean.
		/// </summary>
		public enum CertifyReasons : short
		{
			Scheduled,
			Usage,
			Other,
			New
		}
		/// <summary>
		/// Stored as a short in OpeningStatus and EndingStatus and compared there through int
		/// casts. The values follow declaration order: Fail=0, Pass=1, Unknown=2, Override=3.
		/// </summary>
		public enum CertifyStatus : short
		{
			Fail,
			Pass,
			Unknown,
			Override // Only for Ending Status - NeedsCal is true but gauge may still be used
		}
		#endregion

		#region Fields
		/// <summary>
		/// Backing fields. The mapper sets them directly by name through the IObjectHelper indexer,
		/// which bypasses the property setters.
		/// </summary>
		string _serialID;
		int _id;
		DateTime? _certifyDate;
		string _certifiedBy;
		string _reviewedBy;
		short? _certifyReason;
		short? _openingStatus;
		short? _endingStatus;
		string _generalNotes;
		int? _previousInactiveDays;
		int? _previousUsage;
		int? _calibrationReferenceID;
		string _masterGaugeID;
		DateTime? _dateRecorded;
		string _altMasterGaugeID;
		#endregion

		#region Business Properties and Methods

		//Note: id has an auto-increment
		#region Factory Methods

		public static GaugeCertify Create(Gauge gauge)
		{
			// Copying the date already set on DateRecorded gives CertifyDate the same whole-second
			// value, because the DateRecorded setter has stripped the milliseconds.
			GaugeCertify gc = WORMapperBusinessBase<GaugeCertify>.Create();
			gc.SerialID = gauge.SerialId;
			gc.DateRecorded = DateTimeHelper.Now;
			gc.CertifyDate = gc.DateRecorded;
			// For an anonymous user CertifiedBy stays null, and no rule in this class requires it.
			if (Csla.ApplicationContext.User.Identity.IsAuthenticated)
			{
				gc.CertifiedBy = Csla.ApplicationContext.User.Identity.Name;
			}
			// With no calibration reference the detail list stays empty, and both status rules
			// then skip their measurement checks.
			var calibrationReference = gauge.InventryGauge.CalibrationReferenceObject;
			if (calibrationReference != null)
			{
				gc.CalibrationReferenceID = calibrationReference.CalibrationReferenceID;
				foreach (var measurement in calibrationReference.GaugeMeasurementList)
				{
					gc.GaugeCertifyDetailList.Add(GaugeCertifyDetail.CreateChild(measurement));
				}
			}
			// A gauge with no recorded usage gives 0. On the first save, Update overwrites this
			// with the gauge's current value.
			gc.PreviousUsage = gauge.UsageSinceLastCertify ?? 0;
			// Marking clean makes the freshly built record not dirty. Update saves nothing until
			// some property is changed afterwards.
			gc.MarkClean();
			return gc;
		}

		protected override void DataPortal_Create()
		{
			base.DataPortal_Create();
			DateRecorded = DateTimeHelper.Now;
			// New records default to the Scheduled reason, which is stored as 0.
			CertifyReason = (short)CertifyReasons.Scheduled;
		}

		#endregion
		#region Data Access

		protected override void DataPortal_Update()
		{
			base.DataPortal_Update();
			ValidationRules.CheckRules();  // this must remain, so that blank rules would be validated at this level
		}

		/// <summary>
		/// Runs only for dirty objects. The gauge is loaded by SerialID, this record is written,
		/// the gauge's dates are recalculated, and the gauge is saved, all on the same transaction.
		/// </summary>
		public override void Update(TransactionContext transaction)
		{
			if (IsDirty)
			{
				Gauge gauge = WORMapperBusinessBase<Gauge>.Get(SerialID);
				// The IsNew check stops an edit of an existing certificate from copying the
				// counters again, which would overwrite the saved values with the zeros set below.
				if (IsNew) // saving it only once
				{
					// Example: a gauge with InactiveDays 45 and UsageSinceLastCertify 12 yields a
					// record holding 45 and 12, and the gauge is saved with both counters at 0.
					PreviousInactiveDays = gauge.InactiveDays;
					PreviousUsage = gauge.UsageSinceLastCertify;
					gauge.InactiveDays = 0;
					gauge.UsageSinceLastCertify = 0;
				}
				base.Update(transaction);
				GaugeDateCalculatorProxy.Proxy.RecalcGaugeDates(gauge);
				gauge.Update(transaction);
			}
		}
		#endregion
		#endregion

		#region Custom Business Properties and Methods

		[System.ComponentModel.Browsable(false)]
		public CalibrationReference CalReference
		{
			get
			{
				// Resolved from CalibrationReferenceID through the registered dependency property.
				// The status rules and both status calculations read it.
				return GetDependencyProperty<CalibrationReference, int?>(CalibrationReferenceObjectProperty, CalibrationReferenceID);
			}
		}

		public string SerialIdProperty
		{
			get { return SerialID; }
		}
				
		public string ItemNumber
		{
			// Gives an empty string when no serial item matches SerialID, so bound columns never
			// show null.
			get { return ItemSerialObject != null ? ItemSerialObject.ItemNumber : ""; }
		}
		
		public string ItemDescription
		{
			get { return ItemSerialObject != null ? ItemSerialObject.ItemDescription1 : ""; }
		}
		
		[System.ComponentModel.Browsable(false)]
		public ItemSerial ItemSerialObject
		{
			get { return GetDependencyProperty<ItemSerial, string>(ItemSerialObjectProperty, SerialID); }
			// Setting the object also writes its key into _serialID through the out parameter, so
			// SerialID and the object stay paired.
			internal set { SetDependencyProperty(ItemSerialObjectProperty, value, out _serialID); }
		}
		
		[System.ComponentModel.Browsable(false)]
		public ItemSerial MasterGauge
		{
			get { return GetDependencyProperty<ItemSerial, string>(MasterGaugeObjectProperty, MasterGaugeID); }
			// Writes the selected gauge's key into _masterGaugeID, which the master gauge rules
			// then check.
			set { SetDependencyProperty(MasterGaugeObjectProperty, value, out _masterGaugeID); }
		}
		
		public string MasterGaugeDescription
		{
			get { return MasterGauge != null ? MasterGauge.ItemDescription1 : ""; }
		}
		[System.ComponentModel.Browsable(false)]
		public ItemSerial AltMasterGauge
		{
			get { return GetDependencyProperty<ItemSerial, string>(AltMasterGaugeObjectProperty, AltMasterGaugeID); }
			set { SetDependencyProperty(AltMasterGaugeObjectProperty, value, out _altMasterGaugeID); }
		}

		public string AltMasterGaugeDescription
		{
			get { return AltMasterGauge != null ? AltMasterGauge.ItemDescription1 : ""; }
		}

		/// <summary>
		/// Returns false unless the global LockCalibrationRecords option is on (it defaults to
		/// false). It needs both dates present: a certificate dated 10:00 is locked by a serial
		/// status date of 10:00 or later, but not by one of 09:59.
		/// </summary>
		public bool IsLocked()
		{
			bool locked = false;
			if (GlobalSettingsCache.Get("Options", "LockCalibrationRecords", false))
			{
				var serial = ItemSerialObject;
				if (serial != null)
				{
					// Locked if dates are equal, since the statuschange trigger runs first clearing the certify date
					locked = (CertifyDate != null && serial.StatusDate != null && CertifyDate <= serial.StatusDate);
				}
			}
			return locked;
		}
			
		public static bool CanReturnToService(int status)
		{
			// The int is narrowed to short and then cast to the enum. Example: 1 (Pass) and 3
			// (Override) return true, while 0 and 2 return false.
			return CanReturnToService((GaugeCertify.CertifyStatus)(short)status);
		}
		/// <summary>
		/// Only Pass and Override allow return to service. Fail, Unknown and any undefined value
		/// give false.
		/// </summary>
		public static bool CanReturnToService(GaugeCertify.CertifyStatus status)
		{
			if (status == GaugeCertify.CertifyStatus.Pass)
				return true;
			
			if (status == GaugeCertify.CertifyStatus.Override)
				return true;
			
			return false;
		}
		#endregion

		#region RI RULES
		/// <summary>
		/// Detail rows are deleted with their certificate. Linked files are matched on KeyName with
		/// TableType=3, the same number LinkedTableType returns.
		/// </summary>
		static void AddClassReferentialIntegrityRules()
		{
			WORMapperBusinessBase<GaugeCertify>
				.IMPLEMENT_RELATEDTABLEEX("GaugeCertifyDetail", "GaugeCertifyID", IntegrityRule.Delete);
			WORMapperBusinessBase<GaugeCertify>.IMPLEMENT_RELATEDTABLEEX("LinkedFiles", "KeyName\nTableType=3", IntegrityRule.Cascade | IntegrityRule.Delete | IntegrityRule.Move);
		}
		protected override void AddReferentialIntegrityRules()
		{
			AddClassReferentialIntegrityRules();
		} 
		#endregion

		#region Add Validation Rules

		/// <summary>
		/// The status rules get priorities 10 and 20, so the opening check is ordered before the
		/// ending check. The override permission rule uses the default priority.
		/// </summary>
		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			ValidationRules.AddRule(CommonRules.StringRequired, "SerialID");
			ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<DateTime>, new RuleArgs("CertifyDate", "Calibration Date"));
			ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<short>, new RuleArgs("OpeningStatus", "Pre-calibration certification status"));
			ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<short>, new RuleArgs("EndingStatus", "Post-calibration certification status"));
			ValidationRules.AddRule<GaugeCertify>(MasterGaugeMustBeGauge, "MasterGaugeID");
			ValidationRules.AddRule<GaugeCertify>(MasterGaugeMustBeDifferent, "MasterGaugeID");
			ValidationRules.AddRule<GaugeCertify>(AltMasterGaugeMustBeGauge, "AltMasterGaugeID");
			ValidationRules.AddRule<GaugeCertify>(AltMasterGaugeMustBeDifferent, "AltMasterGaugeID");
			ValidationRules.AddRule<GaugeCertify>(MasterGaugeCannotMatchAltMasterGauge, "AltMasterGaugeID");
			// Registered as bidirectional, so a change to either master gauge ID re-runs the rules
			// of the other, including the check that the two must differ.
			ValidationRules.AddDependentProperty("MasterGaugeID", "AltMasterGaugeID", true);
			ValidationRules.AddRule<GaugeCertify>(CheckOpeningStatus, "OpeningStatus", 10);
			ValidationRules.AddRule<GaugeCertify>(CheckEndingStatus, "EndingStatus", 20);
			ValidationRules.AddRule<GaugeCertify>(CheckOverridePermission, "EndingStatus");
		}

		/// <summary>
		/// Runs only when the calibration reference has measurements. Unknown is always accepted as
		/// an opening status. Any other value, null included, must equal GetPreCalibrationStatus();
		/// otherwise the rule fails with a description.
		/// </summary>
		protected static bool CheckOpeningStatus(GaugeCertify target, RuleArgs e)
		{
			bool valid = true;
			if ((target.CalReference != null) && (target.CalReference.GaugeMeasurementList.Count > 0))
			{
				if ((target.OpeningStatus != (int)CertifyStatus.Unknown) && (target.OpeningStatus != (int)target.GetPreCalibrationStatus()))
				{
					e.Description = "Status is inconsistent with recorded measurements.";
					valid = false;
				}
			}
			return valid;
		}
		/// <summary>
		/// Starts at Pass only when the reference has measurements, and at Unknown otherwise. The
		/// first detail with no pre-measurement turns the result to Unknown and the first
		/// out-of-range one to Fail, and the loop stops there. Example: with limits 1.0–2.0,
		/// readings 1.5 and 1.9 give Pass; readings null then 2.5 give Unknown, because the null is
		/// met first.
		/// </summary>
		public CertifyStatus GetPreCalibrationStatus()
		{
			var status = (CalReference != null && CalReference.GaugeMeasurementList.Count > 0) ? CertifyStatus.Pass : CertifyStatus.Unknown;
			foreach (GaugeCertifyDetail cd in GaugeCertifyDetailList)
			{
				if (cd.PreMeasurement == null)
				{
					status = CertifyStatus.Unknown;
					break;
				}
				if ((cd.PreMeasurement < cd.MinValue) || (cd.PreMeasurement > cd.MaxValue))
				{
					status = CertifyStatus.Fail;
					break;
				}
			}
			return status;
		}

		/// <summary>
		/// Override skips the check entirely. Unlike the opening rule, Unknown gets no exemption
		/// here, so any non-override value must match GetPostCalibrationStatus() whenever
		/// measurements exist.
		/// </summary>
		protected static bool CheckEndingStatus(GaugeCertify target, RuleArgs e)
		{
			bool valid = true;
			if (target.EndingStatus != (int)CertifyStatus.Override)
			{
				if (target.CalReference != null && target.CalReference.GaugeMeasurementList.Count > 0)
				{
					if (target.EndingStatus != (int)target.GetPostCalibrationStatus())
					{
						e.Description = "Status is inconsistent with recorded measurements.";
						valid = false;
					}
				}
			}
			return valid;
		}
		/// <summary>
		/// Uses each detail's post-measurement and falls back to its pre-measurement when the post
		/// value is missing. A detail missing both makes the gauge Unknown. Example: with limits
		/// 1.0–2.0, pre 2.5 and post 1.8 is judged on 1.8 and passes; pre 1.5 with no post is
		/// judged on 1.5.
		/// </summary>
		public CertifyStatus GetPostCalibrationStatus()
		{
			var status = (this.CalReference != null && this.CalReference.GaugeMeasurementList.Count > 0) ? CertifyStatus.Pass : CertifyStatus.Unknown;
			decimal? measure = null;
			// Evaluation stops at the first detail that decides the outcome, so the order of the
			// details decides between Unknown and Fail when both cases occur.
			foreach (GaugeCertifyDetail cd in this.GaugeCertifyDetailList)
			{
				if (cd.PostMeasurement == null)
				{
					if (cd.PreMeasurement == null)
					{
						status = CertifyStatus.Unknown; //null measurements means entire gauge is unknown
						break;
					}
					else
						measure = cd.PreMeasurement;
				}
				else
					measure = cd.PostMeasurement;

				if (measure == null || (measure < cd.MinValue) || (measure > cd.MaxValue))
				{
					status = CertifyStatus.Fail;
					break;
				}
			}
			return status;
		}

		/// <summary>
		/// Checked only when EndingStatus is Override and _endingStatus has changed since loading.
		/// A record saved earlier with Override re-validates without the permission.
		/// </summary>
		protected static bool CheckOverridePermission(GaugeCertify target, RuleArgs e)
		{
			bool valid = true;
			if (target.EndingStatus == (int)CertifyStatus.Override)
			{
				if (target.IsDirtyField("_endingStatus"))
				{
					// The permission name is the gauge's category followed by ":Override
					// Certification Status". When no gauge record is found the check passes.
					InventryGauge ig = (target.ItemSerialObject == null ? null : target.ItemSerialObject.InventryGauge);
					if (ig != null && !SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo(ig.GetPermissionCategory() + ":Override Certification Status"))
					{
						e.Description = "Override not permitted";
						valid = false;
					}
				}
			}
			return valid;
		}

		/// <summary>
		/// An empty ID, or an ID with no matching item, passes this rule; only an existing item
		/// that is not a gauge fails it.
		/// </summary>
		protected static bool MasterGaugeMustBeGauge(GaugeCertify target, RuleArgs e)
		{
			bool valid = true;
			if (!string.IsNullOrEmpty(target.MasterGaugeID) && target.MasterGauge != null)
			{
				if (!target.MasterGauge.IsItemType(ItemTypes.Gauge))
				{
					e.Description = "1st Master Gauge must be of type gauge";
					valid = false;
				}
			}
			return valid;
		}

		protected static bool AltMasterGaugeMustBeGauge(GaugeCertify target, RuleArgs e)
		{
			bool valid = true;
			if (!string.IsNullOrEmpty(target.AltMasterGaugeID) && target.AltMasterGauge != null)
			{
				if (!target.AltMasterGauge.IsItemType(ItemTypes.Gauge))
				{
					e.Description = "Master gauge must be of type gauge";
					valid = false;
				}
			}
			return valid;
		}

		/// <summary>
		/// String == compares ordinally, so an ID differing from SerialID only in letter case is
		/// not caught here.
		/// </summary>
		protected static bool MasterGaugeMustBeDifferent(GaugeCertify target, RuleArgs e)
		{
			bool valid = true;
			if (!string.IsNullOrEmpty(target.MasterGaugeID))
			{
				if (target.MasterGaugeID == target.SerialID)
				{
					e.Description = "The 1st Master Gauge cannot be the same as the calibrated gauge.";
					valid = false;
				}
			}
			return valid;
		}

		protected static bool AltMasterGaugeMustBeDifferent(GaugeCertify target, RuleArgs e)
		{
			bool valid = true;
			if (!string.IsNullOrEmpty(target.AltMasterGaugeID))
			{
				if (target.AltMasterGaugeID == target.SerialID)
				{
					e.Description = "The 2nd Master Gauge cannot be the same as the calibrated gauge.";
					valid = false;
				}
			}
			return valid;
		}

		/// <summary>
		/// Registered on AltMasterGaugeID. Through the dependent-property link it also re-runs when
		/// MasterGaugeID changes. It is skipped while the second master is empty.
		/// </summary>
		protected static bool MasterGaugeCannotMatchAltMasterGauge(GaugeCertify target, RuleArgs e)
		{
			bool valid = true;
			if (!string.IsNullOrEmpty(target.AltMasterGaugeID))
			{
				if (target.AltMasterGaugeID == target.MasterGaugeID)
				{
					e.Description = "The 2nd Master Gauge cannot be the same as the 1st Master Gauge.";
					valid = false;
				}
			}
			return valid;
		}
		#endregion
		#region ICheckDeleteConstraint Members

		/// <summary>
		/// Deletion is refused while IsLocked() is true and then returns the resource message.
		/// Otherwise the message is empty and deletion is allowed.
		/// </summary>
		bool ICheckDeleteConstraint.CanDeleteObject(out string message)
		{
			bool canDelete = !IsLocked();
			if(!canDelete)
			{
				message = Resource.IDS_MSG_CALIBRATIONRECORDLOCKED;//"Calibration certification record is locked as it is used by other records.";
				return canDelete;
			}

			message = String.Empty;
			return canDelete;

		}
		#endregion

		#region ILinkedFiles Members

		public int LinkedTableType
		{
			// Must match the TableType=3 key used for LinkedFiles in the referential integrity
			// rules.
			get { return 3; }
		}
		#endregion

		#region Properties

		/// <summary>
		/// Each setter acts only on a real change. It passes the old value and the backing field
		/// name to OnPropertyChanging before assigning, then raises OnPropertyChanged.
		/// </summary>
		public string SerialID
		{
			get { return _serialID; }
			set
			{
				if (_serialID != value)
				{
					OnPropertyChanging("SerialID", _serialID, "_serialID");
					_serialID = value;
					OnPropertyChanged("SerialID");
				}
			}
		}

		/// <summary>
		/// Primary key, read-only to callers. GetPrimaryKeyValue and GetPrimaryKeyMember both refer
		/// to _id.
		/// </summary>
		[DataObjectField(true, true)]
		[ReadOnly(true)]
		[DisplayColumn("ID", 4)]
		public int Id
		{
			get { return _id; }
			internal set
			{
				if (_id != value)
				{
					OnPropertyChanging("Id", _id, "_id");
					_id = value;
					OnPropertyChanged("Id");
				}
			}
		}

		[DisplayColumn("Date Certified", 1)]
		public DateTime? CertifyDate
		{
			get { return _certifyDate; }
			set
			{
				if (_certifyDate != value)
				{
					OnPropertyChanging("CertifyDate", _certifyDate, "_certifyDate");
					_certifyDate = value;
					// Truncates to whole seconds after assigning, e.g. 10:15:30.750 is stored as
					// 10:15:30.
					Util.Utilities.StripMilliseconds(ref _certifyDate);
					OnPropertyChanged("CertifyDate");
				}
			}
		}

		[DisplayColumn("Certified By", 2)]
		public string CertifiedBy
		{
			get { return _certifiedBy; }
			set
			{
				if (_certifiedBy != value)
				{
					OnPropertyChanging("CertifiedBy", _certifiedBy, "_certifiedBy");
					_certifiedBy = value;
					OnPropertyChanged("CertifiedBy");
				}
			}
		}

		public string ReviewedBy
		{
			get { return _reviewedBy; }
			set
			{
				if (_reviewedBy != value)
				{
					OnPropertyChanging("ReviewedBy", _reviewedBy, "_reviewedBy");
					_reviewedBy = value;
					OnPropertyChanged("ReviewedBy");
				}
			}
		}

		public short? CertifyReason
		{
			get { return _certifyReason; }
			set
			{
				if (_certifyReason != value)
				{
					OnPropertyChanging("CertifyReason", _certifyReason, "_certifyReason");
					_certifyReason = value;
					OnPropertyChanged("CertifyReason");
				}
			}
		}

		public short? OpeningStatus
		{
			get { return _openingStatus; }
			set
			{
				if (_openingStatus != value)
				{
					OnPropertyChanging("OpeningStatus", _openingStatus, "_openingStatus");
					_openingStatus = value;
					OnPropertyChanged("OpeningStatus");
				}
			}
		}

		public short? EndingStatus
		{
			get { return _endingStatus; }
			set
			{
				if (_endingStatus != value)
				{
					OnPropertyChanging("EndingStatus", _endingStatus, "_endingStatus");
					_endingStatus = value;
					OnPropertyChanged("EndingStatus");
				}
			}
		}

		[DisplayColumn("General Notes", 3)]
		public string GeneralNotes
		{
			get { return _generalNotes; }
			set
			{
				if (_generalNotes != value)
				{
					OnPropertyChanging("GeneralNotes", _generalNotes, "_generalNotes");
					_generalNotes = value;
					OnPropertyChanged("GeneralNotes");
				}
			}
		}

		/// <summary>
		/// Filled only by Update when the record is first saved; there the gauge's counter is reset
		/// to 0.
		/// </summary>
		[ReadOnly(true)]
		public int? PreviousInactiveDays
		{
			get { return _previousInactiveDays; }
			internal set
			{
				if (_previousInactiveDays != value)
				{
					OnPropertyChanging("PreviousInactiveDays", _previousInactiveDays, "_previousInactiveDays");
					_previousInactiveDays = value;
					OnPropertyChanged("PreviousInactiveDays");
				}
			}
		}

		[ReadOnly(true)]
		public int? PreviousUsage
		{
			get { return _previousUsage; }
			internal set
			{
				if (_previousUsage != value)
				{
					OnPropertyChanging("PreviousUsage", _previousUsage, "_previousUsage");
					_previousUsage = value;
					OnPropertyChanged("PreviousUsage");
				}
			}
		}

		/// <summary>
		/// Set by Create from the gauge's calibration reference, and the key that CalReference
		/// resolves.
		/// </summary>
		[ReadOnly(true)]
		public int? CalibrationReferenceID
		{
			get { return _calibrationReferenceID; }
			internal set
			{
				if (_calibrationReferenceID != value)
				{
					OnPropertyChanging("CalibrationReferenceID", _calibrationReferenceID, "_calibrationReferenceID");
					_calibrationReferenceID = value;
					OnPropertyChanged("CalibrationReferenceID");
				}
			}
		}

		public string MasterGaugeID
		{
			get { return _masterGaugeID; }
			set
			{
				if (_masterGaugeID != value)
				{
					OnPropertyChanging("MasterGaugeID", _masterGaugeID, "_masterGaugeID");
					_masterGaugeID = value;
					OnPropertyChanged("MasterGaugeID");
				}
			}
		}

		[ReadOnly(true)]
		[DisplayColumn("Date Recorded", 0)]
		public DateTime? DateRecorded
		{
			get { return _dateRecorded; }
			internal set
			{
				if (_dateRecorded != value)
				{
					OnPropertyChanging("DateRecorded", _dateRecorded, "_dateRecorded");
					_dateRecorded = value;
					Util.Utilities.StripMilliseconds(ref _dateRecorded);
					OnPropertyChanged("DateRecorded");
				}
			}
		}

		public string AltMasterGaugeID
		{
			get { return _altMasterGaugeID; }
			set
			{
				if (_altMasterGaugeID != value)
				{
					OnPropertyChanging("AltMasterGaugeID", _altMasterGaugeID, "_altMasterGaugeID");
					_altMasterGaugeID = value;
					OnPropertyChanged("AltMasterGaugeID");
				}
			}
		}
		#endregion

		#region Constructors and Keys

		protected GaugeCertify()
		{
		}

		public GaugeCertify(bool startTracking)
			: base(startTracking)
		{
		}

		public override object GetPrimaryKeyValue()
		{
			return _id;
		}

		protected override string GetPrimaryKeyMember()
		{
			return "_id";
		}
		#endregion

		#region IObjectHelper Members

		/// <summary>
		/// Used by the mapper to move column values in and out by field name. Assignments here skip
		/// the setters, so no change events fire and no milliseconds are stripped. Names not listed
		/// go to the base helpers.
		/// </summary>
		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_serialID": return _serialID;
					case "_id": return _id;
					case "_certifyDate": return _certifyDate;
					case "_certifiedBy": return _certifiedBy;
					case "_reviewedBy": return _reviewedBy;
					case "_certifyReason": return _certifyReason;
					case "_openingStatus": return _openingStatus;
					case "_endingStatus": return _endingStatus;
					case "_generalNotes": return _generalNotes;
					case "_previousInactiveDays": return _previousInactiveDays;
					case "_previousUsage": return _previousUsage;
					case "_calibrationReferenceID": return _calibrationReferenceID;
					case "_masterGaugeID": return _masterGaugeID;
					case "_dateRecorded": return _dateRecorded;
					case "_altMasterGaugeID": return _altMasterGaugeID;
					default: return IObjectHelperUnknownGet(memberName);
				}
			}
			set
			{
				// While loading, null values are ignored, so fields keep their defaults. Outside
				// loading, a null for _id would fail the cast to int.
				if (value == null && IsLoading)
					return;
				switch (memberName)
				{
					case "_serialID": _serialID = (string)value; break;
					case "_id": _id = (int)value; break;
					case "_certifyDate": _certifyDate = (DateTime?)value; break;
					case "_certifiedBy": _certifiedBy = (string)value; break;
					case "_reviewedBy": _reviewedBy = (string)value; break;
					case "_certifyReason": _certifyReason = (short?)value; break;
					case "_openingStatus": _openingStatus = (short?)value; break;
					case "_endingStatus": _endingStatus = (short?)value; break;
					case "_generalNotes": _generalNotes = (string)value; break;
					case "_previousInactiveDays": _previousInactiveDays = (int?)value; break;
					case "_previousUsage": _previousUsage = (int?)value; break;
					case "_calibrationReferenceID": _calibrationReferenceID = (int?)value; break;
					case "_masterGaugeID": _masterGaugeID = (string)value; break;
					case "_dateRecorded": _dateRecorded = (DateTime?)value; break;
					case "_altMasterGaugeID": _altMasterGaugeID = (string)value; break;
					default: IObjectHelperUnknownSet(memberName, value); break;
				}
			}
		}
		#endregion

		#region Related Lists

		[System.ComponentModel.Browsable(false)]
		[ReadOnly(true)]
		public WORMapperBusinessListBase<GaugeCertifyDetail> GaugeCertifyDetailList
		{
			// The detail rows drive both status calculations and are deleted with this record
			// under the integrity rules.
			get { return GetRelatedChildList<GaugeCertifyDetail>(GaugeCertifyDetailListProperty); }
		}

		[System.ComponentModel.Browsable(false)]
		public WORMapperBusinessListBase<LinkedFiles> LinkedFilesList
		{
			get { return GetRelatedChildList<LinkedFiles>(LinkedFilesListProperty); }
		}
		#endregion

		#region IComparable Members

		/// <summary>
		/// Orders certificates by Id in ascending order; equal Ids compare as 0.
		/// </summary>
		public int CompareTo(GaugeCertify other)
		{
			int result;
			if (_id == other._id)
				result = 0;
			else if (_id > other._id)
				result = 1;
			else
				result = -1;
			return result;
		}
		#endregion

		#region Property Infos

		/// <summary>
		/// Each registration pairs a related object with the property that holds its key, and the
		/// Get/SetDependencyProperty calls above look them up.
		/// </summary>
		private static DependencyPropertyInfo<CalibrationReference, int?> CalibrationReferenceObjectProperty =
			(DependencyPropertyInfo<CalibrationReference, int?>)RegisterProperty<CalibrationReference>(new DependencyPropertyInfo<CalibrationReference, int?>("CalReference", "CalibrationReferenceID"));
		private static DependencyPropertyInfo<ItemSerial, string> ItemSerialObjectProperty =
			(DependencyPropertyInfo<ItemSerial, string>)RegisterProperty<ItemSerial>(new DependencyPropertyInfo<ItemSerial, string>("SerialItem", "SerialID"));
		private static DependencyPropertyInfo<ItemSerial, string> MasterGaugeObjectProperty =
			(DependencyPropertyInfo<ItemSerial, string>)RegisterProperty<ItemSerial>(new DependencyPropertyInfo<ItemSerial, string>("MasterGauge", "MasterGaugeID"));
		private static DependencyPropertyInfo<ItemSerial, string> AltMasterGaugeObjectProperty =
			(DependencyPropertyInfo<ItemSerial, string>)RegisterProperty<ItemSerial>(new DependencyPropertyInfo<ItemSerial, string>("AltMasterGauge", "AltMasterGaugeID"));
		private static PropertyInfo<WORMapperBusinessListBase<GaugeCertifyDetail>> GaugeCertifyDetailListProperty =
			RegisterProperty<WORMapperBusinessListBase<GaugeCertifyDetail>>(new PropertyInfo<WORMapperBusinessListBase<GaugeCertifyDetail>>("GaugeCertifyDetailList"));
		private static PropertyInfo<WORMapperBusinessListBase<LinkedFiles>> LinkedFilesListProperty =
			RegisterProperty<WORMapperBusinessListBase<LinkedFiles>>(new PropertyInfo<WORMapperBusinessListBase<LinkedFiles>>("LinkedFilesList"));
		#endregion
	}
}
