using System;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.DW
{
	/// <summary>
	/// A crib as the data warehouse holds it (with the site it came from), for transfers between
	/// sites.
	/// </summary>
	[Serializable]
	[DatabaseKey("WH")]
	public class Crib : WHRetrieveBase<Crib, ValviVik.CribMaster.Data.Crib>, ICribContext
	{
		private static PropertyInfo<short> CribMemberProperty = RegisterProperty(new PropertyInfo<short>("CribMember"));
		private static PropertyInfo<string> NameProperty = RegisterProperty(new PropertyInfo<string>("Name"));

		[DisplayColumn("Crib", 1)]
		public short CribMember
		{
			get { return GetProperty(CribMemberProperty); }
			set { SetProperty(CribMemberProperty, value); }
		}

		[DisplayColumn("Name", 2)]
		public string Name
		{
			get { return GetProperty(NameProperty); }
			set { SetProperty(NameProperty, value); }
		}

		public int GetCrib()
		{
			return CribMember;
		}
	}
}
