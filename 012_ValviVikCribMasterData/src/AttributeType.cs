using System;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Persisted type keyed by AttributeTypeNo; AttributeDef rows refer to it through
	/// AttributeTypeNo, so a row still in use cannot be deleted.
	/// </summary>
	[Serializable]
	[DatabaseKey("CNS")]
	[System.ComponentModel.DataObject(true)]
	public class AttributeType : PersistBase<AttributeType>, INameValueBase<byte, string>, IObjectHelper, IComparable<AttributeType>
	{
		static AttributeType()
		{
			// Set once per closed type, before any instance exists, so every AttributeType maps to
			// the CNS schema.
			_SchemaCategory = SchemaCategory.CNS;
		}

		/// <summary>
		/// Enum members take 0 to 3 in order, matching the integer constants below; renumbering
		/// either one breaks the match with stored values.
		/// </summary>
		public enum Types : byte {
			Text = 0,
			Integer,
			Decimal,
			Fraction
		}

		// public values corresponding to the compound type values from the RF3.ATTRIBUTETYPE table
		public const int ATTRIBUTE_TYPE_TEXT = 0;
		public const int ATTRIBUTE_TYPE_INTEGER = 1;
		public const int ATTRIBUTE_TYPE_DECIMAL = 2;
		public const int ATTRIBUTE_TYPE_FRACTION = 3;

		private static void AddClassReferentialIntegrityRules()
		{
			// Blocks deleting an AttributeType while any AttributeDef row still holds its number
			// in AttributeTypeNo.
			IMPLEMENT_RELATEDTABLEEX("AttributeDef", "AttributeTypeNo", IntegrityRule.CannotDelete);
		}

		// add in the referential integrity rules so that this class can take care of itself...
		protected override void AddReferentialIntegrityRules()
		{
			// add in the class-name referential integrity rules:
			AddClassReferentialIntegrityRules();
		}

		#region 	Data Properties and Fields

		// fields...
		private byte _attributeTypeNo;
		private string _attributeTypeName;

		// public properties...
		/// <summary> 
		/// An 8 bit unsigned number that identifies the compound type
		/// </summary>
		[System.ComponentModel.DataObjectField(true, false)]
		[System.ComponentModel.ReadOnly(true)]
		public byte AttributeTypeNo
		{
			get { return _attributeTypeNo; }
			internal set
			{
				// Only a real change raises the change events, so assigning the same value leaves
				// the object clean.
				if (_attributeTypeNo !=  value )
				{
					OnPropertyChanging("AttributeTypeNo", _attributeTypeNo, "_attributeTypeNo");
					_attributeTypeNo = value;
					OnPropertyChanged("AttributeTypeNo");
				}
			}
		}

		/// <summary> 
		/// A string identifying a especific compound type. It is used to add flexibility to the system. 
		/// </summary>
		[System.ComponentModel.ReadOnly(true)]
		public string AttributeTypeName
		{
			get { return _attributeTypeName; }
			internal set
			{
				if (_attributeTypeName !=  value )
				{
					OnPropertyChanging("AttributeTypeName", _attributeTypeName, "_attributeTypeName");
					_attributeTypeName = value;
					OnPropertyChanged("AttributeTypeName");
				}
			}
		}

		#endregion // Data Properties


		#region 	Constructors

		/// <summary>
		/// Please use factory methods to instantiate
		/// </summary>
		protected AttributeType(){}
	

		#endregion // Constructors

		/// <summary>
		/// Gets the value of the primary key property.
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			return _attributeTypeNo;
		}
	
		/// <summary>
		/// Gets the name or names of the member vars used as the primary key, mostly for reporting
		/// </summary>
		protected override string GetPrimaryKeyMember()
		{
			return "_attributeTypeNo";
		}


		#region INameValueBase Members

		/// <summary>
		/// Used to fill name-value lists such as drop-downs, with the number as key and the name as
		/// display text.
		/// </summary>
		NameValueListBase<byte, string>.NameValuePair INameValueBase<byte,string>.ToNameValuePair()
		{
			return new NameValueListBase<byte, string>.NameValuePair(_attributeTypeNo, _attributeTypeName);
		}

		#endregion

		#region IObjectHelper Members

		/// <summary>
		/// Mapper access by field name; every case string must match the private field name
		/// exactly, or the default throws.
		/// </summary>
		object IObjectHelper.this[string memberName] 
		{
			get 
			{ 
				switch (memberName)
				{

					case "_attributeTypeNo":
						return _attributeTypeNo;

					case "_attributeTypeName":
						return _attributeTypeName;

				default:
					throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));			}					}
			set 
			{ 
			// A null from the database while loading leaves the field at its default instead of
			// failing the byte cast.
			if (value == null && IsLoading) return;
				switch (memberName) {

					case "_attributeTypeNo":
						_attributeTypeNo = (byte)value;
						break;

					case "_attributeTypeName":
						_attributeTypeName = (string)value;
						break;

					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));			
				}
			}
		}


		#endregion

		#region IComparable<AttributeType> Members


		public int CompareTo(AttributeType other)
		{
			// Orders by AttributeTypeNo only; a null argument throws NullReferenceException.
			if (_attributeTypeNo == other._attributeTypeNo) return 0;
			else if (_attributeTypeNo > other._attributeTypeNo) return 1;
			return -1;
		}

		#endregion
	}
}
