/*
 * Represents one row of an RFID tag status view as a read-only object that rows are loaded into
 * through the IObjectHelper indexer. The indexer matches each member name string to a private
 * field, and the public properties only read those fields. Rows sort and identify by RFIDNO, which
 * both CompareTo and GetPrimaryKeyValue use. TAGTYPE, BestGuessRFIDStatus,
 * SerialIDIsForeignFugitive and ToString work only from the loaded values.
 * SerialIDIsForeignFugitive also looks up the serial through ItemSerial and STATION to compare
 * cribs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Wilson.ORMapper;
using Csla;
using System.Data.SqlClient;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data{
	[Serializable()]
	[DataObject(true)]
	public class VRFIDSTATUS:RetrieveBase<VRFIDSTATUS>, IObjectHelper
		, IComparable<VRFIDSTATUS> {
		#region IComparable Members
		/// <summary>
		/// Orders rows by the integer key alone: with keys 5 and 9 this returns -1, and equal keys
		/// give 0 even if every other field differs; a null other throws because _rFIDNO is read
		/// without a check.
		/// </summary>
		public int CompareTo(VRFIDSTATUS other) {
			int retval;
		
			if (this._rFIDNO == other._rFIDNO)
				retval = 0;
			else if (this._rFIDNO > other._rFIDNO)
				retval = 1;
			else
				retval = -1;
		
			return retval;
		}
		#endregion
	#region Methods:












		/// <summary>
		/// Decide what we think the RFIDStatus should be BY ITSELF
		/// DOES NOT ACCOUNT FOR OTHER CRIBS OR ADMINISTRIVIA
		/// </summary>
		public RFIDStatus BestGuessRFIDStatus() {
			// A null STATUS becomes 0 through GetValueOrDefault, so an unset status casts to
			// whatever RFIDStatus member has value 0; any short value casts even if no enum member
			// matches it.
			return (RFIDStatus) STATUS.GetValueOrDefault();
		}

		/// <summary>
		/// classify the tag by the first identifier that is filled in
		/// </summary>
		public RFID.TagTypes TAGTYPE {
		    // Checks in a fixed order, so the first non-empty identifier wins: a row with both
		    // CRIBBIN and SERIALID set is a CribBin tag, and an EMPLOYEEID beats all others; an
		    // empty string counts the same as null.
		    get {
			    if (!String.IsNullOrEmpty(EMPLOYEEID)) {
				    return ValviVik.CribMaster.Data.RFID.TagTypes.Employee;
			    }
			    if (!String.IsNullOrEmpty(CRIBBIN)) {
				    return ValviVik.CribMaster.Data.RFID.TagTypes.CribBin;
			    }
			    if (!String.IsNullOrEmpty(SERIALID)) {
				    return ValviVik.CribMaster.Data.RFID.TagTypes.SerialID;
			    }
			    if (!String.IsNullOrEmpty(ITEMNUMBER)) {
                    return ValviVik.CribMaster.Data.RFID.TagTypes.Item;
			    }
			    return ValviVik.CribMaster.Data.RFID.TagTypes.Unknown;
		    }
	    }
		/// <summary>
		/// determine that this serial ID was assigned to a differenct Crib
		/// </summary>
		/// <param name="Crib"></param>
		public bool SerialIDIsForeignFugitive(int Crib) {
			// True only when all of these hold: SERIALID is non-empty, ItemSerial.Get returns a
			// record, its Status equals SerialStatus.Assigned (a null status counts as 0), its
			// CribBin is non-empty, and STATION.CribOf for that bin differs from Crib; any failed
			// step leaves false.
			bool retval = false;
			if (!String.IsNullOrEmpty(SERIALID)) {
				ItemSerial i = ItemSerial.Get(SERIALID);
				if (i != null) {
					retval = i.Status.GetValueOrDefault(0) == (short)SerialStatus.Assigned
					&& !String.IsNullOrEmpty(i.CribBin)
					&& STATION.CribOf(i.CribBin)!= Crib;
				}
			}
			return retval;
		}
		public override string ToString() {
			// Builds a label from whichever identifiers are present, each followed by a space;
			// with none set it returns an empty string.
			StringBuilder sb = new StringBuilder();
			// CRIBBIN is preferred, and SERIALIDCRIBBIN is shown under the same label only when
			// CRIBBIN is empty, so at most one bin appears.
			if (!string.IsNullOrEmpty(this.CRIBBIN)) {
				sb.AppendFormat("CribBin: {0} ", CRIBBIN);
			} else if (!string.IsNullOrEmpty(this.SERIALIDCRIBBIN)) {
				sb.AppendFormat("CribBin: {0} ", SERIALIDCRIBBIN);
			}
			if (!string.IsNullOrEmpty(this.SERIALID)) {
				sb.AppendFormat("Serial ID: {0} ", SERIALID);
			}
			if (!String.IsNullOrEmpty(this.ITEMNUMBER)) {
				// The item part puts a line break between the number and DESCRIPTION1, so this
				// label can span two lines.
				sb.AppendFormat("Item: {0}\r\n{1} ", ITEMNUMBER, DESCRIPTION1);
			}
			if (!string.IsNullOrEmpty(this.EMPLOYEEID)) {
				sb.AppendFormat("Employee: {0} ", EMPLOYEEID);
			}
			return sb.ToString();
		}
		#endregion	// Methods
		#region Constructor:
		/// <summary>
		/// empty constructor keeps VRFIDSTATUS from being created unnecessarily
		/// </summary>
		protected VRFIDSTATUS () {
			// prevent direct creation
		}
		#endregion	// Constructor
		#region custom properties
		/// <summary>
		/// None of these properties has a setter; values reach the fields only through the
		/// IObjectHelper indexer below.
		/// </summary>
		public string RFID { 
			get { 
				return _rFID;}
		}
		public string EMPLOYEEID { 
			get { 
				return _eMPLOYEEID;}
		}
		public string ITEMNUMBER { 
			get { 
				return _iTEMNUMBER;}
		}
		public string SERIALID { 
			get { 
				return _sERIALID;}
		}
		public short? CRIB { 
			get { 
				return _cRIB;}
		}
		public string CRIBBIN { 
			get { 
				return _cRIBBIN;}
		}
		public string LASTEMPLOYEE { 
			get { 
				return _lASTEMPLOYEE;}
		}
		public int? LASTCRIB { 
			get { 
				return _lASTCRIB;}
		}
		public short? STATUS { 
			get { 
				return _sTATUS;}
		}
		public string SERIALIDCRIBBIN { 
			get { 
				return _sERIALIDCRIBBIN;}
		}
		public int? HOMECRIB { 
			get { 
				return _hOMECRIB;}
		}
		public DateTime? LASTTRANSACTION { 
			get { 
				return _lASTTRANSACTION;}
		}
		public int? READCOUNT { 
			get { 
				return _rEADCOUNT;}
		}
		public int? SERIALSTATUS { 
			get { 
				return _sERIALSTATUS;}
		}
		/// <summary>
		/// Marks RFIDNO as the primary key and not an identity column for data-binding consumers.
		/// </summary>
		[System.ComponentModel.DataObjectField(true,false)]
		public int RFIDNO { 
			get { 
				return _rFIDNO;}
		}
		public int? PARENTRFIDNO { 
			get { 
				return _pARENTRFIDNO;}
		}
		public string DESCRIPTION1 { 
			get { 
				return _dESCRIPTION1;}
		}
		public string DESCRIPTION2 { 
			get { 
				return _dESCRIPTION2;}
		}
		public string LASTEMPLOYEENAME { 
			get { 
				return _lASTEMPLOYEENAME;}
		}
		#endregion	// custom properties
		#region public methods
		/// <summary>
		/// implement GetPrimaryKeyValue of RetrieveBase
		/// </summary>
		public override System.Object GetPrimaryKeyValue() {
			// Returns the key boxed as object; it is the same field that CompareTo uses and
			// GetPrimaryKeyMember names.
			return _rFIDNO;
		}
		#endregion	// public methods
		#region database methods
		#region member properties



		private string _rFID;

		private string _eMPLOYEEID;

		private string _iTEMNUMBER;

		private string _sERIALID;

		private short? _cRIB;

		private string _cRIBBIN;

		private string _lASTEMPLOYEE;

		private int? _lASTCRIB;

		private short? _sTATUS;

		private string _sERIALIDCRIBBIN;

		private int? _hOMECRIB;

		private DateTime? _lASTTRANSACTION;

		private int? _rEADCOUNT;

		private int? _sERIALSTATUS;

		private int _rFIDNO;

		private int? _pARENTRFIDNO;

		private string _dESCRIPTION1;

		private string _dESCRIPTION2;

		private string _lASTEMPLOYEENAME;

		/// <summary>
		/// The returned string must equal both the field name and its indexer case, so renaming
		/// _rFIDNO means changing all three together.
		/// </summary>
		protected override string GetPrimaryKeyMember() {
			return "_rFIDNO";
		}
		#region IObjectHelper
		/// <summary>
		/// This method is used to expose "object" property values. It is 
		/// required for implementation of the IObjectHelper interface.
		/// </summary>
		object IObjectHelper.this[string memberName] { 
			get {
				// Each case string is the exact private field name; any name not listed throws, so
				// a new field needs a case here and in the setter.
				switch(memberName) {
					case "_rFID": return _rFID;
					case "_eMPLOYEEID": return _eMPLOYEEID;
					case "_iTEMNUMBER": return _iTEMNUMBER;
					case "_sERIALID": return _sERIALID;
					case "_cRIB": return _cRIB;
					case "_cRIBBIN": return _cRIBBIN;
					case "_lASTEMPLOYEE": return _lASTEMPLOYEE;
					case "_lASTCRIB": return _lASTCRIB;
					case "_sTATUS": return _sTATUS;
					case "_sERIALIDCRIBBIN": return _sERIALIDCRIBBIN;
					case "_hOMECRIB": return _hOMECRIB;
					case "_lASTTRANSACTION": return _lASTTRANSACTION;
					case "_rEADCOUNT": return _rEADCOUNT;
					case "_sERIALSTATUS": return _sERIALSTATUS;
					case "_rFIDNO": return _rFIDNO;
					case "_pARENTRFIDNO": return _pARENTRFIDNO;
					case "_dESCRIPTION1": return _dESCRIPTION1;
					case "_dESCRIPTION2": return _dESCRIPTION2;
					case "_lASTEMPLOYEENAME": return _lASTEMPLOYEENAME;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
		                
				}
			}
			set {
				//  do not save incoming null values when object is being loaded
				if(value == null  &&  IsLoading) return;

				// Each cast unboxes the incoming object, so its boxed type must match exactly: a
				// boxed int sent for a short? field throws InvalidCastException.
				switch(memberName) {
					case "_rFID":
						_rFID = (string)value;
						break;
					case "_eMPLOYEEID":
						_eMPLOYEEID = (string)value;
						break;
					case "_iTEMNUMBER":
						_iTEMNUMBER = (string)value;
						break;
					case "_sERIALID":
						_sERIALID = (string)value;
						break;
					case "_cRIB":
						_cRIB = (short?)value;
						break;
					case "_cRIBBIN":
						_cRIBBIN = (string)value;
						break;
					case "_lASTEMPLOYEE":
						_lASTEMPLOYEE = (string)value;
						break;
					case "_lASTCRIB":
						_lASTCRIB = (int?)value;
						break;
					case "_sTATUS":
						_sTATUS = (short?)value;
						break;
					case "_sERIALIDCRIBBIN":
						_sERIALIDCRIBBIN = (string)value;
						break;
					case "_hOMECRIB":
						_hOMECRIB = (int?)value;
						break;
					case "_lASTTRANSACTION":
						_lASTTRANSACTION = (DateTime?)value;
						break;
					case "_rEADCOUNT":
						_rEADCOUNT = (int?)value;
						break;
					case "_sERIALSTATUS":
						_sERIALSTATUS = (int?)value;
						break;
					case "_rFIDNO":
						// Outside loading, a null value passes the guard above, and unboxing it to
						// the non-nullable int throws.
						_rFIDNO = (int)value;
						break;
					case "_pARENTRFIDNO":
						_pARENTRFIDNO = (int?)value;
						break;
					case "_dESCRIPTION1":
						_dESCRIPTION1 = (string)value;
						break;
					case "_dESCRIPTION2":
						_dESCRIPTION2 = (string)value;
						break;
					case "_lASTEMPLOYEENAME":
						_lASTEMPLOYEENAME = (string)value;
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
