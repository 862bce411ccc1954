/*
 * Models one purchase request row and the workflow around it. Creation fills in the creator, the
 * requestor, the dates and defaults taken from the requestor's latest request. Permission
 * properties decide who may edit, research, approve, route or delete the request, and the rules
 * registered in AddBusinessRules guard status changes, routing and approvals. Update moves the
 * status on when the request is routed, stamps the status date, saves, writes a status history row
 * and flags follow-up processing, and it unreleases detail lines when a release is cancelled.
 * Splitting and releasing run as transactional commands over the selected detail lines, and each
 * ends by recomputing the release status and saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.Validation;
using Csla.WORMapper.Validation;
using Csla.Core;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Validation;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Properties;
using CommonRules = Csla.Validation.CommonRules;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Request at an underlying database table level. 					
	/// </summary>									
	[Serializable]
	[Permission(PermissionType.CreateInstance, "Purchasing:Request a Purchase")]
	[DefaultSort("ReqNo", DefaultSortType.Descending)]
	[DataObject(true)]
	public class Request : PersistBase<Request>, ISupportCustomFields, IUserValuePrefix, IPrimaryDescription, IUserTableDataCache, ICheckDeleteConstraint, IActiveRecord, Wilson.ORMapper.IObjectHelper, IComparable<Request>
	{
		/// <summary>
		/// The generated setters pass the new value along; the change is raised by name.
		/// </summary>
		private void PropertyHasChanged(string propertyName, object value)
		{
			// The value is dropped here, so listeners of the base notification receive only the
			// property name.
			PropertyHasChanged(propertyName);
		}

		/// <summary>
		/// The names of the table and of the columns that queries use.
		/// </summary>
		public static class Info
		{
			/// <summary>
			/// Table name used when queries and integrity rules refer to this entity.
			/// </summary>
			public const string TableName = "Request";
			/// <summary>
			/// Untyped descriptors that carry only a column name, here for the key column and the
			/// status column.
			/// </summary>
			public static readonly Csla.PropertyInfo<object> ReqNoProperty = new Csla.PropertyInfo<object>("ReqNo");
			public static readonly Csla.PropertyInfo<object> ReqStatusNoProperty = new Csla.PropertyInfo<object>("ReqStatusNo");
		}

		/// <summary>
		/// Values stored in the tinyint column behind _reqStatusNo. GetStatusValue treats only 0
		/// through 6 as known, so a stored 9 (Approved) reads back as Unknown through GetStatus,
		/// while IsStatus compares the raw byte and still matches it.
		/// </summary>
		public enum Status : byte
		{
			New					=	0,
			Researching			=	1,
			Clarification		=	2,
			PartiallyReleased	=	3,
			Released			=	4,
			Rejected			=	5,
			Closed				=	6,
			Unknown				=	7,
			// New values.
			CUSTOMER_NOT_AVAILABLE = 8,
			Approved = 9,
			Outstanding = 10,
		}

		/// <summary>
		/// Each display-name property creates its own lookup on first read. The lookup maps an
		/// employee ID to that employee's "Name" column.
		/// </summary>
		LightWeightDescription<EMPLOYEE> _createdByName;
		LightWeightDescription<EMPLOYEE> _ResearcherName;
		LightWeightDescription<EMPLOYEE> _RequestorName;
		LightWeightDescription<EMPLOYEE> _ApproverName;
		LightWeightDescription<EMPLOYEE> _AssignedToName;
		/// <summary>
		/// Set to true by OnRequestStatusNoChanged only when the status changes while code runs at
		/// the client logical location.
		/// </summary>
		bool _clientStatusChange;
		/// <summary>
		/// Stays null until the IUserTableDataCache property is first read, and IsCacheLoaded
		/// reports exactly that null test.
		/// </summary>
		UserTableDataCache _userTableDataCache;

		// datamembers
		int _reqNo; // (_reqNo int)
		DateTime _reqCreatedDate; // (_reqCreatedDate datetime)									
		string _reqCreatedByID; // (_reqCreatedByID varchar)									
		byte _reqStatusNo; // (_reqStatusNo tinyint)									
		DateTime _reqStatusDate; // (_reqStatusDate datetime)									
		string _reqRequestorID; // (_reqRequestorID varchar)									
		string _reqApproverID; // (_reqApproverID varchar)									
		string _reqResearcherID; // (_reqResearcherID varchar)									
		string _reqAssignedToID; // (_reqAssignedToID varchar)									
		string _reqDeliverTo; // (_reqDeliverTo varchar)									
		string _reqComments; // (_reqComments varchar)									
		int? _reqCrib; // (_reqCrib int)									
		DateTime? _reqRequiredDate; // (_reqRequiredDate datetime)									
		string _reqUser1; // (_reqUser1 varchar)									
		string _reqUser2; // (_reqUser2 varchar)									
		string _reqUser3; // (_reqUser3 varchar)									
		string _reqUser4; // (_reqUser4 varchar)									
		string _reqUser5; // (_reqUser5 varchar)									
		string _reqUser6; // (_reqUser6 varchar)
		/// <summary>
		/// SplitCommand sets this to the number of the request a split came from. The
		/// CLEARCHILDFIELD integrity rule clears it on split requests when that original request is
		/// deleted.
		/// </summary>
		int? _reqOriginalReqNo;
		/// <summary>
		/// CanEdit reads a value of 1 as letting the creator or requestor edit while the request is
		/// assigned to them; null is read as 0.
		/// </summary>
		byte? _reqAllowChangeOption;
		/// <summary>
		/// Add and update audit columns. Like the other columns, the mapper sets them through the
		/// indexer without running the setter logic.
		/// </summary>
		DateTime? _requestAdddate;
		string _requestAdduid;
		DateTime? _requestUpdatedate;
		string _requestUpdateuid;

		#region Create logic


		/// <summary>
		/// Called when a new instance is created. 
		/// </summary>
		protected override void DataPortal_Create()
		{
			// The base runs first, so the assignments below override whatever it sets.
			base.DataPortal_Create ();
			// Setting the requestor runs OnRequestorChanged, so InitializeDefaults runs once here
			// and again at the end of this method, after the dates are set.
			ReqCreatedByID = EMPLOYEE.GetCurrentUserId ();
			ReqRequestorID = ReqCreatedByID;
			ReqCreatedDate = DateTimeHelper.Now;
			// A new request starts with its status date equal to its created date.
			ReqStatusDate = ReqCreatedDate;
			InitializeDefaults ();
		}

		/// <summary>
		/// Takes the researcher, approver and crib from the requestor's latest request, then copies
		/// user fields from the requestor's employee record. It falls back to that employee's
		/// supervisor when there is still no approver, and to the current crib when a crib is
		/// required and still empty. It runs on every requestor change, so choosing another
		/// requestor overwrites these fields.
		/// </summary>
		void InitializeDefaults()
		{
			// Sorting by created date descending makes GetFirst return the newest match. It
			// returns null when the requestor has no earlier request, and then the three fields
			// keep their values.
			Request lastRequest = Request.GetFirst ("ReqRequestorID={0}", "REQCREATEDDATE DESC", ReqRequestorID);
			if (lastRequest != null)
			{
				ReqResearcherID = lastRequest.ReqResearcherID;
				ReqApproverID = lastRequest.ReqApproverID;
				// A null crib on the earlier request is copied as null, which leaves the crib
				// default below to fill it.
				ReqCrib = lastRequest.ReqCrib;
			}

			EMPLOYEE employee;
			// When the requestor is the creator, the session's current employee is used. Otherwise
			// the requestor's record is loaded by ID.
			if (String.Equals (ReqRequestorID, ReqCreatedByID))
				employee = SecurityMgrProxy.SecurityMgr.CurrentEmployee;
			else
				employee = EMPLOYEE.Get (ReqRequestorID);
			if (employee != null)
			{
				UserTableInfo.CopyUserFields (employee, this);
				// The supervisor is used only when the earlier request gave no approver.
				if (String.IsNullOrEmpty (ReqApproverID))
					ReqApproverID = employee.Supervisor;
			}

			// The setting is read with true passed as the third argument. The current crib is
			// applied only while ReqCrib is still null.
			if (ReqCrib == null && GlobalSettingsCache.Get ("Purchasing", "RequestRequireCrib", true))
				ReqCrib = Crib.CurrentCribNo;
		}

		/// <summary>
		/// Builds an unsaved request through Create, so creator, requestor, dates and defaults are
		/// fresh. It then copies comments, delivery target, user fields, custom field values and a
		/// new copy of each detail line. Status, routing and history are not carried over.
		/// </summary>
		public Request CreateLike ()
		{
			Request request = Request.Create ();
			
			request.ReqComments = ReqComments;
			request.ReqDeliverTo = ReqDeliverTo;
			UserTableInfo.CopyUserFields (this, request, UserTableInfo.context.fAny, false);
			request.FieldList.CopyValuesFrom (FieldList.GetValueList ());
			
			foreach (RequestDetail detail in RequestDetailList)
				request.RequestDetailList.Add (RequestDetail.Create (detail));
			return request;
		}

		#endregion

		#region Methods and Properties

		/// <summary>
		/// A requestor change re-derives the researcher, approver, crib and user fields from the
		/// new requestor.
		/// </summary>
		private void OnRequestorChanged ()
		{
			InitializeDefaults ();
		}

		/// <summary>
		/// Each name property reads the backing ID field and returns whatever the lookup gives for
		/// that ID, so the name follows the current ID without being stored.
		/// </summary>
		[Browsable (true)]
		public String CreatedByName
		{ 
			get
			{
				if (_createdByName == null)
					_createdByName = new LightWeightDescription<EMPLOYEE> ("Name");
				return _createdByName.GetDescription (_reqCreatedByID);
			}
		}

		[Browsable (true)]
		public String ResearcherName
		{ 
			get
			{
				if (_ResearcherName == null)
					_ResearcherName = new LightWeightDescription<EMPLOYEE> ("Name");
				return _ResearcherName.GetDescription (_reqResearcherID);
			}
		}

		[Browsable (true)]
		public String RequestorName
		{ 
			get
			{
				if (_RequestorName == null)
					_RequestorName = new LightWeightDescription<EMPLOYEE> ("Name");
				return _RequestorName.GetDescription (_reqRequestorID);
			}
		}

		[Browsable (true)]
		public String ApproverName
		{ 
			get
			{
				if (_ApproverName == null)
					_ApproverName = new LightWeightDescription<EMPLOYEE> ("Name");
				return _ApproverName.GetDescription (_reqApproverID);
			}
		}

		[Browsable (true)]
		public String AssignedToName
		{ 
			get
			{
				if (_AssignedToName == null)
					_AssignedToName = new LightWeightDescription<EMPLOYEE> ("Name");
				return _AssignedToName.GetDescription (_reqAssignedToID);
			}
		}

		/// <summary>
		/// Picks the last history entry in list order whose approval option is 1, and formats its
		/// employee ID, employee name and status date.
		/// </summary>
		public String LastApprovalDescription
		{
			get
			{
				RequestStatusHistory lastApproval = RequestStatusHistoryList.LastOrDefault (x => x.ReqStatApprovalOption == (byte)1);
				if (lastApproval != null)
					return String.Format ("{0} - {1} at {2}", lastApproval.ReqStatEmployeeID, lastApproval.ReqStatEmployeeName, lastApproval.ReqStatusDate);
				else
					return "Not yet approved";
			}
		}

		/// <summary>
		/// A managed property with no column behind it. It stays set only until Update records the
		/// status history and clears it.
		/// </summary>
		static PropertyInfo<Boolean> ApproveRequestProperty = RegisterProperty<Boolean> (new PropertyInfo<Boolean> ("ApproveRequest"));
		public Boolean ApproveRequest
		{
			get 
			{ 
				// auto-correct (auto-toggle) "Approve" checkbox value
				if (!FieldManager.FieldExists (ApproveRequestProperty))
				{
					// Runs only while the field has never been loaded or set. If the last history
					// entry is an approval by the current user, the property is loaded as true
					// through LoadProperty, which does not mark it dirty, and later reads return
					// that stored value.
					RequestStatusHistory rsh = RequestStatusHistoryList.LastOrDefault ();
					if (rsh != null && rsh.ReqStatApprovalOption == (byte)1 && rsh.ReqStatEmployeeID == EMPLOYEE.GetCurrentUserId ())
						LoadProperty (ApproveRequestProperty, true);
				}
				return GetProperty (ApproveRequestProperty); 
			}
			// Going through SetProperty marks the field dirty, and Update uses that to tell a
			// newly ticked approval from the preloaded one.
			set { SetProperty (ApproveRequestProperty, value); }
		}

		/// <summary>
		/// AllowedStatusChange sets this in its warning branch, and Update reads it to unrelease
		/// the released details.
		/// </summary>
		static PropertyInfo<Boolean> CancelReleaseProperty = RegisterProperty<Boolean> (new PropertyInfo<Boolean> ("CancelRelease"));
		protected Boolean CancelRelease
		{
			get 
			{ 
				return GetProperty (CancelReleaseProperty);
			}
			set { SetProperty (CancelReleaseProperty, value); }
		}

		public Boolean IsStatus (Status status)
		{
			// Compares the raw byte, so it also matches status values that GetStatus maps to
			// Unknown.
			return (byte)status == _reqStatusNo;
		}

		[Browsable (false)]
		public Boolean IsUnrouted
		{
			// A new request counts as unrouted even when it has an assignee.
			get { return (IsNew || String.IsNullOrEmpty (_reqAssignedToID)); }
		}

		[Browsable (false)]
		public Boolean CanResearch
		{
			// Access is checked against the request's crib, or the current crib when the request
			// has none. CanApprove and CanRouteToEmployee use the same fallback.
			get { return SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo ("Purchasing:Research Requests", ReqCrib.GetValueOrDefault (Crib.CurrentCribNo)); }
		}

		[Browsable (false)]
		public Boolean CanApprove
		{
			get { return SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo ("Purchasing:Approve Requests", ReqCrib.GetValueOrDefault (Crib.CurrentCribNo)); }
		}

		[Browsable (false)]
		public Boolean CanEdit
		{
			// New requests and users with research access may always edit. Otherwise only the
			// creator or requestor may edit, either while the request is unrouted or while change
			// option 1 is set and the request is assigned to them. For example, a requestor whose
			// request is assigned to a researcher cannot edit it.
			get
			{
				String currentUserId = EMPLOYEE.GetCurrentUserId ();
				if (!IsNew && !CanResearch)
				{
					if (IsUnrouted && (String.Equals (ReqCreatedByID, currentUserId) || String.Equals (ReqRequestorID, currentUserId)))
						return true;
					return (ReqAllowChangeOption.GetValueOrDefault ((byte)0) == (byte)1 && String.Equals (ReqAssignedToID, currentUserId) && (String.Equals (ReqCreatedByID, currentUserId) || String.Equals (ReqRequestorID, currentUserId)));
				}
				return true;
			}
		}

		[Browsable (false)]
		public Boolean CanAddRemarks
		{
			get
			{
				String currentUserId = EMPLOYEE.GetCurrentUserId ();
				// Remarks are open to researchers, approvers, the creator and the requestor.
				return (CanResearch || CanApprove || String.Equals (ReqCreatedByID, currentUserId) || String.Equals (ReqRequestorID, currentUserId));
			}
		}

		/// <summary>
		/// Grants routing to the creator and the requestor without a permission check. Any other
		/// user needs the approve or research permission on the request's crib, and the checks run
		/// in that order.
		/// </summary>
		public Boolean CanRouteToEmployee (String userId)
		{
			Boolean ret = false;
			if (String.Equals (ReqCreatedByID, userId) || String.Equals (ReqRequestorID, userId))
				ret = true;
			else if (SecurityMgrProxy.SecurityMgr.UserHasPermission (userId, "Purchasing:Approve Requests", ReqCrib.GetValueOrDefault (Crib.CurrentCribNo)))
				ret = true;
			else if (SecurityMgrProxy.SecurityMgr.UserHasPermission (userId, "Purchasing:Research Requests", ReqCrib.GetValueOrDefault (Crib.CurrentCribNo)))
				ret = true;
			return ret;
		}

		/// <summary>
		/// Not reached at any other logical location, so the flag only ever changes from false to
		/// true.
		/// </summary>
		void OnRequestStatusNoChanged ()
		{
			// this is a hack, but it allows us to determine the source of the status change
			if (Csla.ApplicationContext.LogicalExecutionLocation == Csla.ApplicationContext.LogicalExecutionLocations.Client)
				_clientStatusChange = true;
		}

		#endregion

		#region Declare Child Properties

		/// <summary>
		/// Adds nothing to the base dirty check. Child list changes reach the base state through
		/// OnChildChanged.
		/// </summary>
		public override Boolean IsDirty
		{
			get
			{
				return base.IsDirty;
			}
		}

		/// <summary>
		/// A managed selection flag with no column behind it.
		/// </summary>
		static PropertyInfo<Boolean> SelectedProperty = RegisterProperty<Boolean> (new PropertyInfo<Boolean> ("Selected"));
		public Boolean Selected
		{
			get { return GetProperty (SelectedProperty); }
			set { SetProperty (SelectedProperty, value); }
		}

		/// <summary>
		/// When detail lines are added to or removed from RequestDetailList, a change is raised for
		/// LineItemCount. AddBusinessRules makes the routing and approval rules depend on
		/// LineItemCount, so both rerun. The FieldExists test stops this handler from loading the
		/// detail list just to compare it.
		/// </summary>
		protected override void OnChildChanged(Object source, System.ComponentModel.PropertyChangedEventArgs propertyArgs, System.ComponentModel.ListChangedEventArgs listArgs)
		{
			if (listArgs != null)
			{
				if (listArgs.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded ||
					listArgs.ListChangedType == System.ComponentModel.ListChangedType.ItemDeleted)
				{
					if (FieldManager.FieldExists (RequestDetailListProperty) && source == RequestDetailList)
						PropertyHasChanged ("LineItemCount");
				}
			}
			base.OnChildChanged(source, propertyArgs, listArgs);
		}

		#endregion

		//******************************************
		//			Update
		//******************************************
		#region Data Access - Update

		public override void Update (TransactionContext transaction)
		{
			// Both flags must be computed before base.Update, because the save resets the dirty
			// state they read.
			Boolean assignedToChanged = ((IsNew && !String.IsNullOrEmpty (ReqAssignedToID)) || IsDirtyField ("_reqAssignedToID"));
			// Routing changes and a newly ticked approval count as status changes, so each of them
			// gets a history row and a new status date.
			Boolean statusChanged = (IsNew || IsDirtyField ("_reqStatusNo") || (assignedToChanged) || (ApproveRequest && IsDirtyProperty (ApproveRequestProperty)));

			CheckRecordApproval ();

			// The status moves automatically only when nobody set the status explicitly in this
			// edit.
			if (assignedToChanged && !IsDirtyField ("_reqStatusNo"))
			{
				if (IsStatus (Status.New) || IsStatus (Status.Clarification))
				{
					// transfer the request to the Researcher
					if (ReqAssignedToID == ReqResearcherID)
						ReqStatusNo = (byte)Status.Researching;
				}

				// transfer the request back to the Requestor
				if (IsStatus (Status.Researching))
				{
					if (ReqAssignedToID == ReqRequestorID && !String.Equals (ReqRequestorID, ReqResearcherID))
						ReqStatusNo = (byte)Status.Clarification;
				}
			}

			// The date is stamped before the save so it is persisted with the row and reused for
			// the history entry.
			if (statusChanged)
				ReqStatusDate = DateTimeHelper.Now;

			base.Update (transaction);

			RequestStatusHistory history = null;
			if (statusChanged)
			{
				// History is written after the save, so a new request already has its ReqNo.
				// ApproveRequest is then cleared so a later save does not record the same approval
				// again.
				history = RecordStatusHistory (transaction, ReqStatusDate);
				ApproveRequest = false;
			}
			// assignedToChanged is one of the terms of statusChanged, so history is always set
			// when this branch runs. Together with the DetailStatusChange or
			// DetailTransactionStatusChange flag from RecordStatusHistory, a routed save flags
			// processing twice for the same history number.
			if (assignedToChanged)
				MarkProcessingNeededFunctions.MarkProcessingNeeded (ProcessingCodes.StatusChange, 0, history.ReqStatHistoryNo);

			// After the save, the released details are unreleased and the warnings left by
			// AllowedStatusChange are removed from the broken rules.
			if (CancelRelease)
			{
				RemoveReleasedOrders (transaction);
				BrokenRulesAnalyzer.RemoveBrokenRules (BrokenRulesCollection, RuleSeverity.Warning);
			}
		}

		/// <summary>
		/// Throws InvalidOperationException when any detail matches the open-order filter.
		/// Otherwise each Released detail goes back to a status that follows the request: Cancelled
		/// when the request is Closed, Rejected when it is Rejected, Pending in every other case.
		/// </summary>
		private void RemoveReleasedOrders (TransactionContext transaction)
		{
			int openOrders = GetOpenOrderCount ();
			if (openOrders > 0)
				throw new InvalidOperationException (String.Format ("Release cannot canceled. {0} items have already been ordered.", openOrders));

			RequestDetail.Status detailStatus;
			if (IsStatus (Status.Closed))
				detailStatus = RequestDetail.Status.Cancelled;
			else if (IsStatus (Status.Rejected))
				detailStatus = RequestDetail.Status.Rejected;
			else
				detailStatus = RequestDetail.Status.Pending;

			foreach (RequestDetail detail in RequestDetailList)
			{
				if (detail.IsStatus (RequestDetail.Status.Released))
					detail.Unrelease (transaction, detailStatus);
			}
			// Reset so the next save does not repeat the unrelease.
			CancelRelease = false;
		}

		/// <summary>
		/// Only Researching and PartiallyReleased requests can be released.
		/// </summary>
		public Boolean CanReleaseRequest ()
		{
			return (IsStatus (Status.Researching) || IsStatus (Status.PartiallyReleased));
		}

		// this function can simply be used to validate that a release of selected requirements would be allowed
		// we want the actual validation to be done when a Release command is created
		public Boolean CanRelease (out String message, Boolean bSelectedOnly)
		{
			// The checks run in this order: a releasable status, at least one approval in the
			// history, eligible lines (any line, or every selected line), and then a crib. The
			// first failure sets the message. For example, a selected-only check with nothing
			// selected returns false with "At least one line item must be selected".
			Boolean bResult = true;
			message = String.Empty;
			if (CanReleaseRequest ())
			{
				if (RequestStatusHistoryList.Count (x => x.ReqStatApprovalOption == (byte)1) > 0)
				{
					if (!bSelectedOnly)
					{
						if (RequestDetailList.FirstOrDefault (x => x.CanRelease ()) == null)
						{
							bResult = false;
							message = "No line items on request currently eligible for release";
						}
					}
					else
					{
						if (RequestDetailList.Count (x => x.Selected) == 0)
						{
							bResult = false;
							message = "At least one line item must be selected";
						}
						else
						{
							RequestDetail invalid = RequestDetailList.FirstOrDefault (x => x.Selected && !x.CanRelease ());
							if (invalid != null)
							{
								bResult = false;
								message = String.Format ("Line #{0} - {1} is selected but not eligible for release", invalid.ReqDetSequence.GetValueOrDefault (0), ((IPrimaryDescription)invalid).PrimaryDescription);
							}
						}
					}

					if (bResult)
					{
						if (ReqCrib == null)
						{
							message = Resource.IDS_MSG_CRIBREQUIREDFORRELEASE;
							bResult = false;
						}
					}
				}
				else
				{
					message = "At least one prior approval is required before order can be released";
					bResult = false;
				}
			}
			else
			{
				message = String.Format ("Request #{0} in status '{1}' cannot be released", ReqNo, Enum.GetName (typeof (Status), ReqStatusNo));
				bResult = false;
			}
			return bResult;
		}

		/// <summary>
		/// True when approval is ticked and the last history entry is not already an approval by
		/// the current user. A missing last entry, or one with a null approval option, also counts.
		/// </summary>
		private Boolean CheckRecordApproval ()
		{
			Boolean CheckForRecordApproval = false;

			// if the ApproveRequest field is marked dirty, then the checkbox has been selected
			// (presumably by the server as part of the client server round trip)
			// on the server set the last approval status to be this person
			// we do this here so that it will be hooked into the Request.Update process
			if (FieldManager.FieldExists (ApproveRequestProperty) && ApproveRequest)
			{
				RequestStatusHistory last = RequestStatusHistoryList.LastOrDefault ();
				if (last == null || last.ReqStatApprovalOption.GetValueOrDefault ((byte)0) == 0 || last.ReqStatEmployeeID != EMPLOYEE.GetCurrentUserId ())
					CheckForRecordApproval = true;
			}

			return CheckForRecordApproval;
		}

		public Status GetStatus ()
		{
			return GetStatusValue (ReqStatusNo);
		}

		/// <summary>
		/// For example, 3 returns PartiallyReleased, while 7, 9 or 200 return Unknown.
		/// </summary>
		static Status GetStatusValue (Byte ReqStatusNo)
		{
			if (ReqStatusNo >= (byte)Status.New && ReqStatusNo < (byte)Status.Unknown)
				return (Status)ReqStatusNo;
			return Status.Unknown;
		}

		// use this public method if you can't assume the Transaction Context
		public RequestStatusHistory RecordStatusHistory (TransactionContext transaction)
		{
			return RecordStatusHistory (transaction, DateTimeHelper.CurrentTime);
		}

		public RequestStatusHistory RecordStatusHistory (TransactionContext transaction, DateTime date)
		{
			String employeeId = EMPLOYEE.GetCurrentUserId ();
			return RecordStatusHistory (transaction, _reqStatusNo, employeeId, date, ReqAssignedToID, ApproveRequest);
		}

		// use this method if you need to set the properties of the history yourself
		internal RequestStatusHistory RecordStatusHistory (TransactionContext transaction, byte status, String employeeId, DateTime date, String assignedToID, Boolean ApproveRequest)
		{
			RequestStatusHistory ret = CreateStatusHistory (employeeId, date, assignedToID, ApproveRequest);
			// CreateStatusHistory has already copied the request's status, and this line
			// overwrites it with the status passed in.
			ret.ReqStatusNo = status;
			RecordStatusHistory (transaction, ret);
			return ret;
		}

		internal void RecordStatusHistory (TransactionContext transaction, RequestStatusHistory history)
		{
			history.Update (transaction);
			// The reload makes the new row visible to the LastOrDefault checks in ApproveRequest
			// and CheckRecordApproval.
			ReloadChildProperty (RequestStatusHistoryListProperty.Name);
			// A null or zero ReqDetNo flags DetailStatusChange, and any other ReqDetNo flags
			// DetailTransactionStatusChange.
			MarkProcessingNeededFunctions.MarkProcessingNeeded (history.ReqDetNo.GetValueOrDefault (0) == 0 ? ProcessingCodes.DetailStatusChange : ProcessingCodes.DetailTransactionStatusChange, 0, history.ReqStatHistoryNo);
		}

		internal RequestStatusHistory CreateStatusHistory (String employeeId, DateTime date, String assignedToID, Boolean ApproveRequest)
		{
			RequestStatusHistory statusHistory = RequestStatusHistory.Create ();
			statusHistory.ReqNo = ReqNo;
			statusHistory.ReqStatusNo = ReqStatusNo;
			statusHistory.ReqStatEmployeeID = employeeId;
			statusHistory.ReqStatusDate = date;
			statusHistory.ReqStatAssignedToID = assignedToID;
			if (ApproveRequest)
				statusHistory.ReqStatApprovalOption = (byte)1;
			return statusHistory;
		}

		// interface
		public String UserValuePrefix
		{
			// The prefix "Req" is the same one GetFriendlyPropertyName strips from property names.
			get { return "Req"; }
		}

		// interface
		String IPrimaryDescription.PrimaryDescription
		{
			// The item count is appended only when the detail list is already loaded, so building
			// this text never loads the details.
			get { return String.Concat ("Requested by ", ReqRequestorID, " on ", ReqCreatedDate, (FieldManager.FieldExists (RequestDetailListProperty) ? String.Format (", {0} items", RequestDetailList.Count) : String.Empty)); }
		}

		UserTableDataCache IUserTableDataCache.UserTableDataCache
		{
			get
			{
				if (_userTableDataCache == null)
				{
					// The field is set before the load runs, so any read of this property during
					// the load returns this cache instead of creating another.
					_userTableDataCache = new UserTableDataCache ();
					UserTableInfo.LoadUserTableDataCache (this);
				}
				return _userTableDataCache;
			}
		}

		Boolean IUserTableDataCache.IsCacheLoaded
		{
			get { return _userTableDataCache != null; }
		}


		/// <summary>
		/// Runs SplitCommand in a transaction and returns the request that the command produces.
		/// </summary>
		public Request SplitRequest ()
		{
			return TransactionalCommand<SplitCommand, Request>.Execute (this);
		}

		/// <summary>
		/// Runs when bForce is true or the request is already in a release status. If any detail is
		/// Released, the status becomes PartiallyReleased while a Pending detail remains and
		/// Released otherwise. With no Released detail, the status is left as it is.
		/// </summary>
		internal void CheckReleaseStatus (Boolean bForce)
		{
			if (bForce || IsStatus (Status.PartiallyReleased) || IsStatus (Status.Released))
			{
				if (RequestDetailList.Any (x=>x.IsStatus (RequestDetail.Status.Released)))
				{
					if (RequestDetailList.Any (x=>x.IsStatus (RequestDetail.Status.Pending)))
						ReqStatusNo = (byte)Status.PartiallyReleased;
					else
						ReqStatusNo = (byte)Status.Released;
				}
			}
		}

		internal void CheckCloseStatus ()
		{
			// An empty detail list also meets this test, since 0 equals 0, and the request becomes
			// Closed.
			if (RequestDetailList.Count (x => x.IsStatus (RequestDetail.Status.Closed) || x.IsStatus (RequestDetail.Status.Cancelled)) == RequestDetailList.Count)
			{
				ReqStatusNo = (byte)Status.Closed;
			}
			else if (IsStatus (Status.Closed))
			{
				// A request that is Closed but has open lines is reopened. The release status is
				// tried first, and only if the request is still Closed does the history lookup
				// below run.
				CheckReleaseStatus (true);
				if (IsStatus (Status.Closed))
				{
					// restore the most recent request status before it was closed
					RequestStatusHistory history = RequestStatusHistoryList.OrderByDescending (x => x.ReqStatusDate).FirstOrDefault (x => x.ReqDetNo == null && x.ReqStatusNo != (byte)Status.Closed);
					if (history != null)
						ReqStatusNo = history.ReqStatusNo;
					else
						ReqStatusNo = (byte)Status.Unknown;
				}
			}
		}

		/// <summary>
		/// When bSelectedOnly is false, the eligible lines are selected, the command runs, and
		/// afterwards every line is deselected, including lines the user had selected before. This
		/// method does not call CanRelease itself.
		/// </summary>
		public Request Release (Boolean bSelectedOnly)
		{
			Request ret;
			if (!bSelectedOnly)
			{
				foreach (RequestDetail d in RequestDetailList)
				{
					if (d.CanRelease ())
						d.Selected = true;
				}
			}
			ret = TransactionalCommand<ReleaseCommand, Request>.Execute (this);
			if (!bSelectedOnly)
			{
				foreach (RequestDetail d in RequestDetailList)
					d.Selected = false;
			}
			return ret;
		}

		/// <summary>
		/// Deleting a request deletes its detail lines, status history and remark history, and it
		/// clears ReqOriginalReqNo on requests split from it. Audit rows match through a string key
		/// filtered to this table and are ignored. The friendly-name handler is registered here as
		/// well.
		/// </summary>
		static void AddClassReferentialIntegrityRules ()
		{
			FriendlyPropertyNameLookup.RegisterNameHandler (typeof (Request), GetFriendlyPropertyName);
			IMPLEMENT_RELATEDTABLEEX ("RequestDetail", "ReqNo", IntegrityRule.DELETECHILD);
			IMPLEMENT_RELATEDTABLEEX ("RequestStatusHistory", "ReqNo", IntegrityRule.DELETECHILDEX);
			IMPLEMENT_RELATEDTABLEEX ("RequestRemarkHistory", "ReqNo", IntegrityRule.DELETECHILDEX);
			IMPLEMENT_RELATEDTABLEEX ("Request", "ReqOriginalReqNo", IntegrityRule.CLEARCHILDFIELD);
			IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='REQUEST'", IntegrityRule.Ignore | IntegrityRule.StringKey);
		}

		protected override void AddReferentialIntegrityRules ()
		{
			AddClassReferentialIntegrityRules ();
		}

		private static Boolean GetFriendlyPropertyName (Object target, String propertyName, out String friendlyName)
		{
			// Hands the "Req" prefix and the property name to StripPrefix, and always reports that
			// a name was produced.
			friendlyName = FriendlyPropertyNameLookup.StripPrefix ("Req", propertyName);
			return true;
		}

		// retrieve the list of the Request Details, but skip details with non-open or no POs
		public IList<RequestDetail> GetDetailsWithOpenOrders ()
		{
			SQLFilterBuilder filter = GetOpenOrdersFilter ();
			return RequestDetail.GetReadOnlyList (filter.GetFilterString (), String.Empty, filter.Parameters);
		}

		/// <summary>
		/// Selects this request's details that have a PO detail line with RECEIVED not null and
		/// with a PO status in the list from PO.GetOnOrderStatusList. ReqNo goes in as the {0}
		/// parameter of the filter.
		/// </summary>
		private SQLFilterBuilder GetOpenOrdersFilter ()
		{
			SQLFilterBuilder filter = new SQLFilterBuilder ();
			filter.AppendFormat ("ReqNo={0} AND EXISTS ( SELECT * FROM PO INNER JOIN PODETAIL ON PO.PONUMBER = PODETAIL.PONUMBER WHERE PODETAIL.REQDETNO = REQUESTDETAIL.REQDETNO AND RECEIVED IS NOT NULL AND POSTATUSNO IN (", ReqNo);
			filter.Append (PO.GetOnOrderStatusList ());
			filter.Append ("))");
			return filter;
		}

		/// <summary>
		/// Counts with the same filter that GetDetailsWithOpenOrders uses to list the details.
		/// </summary>
		public Int32 GetOpenOrderCount ()
		{
			SQLFilterBuilder filter = GetOpenOrdersFilter ();
			return RequestDetail.Count (filter.GetFilterString (), filter.Parameters);
		}

		#endregion

		#region Validation Rules

		protected override void AddBusinessRules ()
		{
			base.AddBusinessRules ();

			// The approver, researcher and crib rules require a value only when the matching
			// purchasing setting is on.
			ValidationRules.AddRule<Request> (ApproverOptionallyRequired, "ReqApproverID");
			ValidationRules.AddRule<Request> (ResearcherOptionallyRequired, "ReqResearcherID");
			ValidationRules.AddRule (CommonRules.StringRequired, "ReqCreatedByID");
			ValidationRules.AddRule<Request> (CribOptionallyRequired, "ReqCrib");
			
			// user fields validation
			UserFieldRules.AddValidationRules (this, ValidationRules, UserTableInfo.context.fAny);
			UserFieldRules.AddDynamicFilteringValidationRules (this, ValidationRules, UserTableInfo.context.fAny, String.Empty);

			// The LineItemCount dependency below reruns this rule when detail lines are added or
			// removed.
			ValidationRules.AddRule<Request> (AtLeastOneLineRequiredForRouting, "ReqAssignedToID");
			ValidationRules.AddDependentProperty ("LineItemCount", "ReqAssignedToID");

			ValidationRules.AddRule<Request> (AllowedStatusChange, "ReqStatusNo");
			ValidationRules.AddRule<Request> (DateRequiredSanityCheck, "ReqRequiredDate");
			// A change to the created date reruns the required-date check.
			ValidationRules.AddDependentProperty ("ReqCreatedDate", "ReqRequiredDate");
			ValidationRules.AddRule<Request> (HasApprovePermission, ApproveRequestProperty);
			ValidationRules.AddRule<Request> (EmployeeHasApprovePermission, "ReqApproverID");
			ValidationRules.AddRule<Request> (EmployeeHasResearchPermission, "ReqResearcherID");
			ValidationRules.AddRule<Request> (CanRouteToEmployee, "ReqAssignedToID");
			// This rule and HasApprovePermission both run on the ApproveRequest property.
			ValidationRules.AddRule<Request> (AtLeastOneLineRequiredForApproval, ApproveRequestProperty);
			ValidationRules.AddDependentProperty ("LineItemCount", ApproveRequestProperty.Name);
		}

		protected static Boolean ApproverOptionallyRequired (Request target, RuleArgs e)
		{
			Boolean ret = true;
			// StringRequired is applied only when the approver is empty and the setting is on.
			// Otherwise the rule passes.
			if (String.IsNullOrEmpty (target.ReqApproverID) && GlobalSettingsCache.Get ("Purchasing", "RequestRequireApprover", true))
				ret = CommonRules.StringRequired (target, e);
			return ret;
		}

		protected static Boolean ResearcherOptionallyRequired (Request target, RuleArgs e)
		{
			Boolean ret = true;
			if (String.IsNullOrEmpty (target.ReqResearcherID) && GlobalSettingsCache.Get ("Purchasing", "RequestRequireResearcher", true))
				ret = CommonRules.StringRequired (target, e);
			return ret;
		}

		protected static Boolean CribOptionallyRequired (Request target, RuleArgs e)
		{
			Boolean ret = true;
			// ValueRequiredForNullableField is applied only when the crib is null and the setting
			// is on.
			if (target.ReqCrib == null && GlobalSettingsCache.Get ("Purchasing", "RequestRequireCrib", true))
				ret = CustomRules.ValueRequiredForNullableField<Int32> (target, e);
			return ret;
		}

		/// <summary>
		/// Fails only for a request that has no detail lines, has an assignee, and is either new or
		/// has just changed its assignee. An already routed request whose assignee has not changed
		/// passes.
		/// </summary>
		protected static Boolean AtLeastOneLineRequiredForRouting (Request target, RuleArgs e)
		{
			Boolean ret = true;
			if (target.RequestDetailList.Count == 0 && !String.IsNullOrEmpty (target.ReqAssignedToID))
			{
				if (target.IsNew || target.IsDirtyField ("_reqAssignedToID"))
				{
					e.Description = "Routing is not allowed unless Request has at least one detail line item";
					e.Severity = RuleSeverity.Error;
					ret = false;
				}
			}
			return ret;
		}

		/// <summary>
		/// Same shape as the routing rule, but it applies to a ticked approval that is new or just
		/// changed.
		/// </summary>
		protected static Boolean AtLeastOneLineRequiredForApproval (Request target, RuleArgs e)
		{
			Boolean ret = true;
			if (target.RequestDetailList.Count == 0 && target.ApproveRequest)
			{
				if (target.IsNew || target.FieldManager.IsFieldDirty (ApproveRequestProperty))
				{
					e.Description = "Approval is not allowed unless Request has at least one detail line item";
					e.Severity = RuleSeverity.Error;
					ret = false;
				}
			}
			return ret;
		}

		/// <summary>
		/// Runs only when the status field is dirty. status receives the value from IsDirtyField,
		/// and the branches below treat it as the status before the change, while
		/// target.ReqStatusNo holds the new one. Severity starts as Error, and some branches lower
		/// it to Warning.
		/// </summary>
		protected static Boolean AllowedStatusChange (Request target, RuleArgs e)
		{
			Boolean ret = true;
			object status;
			if (target.IsDirtyField ("_reqStatusNo", out status))
			{
				e.Severity = RuleSeverity.Error;
				Status requestStatus = (Status)status;
				String message = String.Empty;
				if (target.IsStatus (Status.New))
				{
					// the request has already been routed once before
					// cannot change back to NEW status once it has been routed once
					if (target.RequestStatusHistoryList.FirstOrDefault (x => !String.IsNullOrEmpty (x.ReqStatAssignedToID)) != null)
					{
						ret = false;
						message = String.Format ("Request cannot be changed to status '{0}' once it has been routed", Status.New);
					}
				}
				else if (target.IsStatus (Status.Released) || target.IsStatus (Status.PartiallyReleased))
				{
					// We don't allow anyone to directly change the request to a release status
					// This should only be done through the Release function
					if (Csla.ApplicationContext.LogicalExecutionLocation == Csla.ApplicationContext.LogicalExecutionLocations.Client)
					{
						ret = false;
						message = String.Format ("Request cannot be directly changed to status '{0}'. Use the Release function instead.", (Status)target.ReqStatusNo);
					}
				}
				else if (requestStatus == Status.PartiallyReleased || requestStatus == Status.Released)
				{
					if (Csla.ApplicationContext.LogicalExecutionLocation == Csla.ApplicationContext.LogicalExecutionLocations.Client)
					{
						// Cleared first so that only the warning branch below leaves it set.
						target.CancelRelease = false;
						int rdCount = 0;

						// Don't allow this if there are any Ordered details
						if (requestStatus == Status.Released && target.IsStatus (Status.Researching) && target.RequestDetailList.Any (x => x.IsStatus (RequestDetail.Status.Ordered)))
						{
							ret = false;
							e.Severity = RuleSeverity.Warning;
							message = "The item(s) in this request have already been ordered.\n\r If the Request Status is changed back to Researching, the items will remain in an Ordered Status and will not be able to be released again.\n\rThe request will stay in Researching status until all of the items are received at which point the Request will change to a Closed Status.";
						}
						else if (!target.IsStatus (Status.Closed) && (rdCount = target.RequestDetailList.Count (x => x.ReqDetReceiveQty > 0)) > 0)
						{
							ret = false;
							message = String.Format ("Status cannot be changed to '{0}'. {1} line item(s) have already been received", target.GetStatus (), rdCount);
						}
						// pending orders prevent changing back to other statuses
						else if ((rdCount = target.GetOpenOrderCount ()) > 0)
						{
							ret = false;
							message = String.Format ("Status cannot be changed to '{0}'. There are {1} line item(s) with open Purchase Orders.", target.GetStatus (), rdCount);
						}
						else
						{
							// warn that this will cancel the existing release
							rdCount = target.RequestDetailList.Count (x => x.IsStatus (RequestDetail.Status.Released));
							if (rdCount > 0)
							{
								ret = false;
								message = String.Format ("There are {0} previously released items on this request. Release of these items will be cancelled.", rdCount);
								e.Severity = RuleSeverity.Warning;
								target.CancelRelease = true;
							}
						}
					}
				}
				if (!ret)
					e.Description = message;
			}
			return ret;
		}

		protected static Boolean DateRequiredSanityCheck (Request target, RuleArgs e)
		{
			Boolean ret = true;
			// With a null required date, the lifted comparison is false and the rule passes. A
			// required date on the created date fails, because the comparison includes equality.
			if (target.ReqRequiredDate <= target.ReqCreatedDate)
			{
				e.Description = String.Format ("Required date must be after the request date of '{0}'", target.ReqCreatedDate.ToShortDateString ());
				ret = false;
			}
			return ret;
		}

		protected static Boolean HasApprovePermission (Request target, RuleArgs e)
		{
			Boolean ret = true;
			// FieldExists keeps this rule from loading the approval flag from history.
			if (target.FieldManager.FieldExists (ApproveRequestProperty) && target.ApproveRequest)
			{
				if (!target.CanApprove)
				{
					// The message names the current crib, while CanApprove checks the request's
					// crib when one is set.
					e.Description = String.Format (Resource.IDS_MSG_PERMISSIONREQUIRED, (Object)"Purchasing:Approve Requests", Crib.CurrentCribNo);
					ret = false;
				}
			}
			return ret;
		}

		protected static Boolean EmployeeHasApprovePermission (Request target, RuleArgs e)
		{
			Boolean ret = true;
			// The permission check runs only for a non-empty approver ID for which KeyValueExists
			// returns true.
			if (!String.IsNullOrEmpty (target.ReqApproverID) && EMPLOYEE.KeyValueExists (target, e))
			{
				if (!SecurityMgrProxy.SecurityMgr.UserHasPermission (target.ReqApproverID, "Purchasing:Approve Requests", target.ReqCrib.GetValueOrDefault (Crib.CurrentCribNo)))
				{
					e.Description = String.Format (Resource.IDS_EMPLOYEEWITHPERMISSIONSREQUIRED, "Purchasing:Approve Requests");
					ret = false;
				}
			}
			return ret;
		}

		protected static Boolean EmployeeHasResearchPermission (Request target, RuleArgs e)
		{
			Boolean ret = true;
			if (!String.IsNullOrEmpty (target.ReqResearcherID) && EMPLOYEE.KeyValueExists (target, e))
			{
				if (!SecurityMgrProxy.SecurityMgr.UserHasPermission (target.ReqResearcherID, "Purchasing:Research Requests", target.ReqCrib.GetValueOrDefault (Crib.CurrentCribNo)))
				{
					e.Description = String.Format (Resource.IDS_EMPLOYEEWITHPERMISSIONSREQUIRED, "Purchasing:Research Requests");
					ret = false;
				}
			}
			return ret;
		}

		protected static Boolean CanRouteToEmployee (Request target, RuleArgs e)
		{
			Boolean ret = true;
			if (!String.IsNullOrEmpty (target.ReqAssignedToID) && EMPLOYEE.KeyValueExists (target, e))
			{
				// Uses the instance method of the same name, which the static rule would otherwise
				// hide.
				if (!target.CanRouteToEmployee (target.ReqAssignedToID))
				{
					e.Description = "Request can be routed only to an Approver, a Researcher, or the Requestor";
					ret = false;
				}
			}
			return ret;
		}
		#endregion
		// interface
		Boolean ICheckDeleteConstraint.CanDeleteObject (out String message)
		{
			Boolean ret = true;
			message = String.Empty;
			if (!CanResearch)
			{
				if (!String.Equals (ReqRequestorID, EMPLOYEE.GetCurrentUserId ()) && !String.Equals (ReqCreatedByID, EMPLOYEE.GetCurrentUserId ()))
				{
					message = "Request can be deleted only by creator or requestor";
					ret = false;
				}
				else if (!String.IsNullOrEmpty (ReqAssignedToID) && !String.Equals (ReqAssignedToID, EMPLOYEE.GetCurrentUserId ()))
				{
					message = String.Format ("Request is currently routed to Employee '{0}' and cannot be deleted", ReqAssignedToID);
					ret = false;
				}
			}
			return ret;
		}

		/// <summary>
		/// Closed and Rejected requests are the only inactive ones. Raw status values such as 9
		/// still count as active.
		/// </summary>
		Boolean IActiveRecord.IsActiveRecord
		{
			get {
				// Requests that are neither Closed nor Rejected are considered active
				return (!IsStatus (Status.Closed) && !IsStatus (Status.Rejected)); 
			}
		}

		// datamembers
		[DataObjectField (true, true), ReadOnly (true), DisplayColumn ("No.", 0)]
		public int ReqNo 
		{
			get { return _reqNo; }
			// Only code in this assembly can assign the key, and the mapper writes it through the
			// indexer.
			internal set
			{
				if (_reqNo != value)
				{
					OnPropertyChanging("ReqNo", _reqNo, "_reqNo");
					_reqNo = value;
					PropertyHasChanged("ReqNo", value);
				}
			}
		}

		[ReadOnly (true), DisplayColumn ("Created Date", 2)]
		public DateTime ReqCreatedDate 
		{
			get { return _reqCreatedDate; }
			internal set
			{
				if (_reqCreatedDate != value)
				{
					OnPropertyChanging("ReqCreatedDate", _reqCreatedDate, "_reqCreatedDate");
					_reqCreatedDate = value;
					// Milliseconds are stripped after the value is stored. A value that differs
					// from the stored one only in milliseconds still passes the inequality test
					// above and raises change notification again.
					Utilities.StripMilliseconds (ref _reqCreatedDate);
					PropertyHasChanged("ReqCreatedDate", value);
				}
			}
		}

		[ReadOnly (true), DisplayColumn ("Created By", 19)]
		public string ReqCreatedByID 
		{
			get { return _reqCreatedByID; }
			internal set
			{
				if (_reqCreatedByID != value)
				{
					OnPropertyChanging("ReqCreatedByID", _reqCreatedByID, "_reqCreatedByID");
					_reqCreatedByID = value;
					PropertyHasChanged("ReqCreatedByID", value);
				}
			}
		}

		[DisplayColumn ("Status", 3)]
		public byte ReqStatusNo 
		{
			get { return _reqStatusNo; }
			// The status setter is public, and AllowedStatusChange validates each change made
			// through it.
			set
			{
				if (_reqStatusNo != value)
				{
					OnPropertyChanging("ReqStatusNo", _reqStatusNo, "_reqStatusNo");
					_reqStatusNo = value;
					PropertyHasChanged("ReqStatusNo", value);
				}
			}
		}

		[ReadOnly (true), DisplayColumn ("Status Date", 4)]
		public DateTime ReqStatusDate 
		{
			get { return _reqStatusDate; }
			internal set
			{
				if (_reqStatusDate != value)
				{
					OnPropertyChanging("ReqStatusDate", _reqStatusDate, "_reqStatusDate");
					_reqStatusDate = value;
					Utilities.StripMilliseconds (ref _reqStatusDate);
					PropertyHasChanged("ReqStatusDate", value);
				}
			}
		}

		[DisplayColumn ("Requested By", 1)]
		public string ReqRequestorID 
		{
			get { return _reqRequestorID; }
			set
			{
				if (_reqRequestorID != value)
				{
					OnPropertyChanging("ReqRequestorID", _reqRequestorID, "_reqRequestorID");
					_reqRequestorID = value;
					PropertyHasChanged("ReqRequestorID", value);
					// Runs after the change is raised, so InitializeDefaults queries with the new
					// requestor ID.
					OnRequestorChanged ();
				}
			}
		}

		[DisplayColumn ("Approver", 7)]
		public string ReqApproverID 
		{
			get { return _reqApproverID; }
			set
			{
				if (_reqApproverID != value)
				{
					OnPropertyChanging("ReqApproverID", _reqApproverID, "_reqApproverID");
					_reqApproverID = value;
					PropertyHasChanged("ReqApproverID", value);
				}
			}
		}

		[DisplayColumn ("Researcher", 6)]
		public string ReqResearcherID 
		{
			get { return _reqResearcherID; }
			set
			{
				if (_reqResearcherID != value)
				{
					OnPropertyChanging("ReqResearcherID", _reqResearcherID, "_reqResearcherID");
					_reqResearcherID = value;
					PropertyHasChanged("ReqResearcherID", value);
				}
			}
		}

		[DisplayColumn ("Assigned To", 5)]
		public string ReqAssignedToID 
		{
			get { return _reqAssignedToID; }
			set
			{
				if (_reqAssignedToID != value)
				{
					OnPropertyChanging("ReqAssignedToID", _reqAssignedToID, "_reqAssignedToID");
					_reqAssignedToID = value;
					PropertyHasChanged("ReqAssignedToID", value);
				}
			}
		}

		[DisplayColumn ("Deliver To", 12)]
		public string ReqDeliverTo 
		{
			get { return _reqDeliverTo; }
			set
			{
				if (_reqDeliverTo != value)
				{
					OnPropertyChanging("ReqDeliverTo", _reqDeliverTo, "_reqDeliverTo");
					_reqDeliverTo = value;
					PropertyHasChanged("ReqDeliverTo", value);
				}
			}
		}

		[DisplayColumn ("Comments", 8)]
		public string ReqComments 
		{
			get { return _reqComments; }
			set
			{
				if (_reqComments != value)
				{
					OnPropertyChanging("ReqComments", _reqComments, "_reqComments");
					_reqComments = value;
					PropertyHasChanged("ReqComments", value);
				}
			}
		}

		[DisplayColumn ("Crib", 11)]
		public int? ReqCrib 
		{
			get { return _reqCrib; }
			set
			{
				if (_reqCrib != value)
				{
					OnPropertyChanging("ReqCrib", _reqCrib, "_reqCrib");
					_reqCrib = value;
					PropertyHasChanged("ReqCrib", value);
				}
			}
		}

		[DisplayColumn ("Required Date", 10)]
		public DateTime? ReqRequiredDate 
		{
			get { return _reqRequiredDate; }
			set
			{
				if (_reqRequiredDate != value)
				{
					OnPropertyChanging("ReqRequiredDate", _reqRequiredDate, "_reqRequiredDate");
					_reqRequiredDate = value;
					Utilities.StripMilliseconds (ref _reqRequiredDate);
					PropertyHasChanged("ReqRequiredDate", value);
				}
			}
		}

		[DisplayColumn ("User1", 13)]
		public string ReqUser1 
		{
			get { return _reqUser1; }
			set
			{
				if (_reqUser1 != value)
				{
					OnPropertyChanging("ReqUser1", _reqUser1, "_reqUser1");
					_reqUser1 = value;
					PropertyHasChanged("ReqUser1", value);
				}
			}
		}

		[DisplayColumn ("User2", 14)]
		public string ReqUser2 
		{
			get { return _reqUser2; }
			set
			{
				if (_reqUser2 != value)
				{
					OnPropertyChanging("ReqUser2", _reqUser2, "_reqUser2");
					_reqUser2 = value;
					PropertyHasChanged("ReqUser2", value);
				}
			}
		}

		[DisplayColumn ("User3", 15)]
		public string ReqUser3 
		{
			get { return _reqUser3; }
			set
			{
				if (_reqUser3 != value)
				{
					OnPropertyChanging("ReqUser3", _reqUser3, "_reqUser3");
					_reqUser3 = value;
					PropertyHasChanged("ReqUser3", value);
				}
			}
		}

		[DisplayColumn ("User4", 16)]
		public string ReqUser4 
		{
			get { return _reqUser4; }
			set
			{
				if (_reqUser4 != value)
				{
					OnPropertyChanging("ReqUser4", _reqUser4, "_reqUser4");
					_reqUser4 = value;
					PropertyHasChanged("ReqUser4", value);
				}
			}
		}

		[DisplayColumn ("User5", 17)]
		public string ReqUser5 
		{
			get { return _reqUser5; }
			set
			{
				if (_reqUser5 != value)
				{
					OnPropertyChanging("ReqUser5", _reqUser5, "_reqUser5");
					_reqUser5 = value;
					PropertyHasChanged("ReqUser5", value);
				}
			}
		}

		[DisplayColumn ("User6", 18)]
		public string ReqUser6 
		{
			get { return _reqUser6; }
			set
			{
				if (_reqUser6 != value)
				{
					OnPropertyChanging("ReqUser6", _reqUser6, "_reqUser6");
					_reqUser6 = value;
					PropertyHasChanged("ReqUser6", value);
				}
			}
		}

		public int? ReqOriginalReqNo
		{
			get { return _reqOriginalReqNo; }
			set
			{
				if (_reqOriginalReqNo != value)
				{
					OnPropertyChanging("ReqOriginalReqNo", _reqOriginalReqNo, "_reqOriginalReqNo");
					_reqOriginalReqNo = value;
					PropertyHasChanged("ReqOriginalReqNo", value);
				}
			}
		}

		public byte? ReqAllowChangeOption
		{
			get { return _reqAllowChangeOption; }
			set
			{
				if (_reqAllowChangeOption != value)
				{
					OnPropertyChanging("ReqAllowChangeOption", _reqAllowChangeOption, "_reqAllowChangeOption");
					_reqAllowChangeOption = value;
					PropertyHasChanged("ReqAllowChangeOption", value);
				}
			}
		}

		public DateTime? RequestAdddate
		{
			get { return _requestAdddate; }
			set
			{
				if (_requestAdddate != value)
				{
					OnPropertyChanging("RequestAdddate", _requestAdddate, "_requestAdddate");
					_requestAdddate = value;
					Utilities.StripMilliseconds (ref _requestAdddate);
					PropertyHasChanged("RequestAdddate", value);
				}
			}
		}

		public string RequestAdduid
		{
			get { return _requestAdduid; }
			set
			{
				if (_requestAdduid != value)
				{
					OnPropertyChanging("RequestAdduid", _requestAdduid, "_requestAdduid");
					_requestAdduid = value;
					PropertyHasChanged("RequestAdduid", value);
				}
			}
		}

		public DateTime? RequestUpdatedate
		{
			get { return _requestUpdatedate; }
			set
			{
				if (_requestUpdatedate != value)
				{
					OnPropertyChanging("RequestUpdatedate", _requestUpdatedate, "_requestUpdatedate");
					_requestUpdatedate = value;
					Utilities.StripMilliseconds (ref _requestUpdatedate);
					PropertyHasChanged("RequestUpdatedate", value);
				}
			}
		}

		public string RequestUpdateuid
		{
			get { return _requestUpdateuid; }
			set
			{
				if (_requestUpdateuid != value)
				{
					OnPropertyChanging("RequestUpdateuid", _requestUpdateuid, "_requestUpdateuid");
					_requestUpdateuid = value;
					PropertyHasChanged("RequestUpdateuid", value);
				}
			}
		}

		#region Construction

		/// <summary>
		/// A protected parameterless constructor for the framework. Code elsewhere uses Create.
		/// </summary>
		protected Request ()
		{
		}
		
		/// <summary>
		/// The flag is passed to the base constructor unchanged.
		/// </summary>
		public Request(bool startTracking) : base(startTracking)
		{
		}
		#endregion

		#region Primary Key Logic
		
		public override object GetPrimaryKeyValue()
		{
			// Returns the same field that GetPrimaryKeyMember names.
			return _reqNo;
		}

		protected override string GetPrimaryKeyMember()
		{
			// specifies the field that denotes the primary key for this type
			return "_reqNo";
		}

		#endregion

		#region IObjectHelper Members

		/// <summary>
		/// Lets the mapper read and write backing fields by member name. Writes assign the fields
		/// directly, so none of the setter logic runs: no change events, no millisecond stripping,
		/// no OnRequestorChanged.
		/// </summary>
		object Wilson.ORMapper.IObjectHelper.this[string memberName]
		{
			get 
			{ 
				switch(memberName)
				{
				case "_reqNo":
					return _reqNo;
				case "_reqCreatedDate":
					return _reqCreatedDate;
				case "_reqCreatedByID":
					return _reqCreatedByID;
				case "_reqStatusNo":
					return _reqStatusNo;
				case "_reqStatusDate":
					return _reqStatusDate;
				case "_reqRequestorID":
					return _reqRequestorID;
				case "_reqApproverID":
					return _reqApproverID;
				case "_reqResearcherID":
					return _reqResearcherID;
				case "_reqAssignedToID":
					return _reqAssignedToID;
				case "_reqDeliverTo":
					return _reqDeliverTo;
				case "_reqComments":
					return _reqComments;
				case "_reqCrib":
					return _reqCrib;
				case "_reqRequiredDate":
					return _reqRequiredDate;
				case "_reqUser1":
					return _reqUser1;
				case "_reqUser2":
					return _reqUser2;
				case "_reqUser3":
					return _reqUser3;
				case "_reqUser4":
					return _reqUser4;
				case "_reqUser5":
					return _reqUser5;
				case "_reqUser6":
					return _reqUser6;
				case "_reqOriginalReqNo":
					return _reqOriginalReqNo;
				case "_reqAllowChangeOption":
					return _reqAllowChangeOption;
				case "_requestAdddate":
					return _requestAdddate;
				case "_requestAdduid":
					return _requestAdduid;
				case "_requestUpdatedate":
					return _requestUpdatedate;
				case "_requestUpdateuid":
					return _requestUpdateuid;
				default:
					// Names that are not columns of this table are handed to the base handler.
					return IObjectHelperUnknownGet (memberName);
				}
			}
			set 
			{ 
				//HACK:	Silverlight is attempting to set some indexers to NULL after
				//		loading the object. This prevents that.
				if (value == null && IsLoading)
					return;

				switch(memberName)
				{
				case "_reqNo":
					// A value of the wrong type throws InvalidCastException. A null for a
					// non-nullable member such as _reqNo throws NullReferenceException when the
					// object is not loading.
					_reqNo = (Int32)value;
					break;
				case "_reqCreatedDate":
					_reqCreatedDate = (DateTime)value;
					break;
				case "_reqCreatedByID":
					_reqCreatedByID = (String)value;
					break;
				case "_reqStatusNo":
					_reqStatusNo = (Byte)value;
					break;
				case "_reqStatusDate":
					_reqStatusDate = (DateTime)value;
					break;
				case "_reqRequestorID":
					_reqRequestorID = (String)value;
					break;
				case "_reqApproverID":
					_reqApproverID = (String)value;
					break;
				case "_reqResearcherID":
					_reqResearcherID = (String)value;
					break;
				case "_reqAssignedToID":
					_reqAssignedToID = (String)value;
					break;
				case "_reqDeliverTo":
					_reqDeliverTo = (String)value;
					break;
				case "_reqComments":
					_reqComments = (String)value;
					break;
				case "_reqCrib":
					_reqCrib = (Int32?)value;
					break;
				case "_reqRequiredDate":
					_reqRequiredDate = (DateTime?)value;
					break;
				case "_reqUser1":
					_reqUser1 = (String)value;
					break;
				case "_reqUser2":
					_reqUser2 = (String)value;
					break;
				case "_reqUser3":
					_reqUser3 = (String)value;
					break;
				case "_reqUser4":
					_reqUser4 = (String)value;
					break;
				case "_reqUser5":
					_reqUser5 = (String)value;
					break;
				case "_reqUser6":
					_reqUser6 = (String)value;
					break;
				case "_reqOriginalReqNo":
					_reqOriginalReqNo = (Int32?)value;
					break;
				case "_reqAllowChangeOption":
					_reqAllowChangeOption = (Byte?)value;
					break;
				case "_requestAdddate":
					_requestAdddate = (DateTime?)value;
					break;
				case "_requestAdduid":
					_requestAdduid = (String)value;
					break;
				case "_requestUpdatedate":
					_requestUpdatedate = (DateTime?)value;
					break;
				case "_requestUpdateuid":
					_requestUpdateuid = (String)value;
					break;
				default:
					IObjectHelperUnknownSet (memberName, value);
					break;
				}
			}
		}
				

		
		#endregion
			
		//---------------------
		//relationship accessors
		//---------------------
		static PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<RequestDetail>> RequestDetailListProperty = RegisterProperty<Csla.WORMapper.WORMapperBusinessListBase<RequestDetail>> (new PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<RequestDetail>> ("RequestDetailList"));
		/// <summary>
		/// The child lists are fetched through GetRelatedChildList under their registered property.
		/// OnChildChanged and PrimaryDescription first test FieldExists so they do not trigger that
		/// fetch.
		/// </summary>
		public Csla.WORMapper.WORMapperBusinessListBase<RequestDetail> RequestDetailList
		{
			get
			{
				return GetRelatedChildList<RequestDetail> (RequestDetailListProperty);
			}
		}

		static PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<RequestRemarkHistory>> RequestRemarkHistoryListProperty = RegisterProperty<Csla.WORMapper.WORMapperBusinessListBase<RequestRemarkHistory>> (new PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<RequestRemarkHistory>> ("RequestRemarkHistoryList"));
		public Csla.WORMapper.WORMapperBusinessListBase<RequestRemarkHistory> RequestRemarkHistoryList
		{
			get
			{
				return GetRelatedChildList<RequestRemarkHistory> (RequestRemarkHistoryListProperty);
			}
		}

		static PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<RequestStatusHistory>> RequestStatusHistoryListProperty = RegisterProperty<Csla.WORMapper.WORMapperBusinessListBase<RequestStatusHistory>> (new PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<RequestStatusHistory>> ("RequestStatusHistoryList"));
		[Browsable (false)]
		public Csla.WORMapper.WORMapperBusinessListBase<RequestStatusHistory> RequestStatusHistoryList
		{
			get
			{
				return GetRelatedChildList<RequestStatusHistory> (RequestStatusHistoryListProperty);
			}
		}
		static PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty = RegisterProperty<Csla.WORMapper.WORMapperBusinessListBase<TableAuditHistory>> (new PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<TableAuditHistory>> ("AuditHistory"));
		[Browsable (false), ReadOnly (true)]
		public Csla.WORMapper.WORMapperBusinessListBase<TableAuditHistory> AuditHistory
		{
			get
			{
				return GetRelatedChildList<TableAuditHistory> (AuditHistoryProperty);
			}
		}

		/// <summary>
		/// Orders requests by ReqNo alone. A null argument throws NullReferenceException.
		/// </summary>
		public int CompareTo(Request other)
		{
			int ret;
			if (this._reqNo == other._reqNo)
				ret = 0;
			else if (this._reqNo > other._reqNo)
				ret = 1;
			else
				ret = -1;
			return ret;
		}

		/// <summary>
		/// Moves the selected detail lines of _arg to a new request, along with copies of the
		/// history that applies to them. On return, _arg refers to the new request.
		/// </summary>
		[Serializable]
		private class SplitCommand : TransactionalCommand<SplitCommand, Request>
		{
			protected override void Execute (TransactionContext context)
			{
				Request ret = _arg.CopyForCreate ();

				// search the Request Status History for entries that correspond to request detail entries
				// copy these over to the new Request
				foreach (RequestStatusHistory history in _arg.RequestStatusHistoryList)
				{
					// Request-level entries (ReqDetNo null or 0) are always copied. Detail entries
					// are copied only for selected lines.
					if (history.ReqDetNo.GetValueOrDefault (0) == 0 || _arg.RequestDetailList.Any (x=>x.Selected && x.ReqDetNo == history.ReqDetNo))
					{
						RequestStatusHistory newHistory = history.CopyForCreate (true);
						ret.RequestStatusHistoryList.Add (newHistory);
					}
				}

				ret.ReqOriginalReqNo = _arg.ReqNo;

				// move the selected details to the new request
				// don't allow the copy to adopt the children - the process changes the parent Request on the original, and would 
				// cause this to be moved back to the parent request if adopted - causing a PK violation
				using (new AutoLocalContext<bool> (true, "ADOPTCHILDREN"))
				{
					foreach (RequestDetail detail in _arg.RequestDetailList)
					{
						if (detail.Selected)
							ret.RequestDetailList.Add (detail);
					}
				}

				// The new request is saved first so it has a ReqNo. The original is saved next,
				// and its detail list is then cleared so it reloads without the moved lines.
				ret.Update (context);
				_arg.Update (context);
				_arg.ClearChildProperty ("RequestDetailList");

				// On each request in turn, the release status is recomputed without forcing, the
				// details are resequenced, and the request is saved again.
				ret.CheckReleaseStatus (false);
				ResequenceHelper<RequestDetail>.GetSortedList (ret.RequestDetailList);
				ret.Update (context);

				_arg.CheckReleaseStatus (false);
				ResequenceHelper<RequestDetail>.GetSortedList (_arg.RequestDetailList);
				_arg.Update (context);

				_arg = ret;
			}
		}


		/// <summary>
		/// Marks every selected detail as Released and, for most order types, creates and saves a
		/// pending order for it. It then forces a release status recompute on the request and saves
		/// it.
		/// </summary>
		[Serializable]
		private class ReleaseCommand : TransactionalCommand<ReleaseCommand, Request>
		{
			protected override void Execute (TransactionContext context)
			{
				foreach (RequestDetail detail in _arg.RequestDetailList)
				{
					if (detail.Selected)
					{
						detail.ReqDetStatusNo = (byte)RequestDetail.Status.Released;

						// Order type 1 skips the pending order, and a null order type counts as 0.
						if (detail.ReqDetOrderType.GetValueOrDefault () != (byte)1)
						{
							var po = detail.CreatePendingOrder ();
							po.Update (context);
						}
						detail.Update (context);
					}
				}

				// Forcing lets a Researching request reach PartiallyReleased or Released.
				_arg.CheckReleaseStatus (true);
				_arg.Update (context);
			}
		}
	}
}
