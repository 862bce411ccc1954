/*
 * Declares the .DW counterpart of Data.VENDOR, with one static property, and decides whether a
 * record is active from its runtime-mapped VendorInactive value.
 */
using System;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.DW
{
	[Serializable]
	[DatabaseKey("WH")]
	public class VENDOR : WHRetrieveBase<VENDOR, ValviVik.CribMaster.Data.VENDOR>, IActiveRecord
	{
		private static PropertyInfo<string> VendorNumberProperty = RegisterProperty(new PropertyInfo<string>("VendorNumber"));

		[DisplayColumn("Supplier", 1)]
		public string VendorNumber
		{
			get
			{
				return GetProperty(VendorNumberProperty);
			}
			set
			{
				SetProperty(VendorNumberProperty, value);
			}
		}

		bool IActiveRecord.IsActiveRecord
		{
			get
			{
				// A null or missing value counts as active, and only true marks the record
				// inactive. The indexer throws if VendorInactive was never registered.
				bool? flag = ((IObjectHelper)this)["VendorInactive"] as bool?;
				return !flag.HasValue || !flag.Value;
			}
		}
	}
}
