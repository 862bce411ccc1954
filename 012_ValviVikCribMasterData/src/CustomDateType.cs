/*
 * Holds a read-only lookup record for date range types: a number key, a description and a nullable
 * scheduling flag byte. The setters are internal and the ORMapper fills the fields through the
 * string-keyed indexer. ToNameValuePair wraps the record under its number for name/value lists.
 * Referential integrity rules declare CustomDateRange and ReportSchedule rows that refer to a
 * type, with the Cascade rule.
 */
using System;
using System.ComponentModel;

using Csla;
using Csla.Validation;
using ValviVik.CribMaster.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data
{
	[Serializable()]	
    [DataObject(true)]
	public class CustomDateType : PersistBase<CustomDateType>, Wilson.ORMapper.IObjectHelper, Csla.WORMapper.INameValueBase<int, CustomDateType>, IComparable<CustomDateType>
	{
        #region Data Access
        #endregion

        #region Business Methods				
            /// <summary>
            /// Whatever displays the object shows its description, or null if none has been loaded.
            /// </summary>
            public override string ToString()
            {
                return this.TypeDescription;
            }
            #region Compare / Hash / Equality				
                /// <summary>
                /// Orders types by number only, so types 3 and 3 give 0 and types 2 against 3 give
                /// -1.
                /// </summary>
                public int CompareTo(CustomDateType other)
                {

                    // Sort order
                    if (_customDateTypeNo== other._customDateTypeNo) return 0;
                    if (_customDateTypeNo > other._customDateTypeNo) return 1;

                    // The only other possibility
                    return -1;
                }
            #endregion

        // Always need a unique key and name
        [DataObjectField(true, true)]
        [ReadOnly(true)]
        public Int32 CustomDateTypeNo
        {
            get { return _customDateTypeNo; }
            internal set
            {
                if (_customDateTypeNo != value)
                {
                    OnPropertyChanging("CustomDateTypeNo", _customDateTypeNo, "_customDateTypeNo");
                    _customDateTypeNo = value;
                    this.OnPropertyChanged("CustomDateTypeNo");
                }
            }
        }
        
              
        [ReadOnly(true)]
        public String TypeDescription
        {
            get
            {
                return _typeDescription;
            }
            internal set
            {
                if (_typeDescription != value)
                {
                    OnPropertyChanging("TypeDescription", _typeDescription, "_typeDescription");
                    _typeDescription = value;
                    this.OnPropertyChanged("TypeDescription");
                }
            }
        }
        
              
        /// <summary>
        /// CustomDateRange.AllowRptScheduling reads this byte and treats only 1 as true.
        /// </summary>
        [ReadOnly(true)]
        public Byte? AllowRptScheduling
        {
            get
            {
                return _allowRptScheduling;
            }
            internal set
            {
                if (_allowRptScheduling != value)
                {
                    OnPropertyChanging("AllowRptScheduling", _allowRptScheduling, "_allowRptScheduling");
                    _allowRptScheduling = value;
                    this.OnPropertyChanged("AllowRptScheduling");
                }
            }
        }
              
        #endregion
		#region Business Rules
        #region Referential Integrity Rules
        
        /// <summary>
        /// Declares two dependent tables: CustomDateRange rows refer to a type through RangeType,
        /// and ReportSchedule rows through CustomDateType. Both use the Cascade integrity rule.
        /// </summary>
        private static void AddClassReferentialIntegrityRules()
        {
            IMPLEMENT_RELATEDTABLEEX("CustomDateRange", "RangeType", Csla.WORMapper.Util.IntegrityRule.Cascade);
            IMPLEMENT_RELATEDTABLEEX("ReportSchedule", "CustomDateType", Csla.WORMapper.Util.IntegrityRule.Cascade);
        }
        
        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }
        #endregion

        
        #endregion
        #region Custom Methods

        /// <summary>
        /// Pairs the whole object with its own number as the key, so a list lookup by number
        /// returns the full type, description and flag included.
        /// </summary>
        public NameValueListBase<Int32, CustomDateType>.NameValuePair ToNameValuePair()
        {
            return new NameValueListBase<int, CustomDateType>.NameValuePair(this.CustomDateTypeNo, this);
        }

        #endregion
        #region Object Factory Methods
        protected CustomDateType(){}
                
                /// <summary>
        /// Initializes a new CustomDateType object with the supplied initial
        /// parameters 
        /// </summary>
		public CustomDateType(Boolean startTracking)
			: base(startTracking)
		{
			/* Do not add any specified code in this constructor.  This constructor is used to fetch data from
            the database. If any specified code is added to this constructor it will be executed each time the
            object is fetched from persistent storage. Instead add the intended code to the default constructor
            (the one without parameters).*/
        }

		public override object GetPrimaryKeyValue()
		{
			return _customDateTypeNo;
		}
		
		protected override string GetPrimaryKeyMember()
		{
			return "_customDateTypeNo";
		}
		#endregion
		#region Field Declaration
		private Int32 _customDateTypeNo;
		private String _typeDescription;
		private Byte? _allowRptScheduling;
		#endregion
		#region Persistance Methods
        #region Object Life

        #endregion
		#region Mapping Methods
		/// <summary>
		/// Maps the three field names used by the ORMapper straight to the fields, and throws on
		/// any other name.
		/// </summary>
		object Wilson.ORMapper.IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{

					case "_customDateTypeNo":
						return _customDateTypeNo;
					case "_typeDescription":
						return _typeDescription;
					case "_allowRptScheduling":
						return _allowRptScheduling;

					default:
						throw new System.Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}",memberName));
				}
			}
			set
			{
				// A null value during loading leaves the field as it is. Outside loading, null for
				// the number key throws when it is unboxed to Int32.
				if (value == null && IsLoading) return; 
				switch (memberName)
				{

					case "_customDateTypeNo":
						_customDateTypeNo = (Int32)value;
                        break;
                        
					case "_typeDescription":
						_typeDescription = (String)value;
                        break;
                        
					case "_allowRptScheduling":
						_allowRptScheduling = (Byte?)value;
                        break;

                    default:
						throw new System.Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}",memberName));
				}
			}
		}
		
		#endregion
		#endregion
    }
}
