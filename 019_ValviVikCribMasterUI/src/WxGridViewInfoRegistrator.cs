using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace ValviVik.CribMaster.UI
{
    /// <summary>
    /// Registers WxGridView with the grid, so WxGrid creates it with its own view info and handler.
    /// </summary>
    public class WxGridViewInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "WxGridView"; }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new WxGridView(grid as WxGrid);
        }

        public override DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new WxGridViewInfo(view as WxGridView);
        }

        public override DevExpress.XtraGrid.Views.Base.Handler.BaseViewHandler CreateHandler(BaseView view)
        {
            return new WxGridHandler(view as WxGridView);
        }
    }
}
