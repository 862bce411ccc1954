using System;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// One entry in a selectable list of values for an attribute definition, placed by AVLSequence.
	/// </summary>
	[Serializable]
	[DatabaseKey("CNS")]
	[System.ComponentModel.DataObject(true)]
	public class AttributeValueList : PersistBase<AttributeValueList>, ISequence, IObjectHelper, IComparable<AttributeValueList>
	{
		static AttributeValueList()
		{
			_SchemaCategory = SchemaCategory.CNS;
		}

		#region 	Factory Methods and Overrides
		#region		Factory Constructors

		protected override void DataPortal_Create()
		{
			base.DataPortal_Create();
		}

		#endregion		//Factory Constructors
		#region		Factory Overrides
		

		/// <summary>
		/// When attached to a parent, an entry without a sequence is placed at the end of its
		/// definition's list.
		/// </summary>
		public override void OnNewParent(Csla.Core.IParent parent)
		{
			base.OnNewParent(parent);
			// A sequence the caller has already set, even 0, is kept as it is.
			if (! AVLSequence.HasValue) // if the user hasn't set this property ...
			{ // determine the next key value based on the count of items in the collection
				// Only an AttributeDef base object supplies the count; under any other base object
				// the sequence stays null.
				var attributeDef = GetBaseObject() as AttributeDef;
				if (attributeDef != null)
					AVLSequence = attributeDef.AttributeValueListList.Count + 1;
			}
		}


		#endregion		//Factory Overrides
		#endregion 	//Factory Methods and Overrides

		private static void AddClassReferentialIntegrityRules()
		{
			// no rules defined so far
		}


		#region 	Data Properties and Fields

		// fields...
		private int _attributeValueListNo;
		private int _aVLAttributeDefNo;
		private string _aVLText;
		private string _aVLAbbreviation;
		private int? _aVLSequence;
		private decimal? _aVLFValue;
		private bool? _aVLOvrFValue;

		// public properties...
		/// <summary> 
		/// A surrogate key uniquely identifying an attribute-value relationship.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		[System.ComponentModel.ReadOnly(true)]
		public int AttributeValueListNo
		{
			get { return _attributeValueListNo; }
			internal set
			{
				if (_attributeValueListNo !=  value )
				{
					OnPropertyChanging("AttributeValueListNo", _attributeValueListNo, "_attributeValueListNo");
					_attributeValueListNo = value;
					OnPropertyChanged("AttributeValueListNo");
				}
			}
		}

		public int AVLAttributeDefNo
		{
			get { return _aVLAttributeDefNo; }
			set
			{
				if (_aVLAttributeDefNo !=  value )
				{
					OnPropertyChanging("AVLAttributeDefNo", _aVLAttributeDefNo, "_aVLAttributeDefNo");
					_aVLAttributeDefNo = value;
					OnPropertyChanged("AVLAttributeDefNo");
				}
			}
		}

		/// <summary> 
		/// The full string associated with the value list entry.
		/// </summary>
		[DisplayColumn("Full Text", 0)]
		public string AVLText
		{
			get { return _aVLText; }
			set
			{
				if (_aVLText !=  value )
				{
					OnPropertyChanging("AVLText", _aVLText, "_aVLText");
					_aVLText = value;
					OnPropertyChanged("AVLText");
				}
			}
		}

		/// <summary> 
		/// An abbreviated form of the full value list string.
		/// </summary>
		[DisplayColumn("Abbreviation", 1)]
		public string AVLAbbreviation
		{
			get { return _aVLAbbreviation; }
			set
			{
				if (_aVLAbbreviation !=  value )
				{
					OnPropertyChanging("AVLAbbreviation", _aVLAbbreviation, "_aVLAbbreviation");
					_aVLAbbreviation = value;
					OnPropertyChanged("AVLAbbreviation");
				}
			}
		}

		/// <summary> 
		/// Indicates the position of the value list entry in the value list. This allows the value list to be built from top to bottom. 
		/// Otherwise, it would be arranged in alphabetical order.
		/// </summary>
		[DisplayColumn("Sequence", 4)]
		public int? AVLSequence
		{
			get { return _aVLSequence; }
			set
			{
				if (_aVLSequence !=  value )
				{
					OnPropertyChanging("AVLSequence", _aVLSequence, "_aVLSequence");
					_aVLSequence = value;
					OnPropertyChanged("AVLSequence");
				}
			}
		}

		/// <summary> 
		/// The decimal equivalent of the value list entry, if applicable. This is used when the attribute type is either fractional or
		/// decimal. In the latter, it is the same as the text string. For fractions, the number type is 3/4" and the decimal equivalent
		/// would be .750.
		/// </summary>
		[DisplayColumn("Decimal Equiv.", 2)]
		public decimal? AVLFValue
		{
			get { return _aVLFValue; }
			set
			{
				if (_aVLFValue !=  value )
				{
					OnPropertyChanging("AVLFValue", _aVLFValue, "_aVLFValue");
					_aVLFValue = value;
					OnPropertyChanged("AVLFValue");
				}
			}
		}

		/// <summary> 
		/// Indicates that the user wants to override the default AVLFValue as determined by the value list element. This allows the PR to set a
		/// default AVLFValue but the user can override within its set of relations. Also, this allows us to have a null value in the database
		/// for AVLFValue and still keep NOT NULL in the databsase for AVLOvrFValue.
		/// </summary>
		[DisplayColumn("Override", 3)]
		public bool? AVLOvrFValue
		{
			get { return _aVLOvrFValue; }
			set
			{
				if (_aVLOvrFValue !=  value )
				{
					OnPropertyChanging("AVLOvrFValue", _aVLOvrFValue, "_aVLOvrFValue");
					_aVLOvrFValue = value;
					OnPropertyChanged("AVLOvrFValue");
				}
			}
		}

		#endregion // Data Properties


		#region 	Constructors

		/// <summary>
		/// Please use factory methods to instantiate
		/// </summary>
		protected AttributeValueList(){}
	
		/// <summary>
		/// Alternate contructor to allow bypassing initial state setting
		/// </summary>
		public AttributeValueList(bool startTracking) : base(startTracking) { }

		#endregion // Constructors

		#region ISequence Members

		int ISequence.Sequence
		{
			// A null sequence reads as 0, so unsequenced entries sort ahead of numbered ones.
			get { return this.AVLSequence.GetValueOrDefault(); }
			// Writing through the interface always stores a value, so a null sequence cannot be
			// set this way.
			set { this.AVLSequence = value; }
		}

		#endregion

		/// <summary>
		/// Gets the value of the primary key property.
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			return _attributeValueListNo;
		}
	
		/// <summary>
		/// Gets the name or names of the member vars used as the primary key, mostly for reporting
		/// </summary>
		protected override string GetPrimaryKeyMember()
		{
			return "_attributeValueListNo";
		}

		#region IObjectHelper Members

		object IObjectHelper.this[string memberName] 
		{
			get 
			{ 
				switch (memberName)
				{

					case "_attributeValueListNo":
						return _attributeValueListNo;

					case "_aVLAttributeDefNo":
						return _aVLAttributeDefNo;

					case "_aVLText":
						return _aVLText;

					case "_aVLAbbreviation":
						return _aVLAbbreviation;

					case "_aVLSequence":
						return _aVLSequence;

					case "_aVLFValue":
						return _aVLFValue;

					case "_aVLOvrFValue":
						return _aVLOvrFValue;

				default:
					throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));			}					}
			set 
			{ 
			// A null column while loading leaves the field as it is; for _aVLAttributeDefNo this
			// keeps 0.
			if (value == null && IsLoading) return;
				switch (memberName) {

					case "_attributeValueListNo":
						_attributeValueListNo = (int)value;
						break;

					case "_aVLAttributeDefNo":
						// This field is not nullable, so a null arriving outside loading fails the
						// cast.
						_aVLAttributeDefNo = (int)value;
						break;

					case "_aVLText":
						_aVLText = (string)value;
						break;

					case "_aVLAbbreviation":
						_aVLAbbreviation = (string)value;
						break;

					case "_aVLSequence":
						_aVLSequence = (int?)value;
						break;

					case "_aVLFValue":
						_aVLFValue = (decimal?)value;
						break;

					case "_aVLOvrFValue":
						_aVLOvrFValue = (bool?)value;
						break;

					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));			
				}
			}
		}

		#endregion		// IObjectHelper members

		#region IComparable<AttributeValueList> Members

		/// <summary>
		/// Compares the primary key, not AVLSequence; display order comes from the sequence
		/// instead.
		/// </summary>
		public int CompareTo(AttributeValueList other)
		{
			if (_attributeValueListNo == other._attributeValueListNo) return 0;
			else if (_attributeValueListNo > other._attributeValueListNo) return 1;
			return -1;
		}

		#endregion
	}
}
