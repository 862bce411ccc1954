/*
 * Fills a read-only grid once, at construction, from one of two employee sources chosen by
 * ATRLiteManager.Connected. The row type follows that choice: CribMaster EMPLOYEE objects when
 * connected, kiosk Employee objects otherwise.
 */
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.ATR.BOL;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// The employees to pick from: the suite's when connected, else the kiosk's. The focused row
    /// is CurrentEmployee (suite) or CurrentEmployeeOffline (kiosk).
    /// </summary>
    public class EmployeeSearch : XtraUserControl
    {
        private readonly GridControl _grid = new GridControl();
        public GridView gridView1;

        public EmployeeSearch()
        {
            gridView1 = new GridView(_grid);
            _grid.MainView = gridView1;
            _grid.Dock = DockStyle.Fill;
            gridView1.OptionsBehavior.Editable = false;
            // With site filtering on, the filter text "EMPLOYEESITEID = {0}" goes to GetList
            // together with this kiosk's site id. Otherwise the filter is empty.
            if (ATRLiteManager.Connected)
                _grid.DataSource = WORMapperBusinessBase<ValviVik.CribMaster.Data.EMPLOYEE>.GetList(ValviVik.ATR.BOL.Properties.Settings.Default.IsSiteFiltered() ? "EMPLOYEESITEID = {0}" : string.Empty, "ID", DataDownloader.GetMySiteId());
            else
                _grid.DataSource = WORMapperBusinessBase<ValviVik.ATR.Data.Employee>.GetAll("Id");
            Controls.Add(_grid);
        }

        /// <summary>
        /// Returns null when the grid holds kiosk rows or no row is focused, because the as cast
        /// fails.
        /// </summary>
        public ValviVik.CribMaster.Data.EMPLOYEE CurrentEmployee
        {
            get { return gridView1.GetFocusedRow() as ValviVik.CribMaster.Data.EMPLOYEE; }
        }

        /// <summary>
        /// Returns null when the grid holds suite rows or no row is focused.
        /// </summary>
        public ValviVik.ATR.Data.Employee CurrentEmployeeOffline
        {
            get { return gridView1.GetFocusedRow() as ValviVik.ATR.Data.Employee; }
        }
    }
}
