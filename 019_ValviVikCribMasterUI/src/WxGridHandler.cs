/*
 * Gives WxGridView its own DevExpress grid input handler type. It adds no members, so all mouse
 * and keyboard handling comes from the GridHandler base, which is bound to the view passed in.
 */
namespace ValviVik.CribMaster.UI
{
	using System.Windows.Forms;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Repository;
	using DevExpress.XtraGrid.Drawing;
	using DevExpress.XtraGrid.Views.Grid.Drawing;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using DevExpress.XtraGrid.Views.Grid.Handler;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Repository;
	using Csla.WORMapper;
	using DevExpress.Utils.Drawing;
	using ValviVik.CribMaster.Data.Util;
	using ValviVik.CribMaster.Util;

	public class WxGridHandler: GridHandler 
	{
        /// <summary>
        /// The view must be a WxGridView, which ties this handler to that view type only.
        /// </summary>
        public WxGridHandler(WxGridView view) : base(view)
        {
        }
	}
}
