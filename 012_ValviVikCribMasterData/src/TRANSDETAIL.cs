/*
 * Stores one detail line of a transaction record: the owning transaction number, a reason code, a
 * comment, a timestamp and an employee ID, plus a read-only employee name looked up from that ID.
 * The two CreateAndSave overloads are the entry point. The reason-code-only overload reads a
 * description to use as the comment and passes it to the other overload. That one checks that the
 * parent TRANS is saved, copies its date, employee and number onto a new object, may prefix an
 * elapsed-time line, and saves in the caller's TransactionContext. Setters notify around each
 * change, while the IObjectHelper indexer gives the mapper direct field access by private field
 * name.
 */
using Wilson.ORMapper;
using Wilson;
using System;
using System.Reflection;
using Csla.Data;
using System.ComponentModel;
using Csla;
using Csla.Validation;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// This is a generated base class of <see cref="TRANSDETAIL"/> business object.
	/// </summary>
	[Serializable()]
	[global::System.ComponentModel.DataObject(true)]
	public class TRANSDETAIL : PersistBase<TRANSDETAIL>, IObjectHelper, IComparable<TRANSDETAIL>
	{
		#region Persistence of object
		#region Validation Rules
		#endregion
		#region Authorization Rules
		#endregion
		#region Factory Methods
		#endregion
		#region Transaction Wrapper
		/// <summary>
        /// Create and save instance of TRANSDETAIL using the description of the reason code as comment
        /// </summary>
        public static TRANSDETAIL CreateAndSave(TransactionContext context, TRANS TR, string reasonCode, TimeSpan? timeSpan = null)
        {
            // The comment becomes the TransReasonDescription value that GetField returns for
            // reasonCode, so the saved text comes from that lookup rather than from the caller.
            string comment = WORMapperBusinessBase<TransReason>.GetField<string>("TransReasonDescription", reasonCode);

            return CreateAndSave(context, TR, reasonCode, comment, timeSpan);
        }

        /// <summary>
        /// Create and save instance of TRANSDETAIL with the given comment
        /// </summary>
        public static TRANSDETAIL CreateAndSave(TransactionContext context, TRANS TR, string reasonCode, string comment, TimeSpan? timeSpan = null)
        {
            // TransNo is taken from TR.Transnumber, so an unsaved TRANS is refused with
            // InvalidOperationException before any detail object is created.
            if (TR.IsNew)
            {
                throw new InvalidOperationException("TRANS object must be saved first");
            }
            var cl = Create();
            // These copies run after Create, so the detail carries the parent transaction's date
            // and employee, replacing whatever defaults the new object held.
            cl.TransDetailDate = TR.Transdate;
            cl.TransDetailEmployeeID = TR.Employee;
            cl.TransNo = TR.Transnumber;
            cl.TransReasonCode = reasonCode;
            if (timeSpan != null)
                comment = string.Format("Check-list completed in {0:0} seconds\n\r{1}", timeSpan.Value.TotalSeconds, comment);
            cl.TransComment = comment;
            // Saving uses the caller's TransactionContext, and the saved instance itself is
            // returned.
            cl.Update(context);

            return cl;
        }
		protected override void CopyStateComplete()
		{
		    base.CopyStateComplete();
		}

		#endregion
		#region Data Access
		/// <summary>
		/// Sets defaults for a new object after base setup: the employee is the current user and
		/// the date is the current time. Both go through the property setters, so the date also
		/// passes through StripMilliseconds.
		/// </summary>
		protected override void DataPortal_Create()
		{
            base.DataPortal_Create();
		    TransDetailEmployeeID = EMPLOYEE.GetCurrentUserId();
            TransDetailDate = Csla.WORMapper.Util.DateTimeHelper.CurrentTime;
        }

		#endregion
		#endregion

		#region Properties

        private LightWeightDescription<EMPLOYEE> _employeeName ;
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string EmployeeName
        {
            get
            {
                // The description helper is built on first read and then reused to look up the
                // EMPLOYEE "Name" for the current _transDetailEmployeeID. EmployeeName has no case
                // in the IObjectHelper indexer, so the mapper never reads or writes it.
                if (_employeeName == null)
                {
                    _employeeName = new LightWeightDescription<EMPLOYEE>("Name");
                }
                return _employeeName.GetDescription(_transDetailEmployeeID);
            }
        }


		private Int32 _transDetailNo;
		/// <summary>
		/// The primary key column.
		/// </summary>
		[global::System.ComponentModel.DataObjectField(true, true)]
		[ReadOnly(true)]
		public Int32 TransDetailNo
		{
			get { return _transDetailNo; }
			internal set
			{
				if (_transDetailNo != value)
				{
					// The third argument is the backing field name, the same string the
					// IObjectHelper indexer uses as its key.
					OnPropertyChanging("TransDetailNo", _transDetailNo, "_transDetailNo");
					_transDetailNo = value;
					OnPropertyChanged("TransDetailNo");
				}
			}
		}

		private Int32 _transNo;
		[ReadOnly(true)]
		public Int32 TransNo
		{
			get { return _transNo; }
			set
			{
				if (_transNo != value)
				{
					OnPropertyChanging("TransNo", _transNo, "_transNo");
					_transNo = value;
					OnPropertyChanged("TransNo");
				}
			}
		}
		
		private System.String _transComment;
		public System.String TransComment
		{
			get { return _transComment; }
			set
			{
				if (_transComment != value)
				{
					OnPropertyChanging("TransComment", _transComment, "_transComment");
					_transComment = value;
					OnPropertyChanged("TransComment");
				}
			}
		}

		private System.DateTime? _transDetailDate;
		[ReadOnly(true)]
		public System.DateTime? TransDetailDate
		{
			get { return _transDetailDate; }
            set
			{
                if (_transDetailDate != value)
				{
					OnPropertyChanging("TransDetailDate", _transDetailDate, "_transDetailDate");
					_transDetailDate = value;
                    // The inequality test runs on the incoming value before StripMilliseconds
                    // rewrites the field in place through ref. Notifications therefore fire
                    // whenever the value as given differs from the stored one.
                    Utilities.StripMilliseconds(ref _transDetailDate);
					OnPropertyChanged("TransDetailDate");
				}
			}
		}
		
		private System.String _transDetailEmployeeID;
		[ReadOnly(true)]
		public System.String TransDetailEmployeeID
		{
			get { return _transDetailEmployeeID; }
			set
			{
				if (_transDetailEmployeeID != value)
				{
					OnPropertyChanging("TransDetailEmployeeID", _transDetailEmployeeID, "_transDetailEmployeeID");
					_transDetailEmployeeID = value;
					OnPropertyChanged("TransDetailEmployeeID");
				}
			}
		}
		
		private System.String _transReasonCode;
		public System.String TransReasonCode
		{
			get { return _transReasonCode; }
			set
			{
				if (_transReasonCode != value)
				{
					OnPropertyChanging("TransReasonCode", _transReasonCode, "_transReasonCode");
					_transReasonCode = value;
					OnPropertyChanged("TransReasonCode");
				}
			}
		}
		
		private System.String _confirmationNumber;
		public System.String ConfirmationNumber
		{
			get { return _confirmationNumber; }
			set
			{
				if (_confirmationNumber != value)
				{
					OnPropertyChanging("ConfirmationNumber", _confirmationNumber, "_confirmationNumber");
					_confirmationNumber = value;
					OnPropertyChanged("ConfirmationNumber");
				}
			}
		}
		#endregion
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the <see cref="TRANSDETAIL"/> class.
		/// </summary>
		protected TRANSDETAIL() { /* require use of factory method */ }

		public TRANSDETAIL(bool startTracking) : base(startTracking) { }
		
		#endregion
		#region GetPrimaryKeyValue

		/// <summary>
		/// Returns value of primary key.
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			return _transDetailNo;
		}

		/// <summary>
		/// Returns primary key member name.
		/// </summary>
		protected override string GetPrimaryKeyMember()
		{
			return "_transDetailNo";
		}
		#endregion

