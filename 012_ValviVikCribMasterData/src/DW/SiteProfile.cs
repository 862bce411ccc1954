using System;
using Csla;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.DW
{
	/// <summary>
	/// A site as the data warehouse knows it, with the warehouse's own site number.
	/// </summary>
	[Serializable]
	[DatabaseKey("WH")]
	public class SiteProfile : WHRetrieveBase<SiteProfile, ValviVik.CribMaster.Data.SiteProfile>
	{
		private static PropertyInfo<int> SiteNoProperty = RegisterProperty(new PropertyInfo<int>("SiteNo"));

		public int SiteNo
		{
			get { return GetProperty(SiteNoProperty); }
			set { SetProperty(SiteNoProperty, value); }
		}
	}
}
