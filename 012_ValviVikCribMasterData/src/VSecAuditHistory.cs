/*
 * Represents one security audit history row as a read-only object that the mapper fills through
 * the IObjectHelper indexer. Each member name string in the indexer maps to a private field of the
 * same name. The class sets a descending default sort on SecAuditHistoryNo, and CompareTo and the
 * primary key use the same number. DisplayColumnAttribute gives many properties a column title and
 * an integer. The row carries names, ids and descriptions for the action, security group,
 * function, employee, updating user, crib and scope.
 */
using System;
using System.ComponentModel;
using Csla;
using System.Data.SqlClient;
using Wilson.ORMapper;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data{
	[Serializable()]
	[DataObject(true)]
	[DefaultSort("SecAuditHistoryNo",DefaultSortType.Descending)]
	public class VSecAuditHistory:RetrieveBase<VSecAuditHistory>, IObjectHelper
		, IComparable<VSecAuditHistory> {
		#region IComparable Members
		/// <summary>
		/// Compares by SecAuditHistoryNo alone: 12 against 7 gives 1, and equal numbers give 0.
		/// </summary>
		public int CompareTo(VSecAuditHistory other) {
			int retval;
		
			if (this._secAuditHistoryNo == other._secAuditHistoryNo)
				retval = 0;
			else if (this._secAuditHistoryNo > other._secAuditHistoryNo)
				retval = 1;
			else
				retval = -1;
		
			return retval;
		}
		#endregion
	#region Methods:
	#endregion	// Methods
		#region Constructor:
		/// <summary>
		/// empty constructor keeps VSecAuditHistory from being created unnecessarily
		/// </summary>
		protected VSecAuditHistory () {
			// prevent direct creation
		}
		#endregion	// Constructor
		#region custom properties
		/// <summary>
		/// Marks SecAuditHistoryNo as both primary key and identity for data-binding consumers.
		/// </summary>
		[System.ComponentModel.DataObjectField(true,true)]
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("No.",8)]
		public int SecAuditHistoryNo { 
			get { 
				return _secAuditHistoryNo;}
		}
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Action",0)]
		public string SVName { 
			get { 
				return _sVName;}
		}
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Security Group",-1)]
		public string SecurityGrpName { 
			get { 
				return _securityGrpName;}
		}
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Security Group Description",-1)]
		public string SecurityGrpDescription { 
			get { 
				return _securityGrpDescription;}
		}
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Function Group",-1)]
		public string FunctionGrpName { 
			get { 
				return _functionGrpName;}
		}
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Function",-1)]
		public string FunctionName { 
			get { 
				return _functionName;}
		}
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Employee",4)]
		public string EmployeeId { 
			get { 
				return _employeeId;}
		}
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Employee Name",5)]
		public string NAME { 
			get { 
				return _nAME;}
		}
		[ReadOnlyAttribute(true)]
		public byte? SecScopeType { 
			get { 
				return _secScopeType;}
		}
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Updated By",6)]
		public string SecAuditUID { 
			get { 
				return _secAuditUID;}
		}
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Updated By Name",7)]
		public string AuditUIDName { 
			get { 
				return _auditUIDName;}
		}
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Date",3)]
		public DateTime? SecAuditDate { 
			get { 
				return _secAuditDate;}
		}
		[ReadOnlyAttribute(true)]
		public byte? SecAuditType { 
			get { 
				return _secAuditType;}
		}
		[ReadOnlyAttribute(true)]
		public int? SecurityGrpId { 
			get { 
				return _securityGrpId;}
		}
		[ReadOnlyAttribute(true)]
		public int? FunctionId { 
			get { 
				return _functionId;}
		}
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Crib",-1)]
		public int? CRIB { 
			get { 
				return _cRIB;}
		}
		[ReadOnlyAttribute(true)]
		public string CribName { 
			get { 
				return _cribName;}
		}
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Description1",1)]
		public string AuditDescriptor1 { 
			get { 
				return _auditDescriptor1;}
		}
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Description2",2)]
		public string AuditDescriptor2 { 
			get { 
				return _auditDescriptor2;}
		}
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Scope",-1)]
		public string SecScopeTypeDescription { 
			get { 
				return _secScopeTypeDescription;}
		}
		#endregion	// custom properties
		#region public methods
		/// <summary>
		/// implement GetPrimaryKeyValue of RetrieveBase
		/// </summary>
		public override System.Object GetPrimaryKeyValue() {
			return _secAuditHistoryNo;
		}
		#endregion	// public methods
		#region database methods
		#region member properties



		private int _secAuditHistoryNo;

		private string _sVName;

		private string _securityGrpName;

		private string _securityGrpDescription;

		private string _functionGrpName;

		private string _functionName;

		private string _employeeId;

		private string _nAME;

		private byte? _secScopeType;

		private string _secAuditUID;

		private string _auditUIDName;

		private DateTime? _secAuditDate;

		private byte? _secAuditType;

		private int? _securityGrpId;

		private int? _functionId;

		private int? _cRIB;

		private string _cribName;

		private string _auditDescriptor1;

		private string _auditDescriptor2;

		private string _secScopeTypeDescription;

		/// <summary>
		/// Must match the field name and its indexer case, or key lookups by member name fail.
		/// </summary>
		protected override string GetPrimaryKeyMember() {
			return "_secAuditHistoryNo";
		}
		#region IObjectHelper
		/// <summary>
		/// This method is used to expose "object" property values. It is 
		/// required for implementation of the IObjectHelper interface.
		/// </summary>
		object IObjectHelper.this[string memberName] { 
			get {
				// Any member name not listed throws, so a field added to this class also needs a
				// case here and in the setter.
				switch(memberName) {
					case "_secAuditHistoryNo": return _secAuditHistoryNo;
					case "_sVName": return _sVName;
					case "_securityGrpName": return _securityGrpName;
					case "_securityGrpDescription": return _securityGrpDescription;
					case "_functionGrpName": return _functionGrpName;
					case "_functionName": return _functionName;
					case "_employeeId": return _employeeId;
					case "_nAME": return _nAME;
					case "_secScopeType": return _secScopeType;
					case "_secAuditUID": return _secAuditUID;
					case "_auditUIDName": return _auditUIDName;
					case "_secAuditDate": return _secAuditDate;
					case "_secAuditType": return _secAuditType;
					case "_securityGrpId": return _securityGrpId;
					case "_functionId": return _functionId;
					case "_cRIB": return _cRIB;
					case "_cribName": return _cribName;
					case "_auditDescriptor1": return _auditDescriptor1;
					case "_auditDescriptor2": return _auditDescriptor2;
					case "_secScopeTypeDescription": return _secScopeTypeDescription;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
		                
				}
			}
			set {
				//  do not save incoming null values when object is being loaded
				if(value == null  &&  IsLoading) return;

				switch(memberName) {
					case "_secAuditHistoryNo":
						_secAuditHistoryNo = (int)value;
						break;
					case "_sVName":
						_sVName = (string)value;
						break;
					case "_securityGrpName":
						_securityGrpName = (string)value;
						break;
					case "_securityGrpDescription":
						_securityGrpDescription = (string)value;
						break;
					case "_functionGrpName":
						_functionGrpName = (string)value;
						break;
					case "_functionName":
						_functionName = (string)value;
						break;
					case "_employeeId":
						_employeeId = (string)value;
						break;
					case "_nAME":
						_nAME = (string)value;
						break;
					case "_secScopeType":
						// Unboxing needs an exact type match, so the byte? fields _secScopeType
						// and _secAuditType accept only a boxed byte, not a boxed int.
						_secScopeType = (byte?)value;
						break;
					case "_secAuditUID":
						_secAuditUID = (string)value;
						break;
					case "_auditUIDName":
						_auditUIDName = (string)value;
						break;
					case "_secAuditDate":
						_secAuditDate = (DateTime?)value;
						break;
					case "_secAuditType":
						_secAuditType = (byte?)value;
						break;
					case "_securityGrpId":
						_securityGrpId = (int?)value;
						break;
					case "_functionId":
						_functionId = (int?)value;
						break;
					case "_cRIB":
						_cRIB = (int?)value;
						break;
					case "_cribName":
						_cribName = (string)value;
						break;
					case "_auditDescriptor1":
						_auditDescriptor1 = (string)value;
						break;
					case "_auditDescriptor2":
						_auditDescriptor2 = (string)value;
						break;
					case "_secScopeTypeDescription":
						_secScopeTypeDescription = (string)value;
						break;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
		                
				}
			}
		}
		#endregion
		#endregion	// member properties
		#endregion	// database methods
	}
}
