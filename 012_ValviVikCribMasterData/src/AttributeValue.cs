using System;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// One attribute value for one crib item and one attribute definition, held as text with an
	/// optional decimal form.
	/// </summary>
	[Serializable]
	[DatabaseKey("CNS")]
	[System.ComponentModel.DataObject(true)]
	public class AttributeValue : PersistBase<AttributeValue>, IObjectHelper, IComparable<AttributeValue>
	{
		static AttributeValue()
		{
			_SchemaCategory = SchemaCategory.CNS;
		}

		#region 	Factory Methods and Overrides
		#region		Factory Methods

		/// <summary>
		/// The item comes back marked clean, so filling only the two keys does not count as an edit
		/// needing a save.
		/// </summary>
		internal static AttributeValue CreateChild(int? CINo, int AttributeDefNo)
		{
			var item = CreateChild();
			item.AttributeCINo = CINo;
			item.AttributeDefNo = AttributeDefNo;
			// Must follow the two assignments, since each of them marks the object dirty.
			item.MarkClean();
			return item;
		}

		#endregion		//Factory Methods

		#region		Factory Overrides
		

		/// <summary>
		/// contains business rules for this business object.
		/// </summary>
		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			
		}


		public override void Update(TransactionContext transaction)
		{
			// Null and 0 both fail here; a value must point at a real crib item and definition
			// before it is saved.
			if (AttributeCINo.GetValueOrDefault(0) == 0)
				throw new ArgumentNullException("AttributeCINo");
			if (AttributeDefNo.GetValueOrDefault(0) == 0)
				throw new ArgumentNullException("AttributeDefNo");
			// Reached only after both keys have passed the checks above.
			base.Update (transaction);
		}

		#endregion		//Factory Overrides
		#endregion 	//Factory Methods and Overrides

		private static void AddClassReferentialIntegrityRules()
		{
			// no rules defined so far
		}


		#region 	Data Properties and Fields

		// fields...
		private int _attributeValueNo;
		/// <summary>
		/// Nullable so a new object can exist before its keys are known; Update still rejects null.
		/// </summary>
		private int? _attributeDefNo;
		private int? _attributeCINo;
		private string _cValue;
		private decimal? _fValue;
		/// <summary>
		/// Nullable in the object even though the comment below describes the column as NOT NULL.
		/// </summary>
		private bool? _ovrFValue;

		// public properties...
		/// <summary> 
		/// A surrogate key uniquely identifying an attribute-value relationship.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		[System.ComponentModel.ReadOnly(true)]
		public int AttributeValueNo
		{
			get { return _attributeValueNo; }
			internal set
			{
				if (_attributeValueNo !=  value )
				{
					OnPropertyChanging("AttributeValueNo", _attributeValueNo, "_attributeValueNo");
					_attributeValueNo = value;
					OnPropertyChanged("AttributeValueNo");
				}
			}
		}

		/// <summary> 
		/// A reference to the AttributeDef table identifying the attribute being defined.
		/// </summary>
		public int? AttributeDefNo
		{
			get { return _attributeDefNo; }
			set
			{
				if (_attributeDefNo !=  value )
				{
					OnPropertyChanging("AttributeDefNo", _attributeDefNo, "_attributeDefNo");
					_attributeDefNo = value;
					OnPropertyChanged("AttributeDefNo");
				}
			}
		}

		/// <summary> 
		/// Optional. A reference to the CribItem table.
		/// </summary>
		public int? AttributeCINo
		{
			get { return _attributeCINo; }
			set
			{
				if (_attributeCINo !=  value )
				{
					OnPropertyChanging("AttributeCINo", _attributeCINo, "_attributeCINo");
					_attributeCINo = value;
					OnPropertyChanged("AttributeCINo");
				}
			}
		}

		/// <summary> 
		/// Value of the attribute for which this record is defined. Note that this value is always expressed as a string.
		/// </summary>
		public string CValue
		{
			get { return _cValue; }
			set
			{
				if (_cValue !=  value )
				{
					OnPropertyChanging("CValue", _cValue, "_cValue");
					_cValue = value;
					OnPropertyChanged("CValue");
				}
			}
		}

		/// <summary> 
		/// Attribute value expressed in floating point when this makes sense.
		/// </summary>
		public decimal? FValue
		{
			get { return _fValue; }
			set
			{
				if (_fValue !=  value )
				{
					OnPropertyChanging("FValue", _fValue, "_fValue");
					_fValue = value;
					OnPropertyChanged("FValue");
				}
			}
		}

		/// <summary> 
		/// Indicates that the user wants to override the default FValue as determined by the AttributeValue. This allows the PR to set a
		/// default FValue but the user can override within its set of relations. Also, this allows us to have a null value in the database
		/// for FValue and still keep NOT NULL in the databsase for OvrFValue. This is based on the fact that not all Attribute Values have
		/// a default FValue (e.g. BARCODESET's FValue = CIAttributeValue.FValue * ALS.FValue, which will be undeterminable).
		/// 
		/// </summary>
		public bool? OvrFValue
		{
			get { return _ovrFValue; }
			set
			{
				if (_ovrFValue !=  value )
				{
					OnPropertyChanging("OvrFValue", _ovrFValue, "_ovrFValue");
					_ovrFValue = value;
					OnPropertyChanged("OvrFValue");
				}
			}
		}

		#endregion // Data Properties


		#region 	Constructors

		/// <summary>
		/// Please use factory methods to instantiate
		/// </summary>
		protected AttributeValue(){}
	
		/// <summary>
		/// Alternate contructor to allow bypassing initial state setting
		/// </summary>
		public AttributeValue(bool startTracking) : base(startTracking) { }

		#endregion // Constructors

		/// <summary>
		/// Gets the value of the primary key property.
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			return _attributeValueNo;
		}
	
		/// <summary>
		/// Gets the name or names of the member vars used as the primary key, mostly for reporting
		/// </summary>
		protected override string GetPrimaryKeyMember()
		{
			return "_attributeValueNo";
		}

		#region IObjectHelper Members

		/// <summary>
		/// Case strings must match field names exactly; a name with no case throws instead of being
		/// skipped.
		/// </summary>
		object IObjectHelper.this[string memberName] 
		{
			get 
			{ 
				switch (memberName)
				{

					case "_attributeValueNo":
						return _attributeValueNo;

					case "_attributeDefNo":
						return _attributeDefNo;

					case "_attributeCINo":
						return _attributeCINo;

					case "_cValue":
						return _cValue;

					case "_fValue":
						return _fValue;

					case "_ovrFValue":
						return _ovrFValue;

				default:
					throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));			}					}
			set 
			{ 
			// While loading, a null column leaves the field untouched; outside loading, null is
			// cast and stored.
			if (value == null && IsLoading) return;
				switch (memberName) {

					case "_attributeValueNo":
						// Unboxing cast: the stored value must be exactly an int, or the
						// assignment throws InvalidCastException.
						_attributeValueNo = (int)value;
						break;

					case "_attributeDefNo":
						_attributeDefNo = (int?)value;
						break;

					case "_attributeCINo":
						_attributeCINo = (int?)value;
						break;

					case "_cValue":
						_cValue = (string)value;
						break;

					case "_fValue":
						_fValue = (decimal?)value;
						break;

					case "_ovrFValue":
						_ovrFValue = (bool?)value;
						break;

					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));			
				}
			}
		}

		#endregion		// IObjectHelper members

		#region IComparable<AttributeValue> Members

		/// <summary>
		/// Orders by the surrogate key, not by value; unsaved items that share the same default key
		/// compare equal.
		/// </summary>
		public int CompareTo(AttributeValue other)
		{
			if (_attributeValueNo == other._attributeValueNo) return 0;
			else if (_attributeValueNo > other._attributeValueNo) return 1;
			return -1;
		}

		#endregion
	}
}
