using System;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.DW
{
	/// <summary>
	/// An item record as the data warehouse holds it (with the site it came from).
	/// </summary>
	[Serializable]
	[DatabaseKey("WH")]
	public class INVENTRY : WHRetrieveBase<INVENTRY, ValviVik.CribMaster.Data.INVENTRY>
	{
		private static PropertyInfo<string> ItemNumberProperty = RegisterProperty(new PropertyInfo<string>("ItemNumber"));

		[DisplayColumn("Item", 1)]
		public string ItemNumber
		{
			get { return GetProperty(ItemNumberProperty); }
			set { SetProperty(ItemNumberProperty, value); }
		}
	}
}