#region IObjectHelper Members
		/// <summary>
		/// Keys are the private field names, matching GetPrimaryKeyMember and the
		/// OnPropertyChanging field arguments; any other name throws. Reads and writes here go
		/// straight to the fields, skipping change notification and StripMilliseconds.
		/// </summary>
		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_transDetailNo": return _transDetailNo;
					case "_transNo": return _transNo;
					case "_transComment": return _transComment;
					case "_transDetailDate": return _transDetailDate;
					case "_transDetailEmployeeID": return _transDetailEmployeeID;
					case "_transReasonCode": return _transReasonCode;
					case "_confirmationNumber": return _confirmationNumber;
					default: throw new System.Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			
			set
			{
				// A null arriving while IsLoading is true is ignored, so the field keeps its
				// current value. Outside loading, a null for _transDetailNo or _transNo throws
				// NullReferenceException on the unboxing cast.
				if (value == null && IsLoading)
				{
					return;
				}

				switch (memberName)
				{
					case "_transDetailNo":
					_transDetailNo = (System.Int32)value;
					break;
					case "_transNo":
					_transNo = (System.Int32)value;
					break;
					case "_transComment":
					_transComment = (System.String)value;
					break;
					case "_transDetailDate":
					_transDetailDate = (System.DateTime?)value;
					break;
					case "_transDetailEmployeeID":
					_transDetailEmployeeID = (System.String)value;
					break;
					case "_transReasonCode":
					_transReasonCode = (System.String)value;
					break;
					case "_confirmationNumber":
					_confirmationNumber = (System.String)value;
					break;
					default: throw new System.Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}
		#endregion
		#region Implementation of IComparable

		/// <summary>
		/// Orders ascending by TransDetailNo: keys 5 and 9 give -1, 9 and 5 give 1, and equal keys
		/// give 0. A null other throws NullReferenceException.
		/// </summary>
		public int CompareTo(TRANSDETAIL other)
		{
			if (_transDetailNo == other._transDetailNo)
			{
				return 0;
			}
			else
			{
			    return _transDetailNo > other._transDetailNo ? 1 : -1;
			}
		}

		#endregion
	}
} 
