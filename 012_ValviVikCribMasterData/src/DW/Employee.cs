using System;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.DW
{
	/// <summary>
	/// An employee record as the data warehouse holds it (with the site it came from).
	/// </summary>
	[Serializable]
	[DatabaseKey("WH")]
	public class Employee : WHRetrieveBase<Employee, ValviVik.CribMaster.Data.EMPLOYEE>
	{
		private static PropertyInfo<string> IDProperty = RegisterProperty(new PropertyInfo<string>("ID"));

		[DisplayColumn("Employee", 1)]
		public string ID
		{
			get { return GetProperty(IDProperty); }
			set { SetProperty(IDProperty, value); }
		}
	}
}
