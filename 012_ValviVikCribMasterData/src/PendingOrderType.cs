/*
 * Represents one row of a lookup of pending-order types: a numeric key and a description, loaded
 * and saved through the PersistBase mapping layer. The mapper reads and writes the two fields by
 * name through the IObjectHelper indexer, while the public properties are read-only outside the
 * assembly and raise change notifications. ToNameValuePair turns a row into a short-keyed pair for
 * name/value lists, and the Types enum gives code names to the key values, including two aliases.
 * A referential integrity rule ties the type to the PendingOrder table.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
	[Serializable]
	[DataObject(true)]
	public class PendingOrderType : PersistBase<PendingOrderType>, INameValueBase<short, string>, IObjectHelper, IComparable<PendingOrderType>
	{
		#region Fields

		private int _pendingOrderTypeNo;
		private string _pendingOrderTypeDescription;

		#endregion
		#region Constructors
		protected PendingOrderType() { /* required by Csla */ }

		#endregion

		#region INameValueBase and Misc Support

		public NameValueListBase<short, string>.NameValuePair ToNameValuePair()
		{
			// The pair key is the int key cast to short, so list lookups use short values; for
			// example, type 7 becomes (short)7.
			return new NameValueListBase<short, string>.NameValuePair((short)_pendingOrderTypeNo, _pendingOrderTypeDescription);
		}

		/// <summary>
		/// Replenish and Purchasing are aliases that equal Auto and Temp, so a switch over this
		/// enum cannot have separate cases for an alias and its target.
		/// </summary>
		public enum Types : int
		{
			Auto = 0,
			Manual = 1,
			Temp = 2,
			OffSiteAvailable = 3,
			NoMoreTransfers = 4,
			OpenTransfer = 5,
			Pending = 6,
			PendingOrder = 7,
			// the bin's own replenishment order
			Replenish = Auto,
			// the purchasing screen's own rows of its batch, dropped when the screen closes
			Purchasing = Temp,
			// New values.
			Unspecified = 8,
			Purchase = 9
		}

		/// <summary>
		/// Registers a Restrict rule between the PendingOrder table and its PendingOrderType
		/// column; the override of AddReferentialIntegrityRules below is what hands it to the
		/// persistence base.
		/// </summary>
		private static void AddClassReferentialIntegrityRules()
		{
			WORMapperBusinessBase<PendingOrderType>.IMPLEMENT_RELATEDTABLEEX("PendingOrder", "PendingOrderType", IntegrityRule.Restrict);
		}
		#endregion
		#region ToString
		#endregion
		#region Validation Rules



		#endregion
		#region Persistence Support

		#region AddReferentialIntegrityRules

		protected override void AddReferentialIntegrityRules()
		{
			AddClassReferentialIntegrityRules();
		}
		#endregion

		#endregion
		#region Properties and Methods

		#region Properties

			[DataObjectField(true, false), ReadOnly(true)]
			public int PendingOrderTypeNo
			{
				get {	return _pendingOrderTypeNo;		}
				internal set
				{
					// Change events fire only on a real change; assigning the same number does
					// nothing.
					if (_pendingOrderTypeNo != value)
					{
						OnPropertyChanging("PendingOrderTypeNo", _pendingOrderTypeNo, "_pendingOrderTypeNo");
						_pendingOrderTypeNo = value;
						OnPropertyChanged("PendingOrderTypeNo");
					}
				}
			}
									
			[ReadOnly(true)]
			public string PendingOrderTypeDescription
			{
				get {	return _pendingOrderTypeDescription;		}
				internal set
				{
					if (_pendingOrderTypeDescription != value)
					{
						OnPropertyChanging("PendingOrderTypeDescription", _pendingOrderTypeDescription, "_pendingOrderTypeDescription");
						_pendingOrderTypeDescription = value;
						OnPropertyChanged("PendingOrderTypeDescription");
					}
				}
			}
						

		#endregion
		#region IdentityFunctions

		public override object GetPrimaryKeyValue()	{ return _pendingOrderTypeNo;		}

		protected override string GetPrimaryKeyMember() { return "_pendingOrderTypeNo"; }
			
		#endregion
		#region IObjectHelper Members
	
		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_pendingOrderTypeNo":	return _pendingOrderTypeNo;
					case "_pendingOrderTypeDescription":	return _pendingOrderTypeDescription;
					default:
						throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{
				// While loading, a database null leaves the field at its default instead of
				// failing the (int) cast below.
				if (value == null && IsLoading) return;
				switch (memberName)
				{
					case "_pendingOrderTypeNo":	_pendingOrderTypeNo = (int)value; break;
					case "_pendingOrderTypeDescription":	_pendingOrderTypeDescription = (string)value; break;
					default:
						throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

		public int CompareTo(PendingOrderType other)
		{
			// Orders rows by key ascending, e.g. 3 compared with 7 gives -1.
			if (_pendingOrderTypeNo == other._pendingOrderTypeNo) return 0;
			if (_pendingOrderTypeNo > other._pendingOrderTypeNo) return 1;
                        else return -1;
		}
		#endregion

		#endregion
	}
}
