// Stand-in for the DevExpress WinForms controls (not served by any registry): the grid members of the
// grid lookup editors (part of DevExpress.XtraEditors). The lookup's drop-down view is a GridView made by
// CreateViewInstance, hosted by the grid CreateGrid makes; DataController reads a view's row errors.
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItemGridLookUpEditBase
    {
        GridControl grid;
        ColumnView view;
        protected virtual GridControl CreateGrid() { return new GridControl(); }
        protected virtual ColumnView CreateViewInstanceCore() { return new GridView(); }
        /// <summary>The view the drop-down shows; made (with its grid) on first use.</summary>
        public ColumnView PopupView
        {
            get
            {
                if (view == null)
                {
                    grid = CreateGrid();
                    view = CreateViewInstanceCore();
                    grid.MainView = view;
                }
                return view;
            }
            set { view = value; if (value != null) { if (grid == null) grid = CreateGrid(); grid.MainView = value; } }   // a view given by the designer is hosted by the lookup's grid too
        }
        public ColumnView View { get { return PopupView; } set { PopupView = value; } }
        protected override void Dispose(bool disposing)
        {
            if (disposing) { grid?.Dispose(); grid = null; view = null; }
            base.Dispose(disposing);
        }
    }
    public partial class RepositoryItemGridLookUpEdit
    {
        protected virtual GridView CreateViewInstance() { return new GridView(); }
        protected override ColumnView CreateViewInstanceCore() { return CreateViewInstance(); }
        public new GridView View { get { return (GridView)PopupView; } set { PopupView = value; } }
    }
}

namespace DevExpress.Data
{
    using DevExpress.XtraEditors.DXErrorProvider;
    /// <summary>The data side of a grid view: the errors its rows report through IDXDataErrorInfo / IDataErrorInfo.</summary>
    public class DataController
    {
        readonly ColumnView view;
        public DataController(ColumnView view) { this.view = view; }
        public int VisibleCount { get { return view.RowCount; } }
        public int ListSourceRowCount { get { return view.DataRowCount; } }
        public object GetRow(int controllerRow) { return view.GetRow(controllerRow); }
        public ErrorType GetErrorType(int controllerRow) { return GetError(controllerRow, null).ErrorType; }
        public ErrorType GetErrorType(int controllerRow, int column) { return GetError(controllerRow, view.Columns[column].FieldName).ErrorType; }
        public string GetErrorText(int controllerRow) { return GetError(controllerRow, null).ErrorText; }
        public string GetErrorText(int controllerRow, int column) { return GetError(controllerRow, view.Columns[column].FieldName).ErrorText; }
        ErrorInfo GetError(int row, string field)
        {
            var info = new ErrorInfo();
            var o = view.GetRow(row);
            if (o is IDXDataErrorInfo dx) { if (field == null) dx.GetError(info); else dx.GetPropertyError(field, info); }
            else if (o is System.ComponentModel.IDataErrorInfo de)
            {
                var text = field == null ? de.Error : de[field];
                if (!string.IsNullOrEmpty(text)) { info.ErrorText = text; info.ErrorType = ErrorType.Critical; }
            }
            return info;
        }
    }
}
