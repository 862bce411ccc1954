/*
 * Declares the .DW counterpart of Data.WO, with one static property, and tests the work-order
 * status read from its runtime-mapped WOStatusNo column.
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
	public class WO : WHRetrieveBase<WO, ValviVik.CribMaster.Data.WO>, IActiveRecord
	{
		private static PropertyInfo<int> WONoProperty = RegisterProperty(new PropertyInfo<int>("WONo"));

		[DisplayColumn("No.", 1)]
		public int WONo
		{
			get
			{
				return GetProperty(WONoProperty);
			}
			set
			{
				SetProperty(WONoProperty, value);
			}
		}

		public bool IsWOStatus(ValviVik.CribMaster.Data.WOStatus.Statuses status)
		{
			// A null or missing status becomes 0, so a status whose value is 0 also matches when
			// the column is null.
			byte? b = ((IObjectHelper)this)["WOStatusNo"] as byte?;
			if ((byte)status == b.GetValueOrDefault())
			{
				return true;
			}

			return false;
		}

		bool IActiveRecord.IsActiveRecord
		{
			get
			{
				// Active unless the status is Closed or Rejected.
				if (!IsWOStatus(WOStatus.Statuses.Closed))
				{
					return !IsWOStatus(WOStatus.Statuses.Rejected);
				}

				return false;
			}
		}
	}
}
