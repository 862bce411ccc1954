/*
 * A persistable bar-code mapping record holding a source mask, destination mask, sequence, mapping
 * type, site ID and scan filter, keyed by BarCodeMappingNo. Each public setter reports changes
 * through PersistBase's OnPropertyChanging and OnPropertyChanged only when the value differs. The
 * IObjectHelper indexer reads and writes the same backing fields by their string names with no
 * change events. CompareTo orders records by key.
 */
using System;
using Csla;
using Csla.WORMapper;
using Wilson.ORMapper;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// DefaultSort names Sequence, while CompareTo orders by BarCodeMappingNo, so the two orderings
	/// can disagree.
	/// </summary>
	[Serializable]
	[DefaultSort("Sequence")]
	[System.ComponentModel.DataObject( true )]
	public class BarCodeMapping : PersistBase<BarCodeMapping>, ISequence, IObjectHelper, IComparable<BarCodeMapping>
	{
		#region 	Data Properties and Fields

		// fields...
		private int _barCodeMappingNo;
		private string _sourceMask;
		private string _destinationMask;
		/// <summary>
		/// A plain int, so the public Sequence property also serves as the implicit implementation
		/// of the ISequence member the class declares.
		/// </summary>
		private int _sequence;
		private byte _mappingType;
		private string _siteID;
		private string _scanFilter;

		// public properties...
		[System.ComponentModel.DataObjectField(true, true)]
		public int BarCodeMappingNo
		{
			get { return _barCodeMappingNo; }
			set
			{
				// Assigning the current value raises no events; the third OnPropertyChanging
				// argument is the backing-field name, the same string the indexer switches on.
				if (_barCodeMappingNo !=  value )
				{
					OnPropertyChanging("BarCodeMappingNo", _barCodeMappingNo, "_barCodeMappingNo");
					_barCodeMappingNo = value;
					OnPropertyChanged("BarCodeMappingNo");
				}
			}
		}

		[DisplayColumn("Source Mask", 0)]
		public string SourceMask
		{
			get { return _sourceMask; }
			set
			{
				// String != compares contents, so assigning an equal but distinct string instance
				// raises no events.
				if (_sourceMask !=  value )
				{
					OnPropertyChanging("SourceMask", _sourceMask, "_sourceMask");
					_sourceMask = value;
					OnPropertyChanged("SourceMask");
				}
			}
		}

		[DisplayColumn("Destination Mask", 1)]
		public string DestinationMask
		{
			get { return _destinationMask; }
			set
			{
				if (_destinationMask !=  value )
				{
					OnPropertyChanging("DestinationMask", _destinationMask, "_destinationMask");
					_destinationMask = value;
					OnPropertyChanged("DestinationMask");
				}
			}
		}

		[DisplayColumn("Sequence", 2)]
		public int Sequence
		{
			get { return _sequence; }
			set
			{
				if (_sequence !=  value )
				{
					OnPropertyChanging("Sequence", _sequence, "_sequence");
					_sequence = value;
					OnPropertyChanged("Sequence");
				}
			}
		}

		public byte MappingType
		{
			get { return _mappingType; }
			set
			{
				if (_mappingType !=  value )
				{
					OnPropertyChanging("MappingType", _mappingType, "_mappingType");
					_mappingType = value;
					OnPropertyChanged("MappingType");
				}
			}
		}

		public string SiteID
		{
			get { return _siteID; }
			set
			{
				if (_siteID !=  value )
				{
					OnPropertyChanging("SiteID", _siteID, "_siteID");
					_siteID = value;
					OnPropertyChanged("SiteID");
				}
			}
		}

		[DisplayColumn("Scan Filter", 3)]
		public string ScanFilter
		{
			get { return _scanFilter; }
			set
			{
				if (_scanFilter !=  value )
				{
					OnPropertyChanging("ScanFilter", _scanFilter, "_scanFilter");
					_scanFilter = value;
					OnPropertyChanged("ScanFilter");
				}
			}
		}

		#endregion // Data Properties


		#region 	Constructors

		/// <summary>
		/// Please use factory methods to instantiate
		/// </summary>
		protected BarCodeMapping(){}
	
		/// <summary>
		/// Alternate contructor to allow bypassing initial state setting
		/// </summary>
		public BarCodeMapping(bool startTracking) : base(startTracking) { }

		#endregion // Constructors


		/// <summary>
		/// Gets the value of the primary key property.
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			return _barCodeMappingNo;
		}
	
		/// <summary>
		/// Gets the name or names of the member vars used as the primary key, mostly for reporting
		/// </summary>
		protected override string GetPrimaryKeyMember()
		{
			return "_barCodeMappingNo";
		}

		#region IObjectHelper Members

		/// <summary>
		/// Keys are backing-field names such as "_sourceMask", not property names such as
		/// "SourceMask"; passing a property name reaches the default case and throws.
		/// </summary>
		object IObjectHelper.this[string memberName] 
		{
			get 
			{ 
				switch (memberName)
				{

					case "_barCodeMappingNo":
						return _barCodeMappingNo;

					case "_sourceMask":
						return _sourceMask;

					case "_destinationMask":
						return _destinationMask;

					case "_sequence":
						return _sequence;

					case "_mappingType":
						return _mappingType;

					case "_siteID":
						return _siteID;

					case "_scanFilter":
						return _scanFilter;

				default:
					throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));			}					}
			set 
			{ 
			// While loading, a null is ignored and the field keeps its current value, e.g. a null
			// for _sequence leaves 0. Outside loading, a null for an int or byte field fails when
			// the cast unboxes it.
			if (value == null && IsLoading) return;
				switch (memberName) {

					case "_barCodeMappingNo":
						// Each cast is an unboxing conversion, so the boxed type must match
						// exactly: a boxed long here, or a boxed int for _mappingType, throws
						// InvalidCastException.
						_barCodeMappingNo = (int)value;
						break;

					case "_sourceMask":
						_sourceMask = (string)value;
						break;

					case "_destinationMask":
						_destinationMask = (string)value;
						break;

					case "_sequence":
						_sequence = (int)value;
						break;

					case "_mappingType":
						_mappingType = (byte)value;
						break;

					case "_siteID":
						_siteID = (string)value;
						break;

					case "_scanFilter":
						_scanFilter = (string)value;
						break;

					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));			
				}
			}
		}

		#endregion		// IObjectHelper members

		#region IComparable<BarCodeMapping> Members

		public int CompareTo(BarCodeMapping other)
		{
			// Keys 5 and 9 give -1, 9 and 5 give 1; a null other throws when its field is read.
			if (_barCodeMappingNo == other._barCodeMappingNo) return 0;
			else if (_barCodeMappingNo > other._barCodeMappingNo) return 1;
			return -1;
		}

		#endregion
	}
}
