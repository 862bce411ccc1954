/*
 * Exposes a warehouse bin row through five registered managed properties, with DisplayColumn
 * labels on the crib-bin, the item and the quantity. GetSurplusBinFilter builds a filter for the
 * surplus bins of one common item.
 */
using System;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.DW
{
	/// <summary>
	/// A bin as the data warehouse holds it (with the site it came from), for transfers between
	/// sites.
	/// </summary>
	[Serializable]
	[DatabaseKey("WH")]
	public class STATION : WHRetrieveBase<STATION, ValviVik.CribMaster.Data.STATION>
	{
		/// <summary>
		/// Each name string given to PropertyInfo must match its property's name, because the
		/// getters and setters look their values up through these static entries.
		/// </summary>
		private static PropertyInfo<string> CribBinProperty = RegisterProperty(new PropertyInfo<string>("CribBin"));
		private static PropertyInfo<short> CribProperty = RegisterProperty(new PropertyInfo<short>("Crib"));
		private static PropertyInfo<string> ItemProperty = RegisterProperty(new PropertyInfo<string>("Item"));
		private static PropertyInfo<int?> BinQuantityProperty = RegisterProperty(new PropertyInfo<int?>("BinQuantity"));
		private static PropertyInfo<int?> CINoProperty = RegisterProperty(new PropertyInfo<int?>("CINo"));

		[DisplayColumn("Crib-Bin", 1)]
		public string CribBin
		{
			get { return GetProperty(CribBinProperty); }
			set { SetProperty(CribBinProperty, value); }
		}

		public short Crib
		{
			get { return GetProperty(CribProperty); }
			set { SetProperty(CribProperty, value); }
		}

		[DisplayColumn("Item Number", 2)]
		public string Item
		{
			get { return GetProperty(ItemProperty); }
			set { SetProperty(ItemProperty, value); }
		}

		[DisplayColumn("Bin Quantity", 3)]
		public int? BinQuantity
		{
			get { return GetProperty(BinQuantityProperty); }
			set { SetProperty(BinQuantityProperty, value); }
		}

		public int? CINo
		{
			get { return GetProperty(CINoProperty); }
			set { SetProperty(CINoProperty, value); }
		}

		/// <summary>
		/// Surplus bins of the common item that hold at least nMinQuantity.
		/// </summary>
		public static SQLFilterBuilder GetSurplusBinFilter(int nCINo, int nMinQuantity)
		{
			SQLFilterBuilder filter = new SQLFilterBuilder();
			// The surplus flag is always 1. For example, nCINo 17 and nMinQuantity 5 give CINO=17
			// AND ISSURPLUS=1 AND BINQUANTITY>=5, so a bin that holds exactly 5 qualifies.
			filter.AppendFormat("CINO={0} AND ISSURPLUS={1} AND BINQUANTITY>={2}", nCINo, 1, nMinQuantity);
			return filter;
		}
	}
}
