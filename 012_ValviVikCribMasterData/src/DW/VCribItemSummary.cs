/*
 * Declares the .DW counterpart of Data.VCribItemSummary with three statically registered
 * properties. Any other mapped columns are registered at runtime by WHRetrieveBase.
 */
using System;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.DW
{
	[Serializable]
	[DatabaseKey("WH")]
	public class VCribItemSummary : WHRetrieveBase<VCribItemSummary, ValviVik.CribMaster.Data.VCribItemSummary>
	{
		/// <summary>
		/// Declared here so InitPropertyList finds it and does not register a dynamic duplicate.
		/// </summary>
		private static PropertyInfo<short> CribProperty = RegisterProperty(new PropertyInfo<short>("Crib"));

		private static PropertyInfo<string> ItemProperty = RegisterProperty(new PropertyInfo<string>("Item"));

		private static PropertyInfo<int?> CINoProperty = RegisterProperty(new PropertyInfo<int?>("CINo"));

		[DisplayColumn("Crib-Bin", 1)]
		public short Crib
		{
			get
			{
				return GetProperty(CribProperty);
			}
			set
			{
				SetProperty(CribProperty, value);
			}
		}

		[DisplayColumn("Item Number", 2)]
		public string Item
		{
			get
			{
				return GetProperty(ItemProperty);
			}
			set
			{
				SetProperty(ItemProperty, value);
			}
		}

		/// <summary>
		/// Nullable and without a DisplayColumn, unlike Crib and Item.
		/// </summary>
		public int? CINo
		{
			get
			{
				return GetProperty(CINoProperty);
			}
			set
			{
				SetProperty(CINoProperty, value);
			}
		}
	}
}
