using System;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.DW
{
	/// <summary>
	/// A transaction record as the data warehouse holds it (with the site it came from).
	/// </summary>
	[Serializable]
	[DatabaseKey("WH")]
	public class TRANS : WHRetrieveBase<TRANS, ValviVik.CribMaster.Data.TRANS>
	{
		private static PropertyInfo<int> TransnumberProperty = RegisterProperty(new PropertyInfo<int>("Transnumber"));

		[DisplayColumn("Trans #", 1)]
		public int Transnumber
		{
			get { return GetProperty(TransnumberProperty); }
			set { SetProperty(TransnumberProperty, value); }
		}
	}
}
