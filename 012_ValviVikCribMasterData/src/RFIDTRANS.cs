/*
 * Maps one RFID transaction row, keyed by RFIDTransNo: capture date, location, direction, tag
 * count, an XML text payload and up to four image numbers. Every property has an internal setter
 * and a ReadOnly(true) attribute, so outside this assembly the row can only be read. Values
 * normally arrive from Wilson ORMapper through the IObjectHelper indexer, which writes the fields
 * directly. Inside the assembly, a setter raises OnPropertyChanging and OnPropertyChanged only
 * when the value actually differs, and CaptureDate goes through Utilities.StripMilliseconds.
 * RFIDACTIVITY holds a nullable field with the same RFIDTransNo name.
 */
using System;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    #region Main Class

    /// <summary>
    /// RFIDTRANS persitent class.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DataObject(true)]
    public class RFIDTRANS: PersistBase<ValviVik.CribMaster.Data.RFIDTRANS>, IObjectHelper, IComparable<ValviVik.CribMaster.Data.RFIDTRANS>
    {
		#region Private Fields
		
		/// <summary>
		/// Identity key. Its field name string is shared by GetPrimaryKeyMember, the indexer and
		/// the change notifications.
		/// </summary>
		private int _rFIDTransNo;
		/// <summary>
		/// Nullable, so a transaction may have no capture date. StripMilliseconds is applied only
		/// when the value is set through the property.
		/// </summary>
		private System.Nullable<System.DateTime> _captureDate;
		private string _location;
		private string _direction;
		private System.Nullable<int> _tagCount;
		/// <summary>
		/// Stored as a plain string; nothing in this class parses or checks the XML.
		/// </summary>
		private string _xMLText;
		/// <summary>
		/// The four image numbers are independent nullable ints; any of them can be null, and none
		/// depends on another.
		/// </summary>
		private System.Nullable<int> _image1No;
		private System.Nullable<int> _image2No;
		private System.Nullable<int> _image3No;
		private System.Nullable<int> _image4No;

		#endregion
		
		#region Public Properties

		[System.ComponentModel.DataObjectField(true,true)]
		[System.ComponentModel.ReadOnly(true)]
		public int RFIDTransNo
		{
			get{return _rFIDTransNo;}
			internal set
			{
				if (_rFIDTransNo != value){
					OnPropertyChanging("RFIDTransNo", _rFIDTransNo, "_rFIDTransNo");
					_rFIDTransNo = value;
					OnPropertyChanged("RFIDTransNo");
				}
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		public System.Nullable<System.DateTime> CaptureDate
		{
			get{return _captureDate;}
			internal set
			{
				// The change test sees the raw value, and the stripped value is what is stored
				// before OnPropertyChanged fires.
				if (!(System.Object.Equals(_captureDate, value))){
					OnPropertyChanging("CaptureDate", _captureDate, "_captureDate");
					_captureDate = value;
					Utilities.StripMilliseconds(ref _captureDate);
					OnPropertyChanged("CaptureDate");
				}
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		public string Location
		{
			get{return _location;}
			internal set
			{
				if (_location != value){
					OnPropertyChanging("Location", _location, "_location");
					_location = value;
					OnPropertyChanged("Location");
				}
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		public string Direction
		{
			get{return _direction;}
			internal set
			{
				if (_direction != value){
					OnPropertyChanging("Direction", _direction, "_direction");
					_direction = value;
					OnPropertyChanged("Direction");
				}
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		public System.Nullable<int> TagCount
		{
			get{return _tagCount;}
			internal set
			{
				// Boxed nullable comparison: null to null is no change, but null to 0 is a change,
				// so setting TagCount from null to 0 raises both notifications.
				if (!(System.Object.Equals(_tagCount, value))){
					OnPropertyChanging("TagCount", _tagCount, "_tagCount");
					_tagCount = value;
					OnPropertyChanged("TagCount");
				}
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		public string XMLText
		{
			get{return _xMLText;}
			internal set
			{
				if (_xMLText != value){
					OnPropertyChanging("XMLText", _xMLText, "_xMLText");
					_xMLText = value;
					OnPropertyChanged("XMLText");
				}
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		public System.Nullable<int> Image1No
		{
			get{return _image1No;}
			internal set
			{
				if (!(System.Object.Equals(_image1No, value))){
					OnPropertyChanging("Image1No", _image1No, "_image1No");
					_image1No = value;
					OnPropertyChanged("Image1No");
				}
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		public System.Nullable<int> Image2No
		{
			get{return _image2No;}
			internal set
			{
				if (!(System.Object.Equals(_image2No, value))){
					OnPropertyChanging("Image2No", _image2No, "_image2No");
					_image2No = value;
					OnPropertyChanged("Image2No");
				}
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		public System.Nullable<int> Image3No
		{
			get{return _image3No;}
			internal set
			{
				if (!(System.Object.Equals(_image3No, value))){
					OnPropertyChanging("Image3No", _image3No, "_image3No");
					_image3No = value;
					OnPropertyChanged("Image3No");
				}
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		public System.Nullable<int> Image4No
		{
			get{return _image4No;}
			internal set
			{
				if (!(System.Object.Equals(_image4No, value))){
					OnPropertyChanging("Image4No", _image4No, "_image4No");
					_image4No = value;
					OnPropertyChanged("Image4No");
				}
			}
		}

		#endregion
		
		#region Constructors for startTracking and non-startTracking

		protected RFIDTRANS() {} // Used by ORM Data Source
		/// <summary>
		/// Public constructor for new transactions; startTracking is handed to PersistBase
		/// unchanged.
		/// </summary>
		public RFIDTRANS (bool startTracking) : base(startTracking) { }

		#endregion

		#region GetPrimaryKeyValue and GetPrimaryKeyMember
		
		public override object GetPrimaryKeyValue()
		{
			return this._rFIDTransNo;
		}
		
		/// <summary>
		/// Must return the exact field name used as a case label in the indexer below, since both
		/// refer to the same member by string.
		/// </summary>
		protected override string GetPrimaryKeyMember()
		{
			return "_rFIDTransNo";
		}

        #endregion

        #region IObjectHelper impelementation

        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_rFIDTransNo": return _rFIDTransNo;
                    case "_captureDate": return _captureDate;
                    case "_location": return _location;
                    case "_direction": return _direction;
                    case "_tagCount": return _tagCount;
                    case "_xMLText": return _xMLText;
                    case "_image1No": return _image1No;
                    case "_image2No": return _image2No;
                    case "_image3No": return _image3No;
                    case "_image4No": return _image4No;
                    default: throw new Exception(string.Format("Mapping: {0} Get is missing member case {1}", "IObjectHelper", memberName));
                }
            }
            set
            {
                // The guard comes first, so during a load NULL columns leave fields untouched and
                // the casts, including the int cast for _rFIDTransNo, are not reached.
                if (value == null && IsLoading == true) return; // Reading database NULL value, no need to set default member value
                switch (memberName)
                {
                    case "_rFIDTransNo": _rFIDTransNo = (int)value; break;
                    case "_captureDate": _captureDate = (System.Nullable<System.DateTime>)value; break;
                    case "_location": _location = (string)value; break;
                    case "_direction": _direction = (string)value; break;
                    case "_tagCount": _tagCount = (System.Nullable<int>)value; break;
                    case "_xMLText": _xMLText = (string)value; break;
                    case "_image1No": _image1No = (System.Nullable<int>)value; break;
                    case "_image2No": _image2No = (System.Nullable<int>)value; break;
                    case "_image3No": _image3No = (System.Nullable<int>)value; break;
                    case "_image4No": _image4No = (System.Nullable<int>)value; break;
                    // A name that is not one of the ten fields throws with the name in the
                    // message, so adding a column means adding both a get case and a set case.
                    default: throw new Exception(string.Format("Mapping: {0} Set is missing member case {1}", "IObjectHelper", memberName));
                }
            }
        }
        #endregion
        
        /// <summary>
        /// Compares keys only; for example, transaction 40 against 41 gives -1, so sorting a list
        /// of these orders it by RFIDTransNo ascending.
        /// </summary>
        public int CompareTo(ValviVik.CribMaster.Data.RFIDTRANS other)
        {
            if(this._rFIDTransNo == other._rFIDTransNo)
            {
                return 0;
            }
            else if(this._rFIDTransNo > other._rFIDTransNo)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }        
    }
	#endregion
}
