/*
 * Holds one read-only row of crib statistics: its key, type, crib, bin count, date and value, each
 * exposed by a getter only and marked ReadOnly for data binding. The mapper fills a row through
 * the IObjectHelper indexer, which looks fields up by their names and converts each incoming value
 * with Convert. The getters therefore show whatever the last load stored. The key member name
 * handed to the base class must match one of the indexer's cases.
 */
using System;
using System.ComponentModel;
using Csla;
using Wilson.ORMapper;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Read-only row of the crib statistics history: one statistic (type) of one crib on one date,
	/// with the number of bins it covers and its value. The daily agent task writes the rows.
	/// </summary>
	[Serializable()]
	[DataObject(true)]
	[DefaultSort("StatisticsDate", DefaultSortType.Descending)]
	public class CribStatistics : RetrieveBase<CribStatistics>, IObjectHelper
	{
		protected CribStatistics()
		{
			// prevent direct creation
		}

		/// <summary>
		/// DataObjectField(true, true) marks the number as the primary key and as an identity value
		/// for data-source controls. There is no setter, so only the mapper assigns it.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("No.", -1)]
		public int CribStatisticsNo
		{
			get { return _cribStatisticsNo; }
		}

		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Type", 2)]
		public int? StatisticsType
		{
			get { return _statisticsType; }
		}

		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Crib", 0)]
		public int? Crib
		{
			get { return _crib; }
		}

		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Bins", 3)]
		public int? BinCount
		{
			get { return _binCount; }
		}

		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Date", 1)]
		public DateTime? StatisticsDate
		{
			get { return _statisticsDate; }
		}

		[ReadOnlyAttribute(true)]
		[DisplayColumnAttribute("Value", 4)]
		public decimal? StatisticsValue
		{
			get { return _statisticsValue; }
		}

		public override System.Object GetPrimaryKeyValue()
		{
			return _cribStatisticsNo;
		}

		private int _cribStatisticsNo;
		private int? _statisticsType;
		private int? _crib;
		private int? _binCount;
		private DateTime? _statisticsDate;
		private decimal? _statisticsValue;

		/// <summary>
		/// This name must match the key's case in the indexer, or the base class cannot read the
		/// key by name.
		/// </summary>
		protected override string GetPrimaryKeyMember()
		{
			return "_cribStatisticsNo";
		}

		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_cribStatisticsNo": return _cribStatisticsNo;
					case "_statisticsType": return _statisticsType;
					case "_crib": return _crib;
					case "_binCount": return _binCount;
					case "_statisticsDate": return _statisticsDate;
					case "_statisticsValue": return _statisticsValue;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{
				// A null that arrives while the row loads is ignored, so the field keeps its
				// default: 0 for the key and null for the nullable fields.
				if (value == null && IsLoading) return;

				switch (memberName)
				{
					// Convert accepts any convertible column value, so a long 42 and a decimal 42
					// both become 42. Outside a load, a null turns the key into 0, while the other
					// cases store null.
					case "_cribStatisticsNo": _cribStatisticsNo = Convert.ToInt32(value); break;
					case "_statisticsType": _statisticsType = value == null ? (int?)null : Convert.ToInt32(value); break;
					case "_crib": _crib = value == null ? (int?)null : Convert.ToInt32(value); break;
					case "_binCount": _binCount = value == null ? (int?)null : Convert.ToInt32(value); break;
					case "_statisticsDate": _statisticsDate = value == null ? (DateTime?)null : Convert.ToDateTime(value); break;
					case "_statisticsValue": _statisticsValue = value == null ? (decimal?)null : Convert.ToDecimal(value); break;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}
	}
}
