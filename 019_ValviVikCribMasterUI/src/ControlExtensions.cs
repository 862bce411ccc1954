using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI
{
	/// <summary>ControlFactory's helpers, and the warehouse type of a business type, called on the object itself.</summary>
	public static class ControlExtensions
	{
		public static T FindParentControl<T>(this Control child) where T : Control
		{
			return ControlFactory.FindParentControl<T>(child);
		}

		public static T FindControl<T>(this Control parent) where T : Control
		{
			return ControlFactory.FindControl<T>(parent);
		}

		public static void SetBindingSource(this Control c, BindingSource src)
		{
			ControlFactory.SetBindingSource(c, src);
		}

		public static Type GetWarehouseType(this Type type)
		{
			return ValviVik.CribMaster.Data.DW.Utility.GetWarehouseType(type);
		}
	}
}
