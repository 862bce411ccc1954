/*
 * Works out column layout for grid views and keeps the DevExpress best-fit width calculation from
 * going past an application-wide limit held by GridViewManager.
 */
namespace ValviVik.CribMaster.UI
{
	using DevExpress.Utils.Drawing;
    using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Drawing;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Grid.Drawing;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using ValviVik.CribMaster.BOL;
	using ValviVik.CribMaster.Data.Util;
	using ValviVik.CribMaster.Util;

	public class WxGridViewInfo: GridViewInfo 
	{
		public WxGridViewInfo(GridView view) : base(view)
		{
		}

        public override int CalcColumnBestWidth(GridColumn column)
        {
            int val = base.CalcColumnBestWidth(column);
            // This caps auto-fit widths only, and narrower results pass through unchanged. For
            // example, if the base gave 450 and the limit were 300, the column would best-fit to
            // 300.
            if (val > GridViewManager.MaxBestFitColumnWidth)
            {
                val = GridViewManager.MaxBestFitColumnWidth;
            }

            return val;
        }
    }
}
