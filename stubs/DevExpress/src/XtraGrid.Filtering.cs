// Stand-in for the DevExpress WinForms controls (not served by any registry): criteria helpers of
// DevExpress.Data.Filtering that the grids' callers use on operands.
namespace DevExpress.Data.Filtering
{
    public static class OperandPropertyExtensions
    {
        /// <summary>The "[Property] Is Null" criteria.</summary>
        public static UnaryOperator IsNull(this OperandProperty property) { return new UnaryOperator(UnaryOperatorType.IsNull, property); }
    }
}

namespace DevExpress.Data.Filtering.Helpers
{
    /// <summary>A data column as the filter editors see it: name, type and the property behind it.</summary>
    public class DataColumnInfo
    {
        public DataColumnInfo(System.ComponentModel.PropertyDescriptor descriptor) { PropertyDescriptor = descriptor; }
        public System.ComponentModel.PropertyDescriptor PropertyDescriptor { get; private set; }
        public string ColumnName { get { return PropertyDescriptor.Name; } }
        public string Name { get { return PropertyDescriptor.Name; } }
        public string MappedPropertyName { get { return PropertyDescriptor.Name; } }
        public string Caption { get { return PropertyDescriptor.DisplayName; } }
        public System.Type DataType { get { return System.Nullable.GetUnderlyingType(PropertyDescriptor.PropertyType) ?? PropertyDescriptor.PropertyType; } }
        public System.Type Type { get { return PropertyDescriptor.PropertyType; } }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>The object a grid tooltip is about: a view and the cell under the mouse.</summary>
    public class GridToolTipInfo
    {
        public GridToolTipInfo(BaseView view, object info) { View = view; Info = info; }
        public BaseView View { get; private set; }
        public object Info { get; private set; }
        public override bool Equals(object obj) { return obj is GridToolTipInfo o && o.View == View && Equals(o.Info, Info); }
        public override int GetHashCode() { return (View == null ? 0 : View.GetHashCode()) ^ (Info == null ? 0 : Info.GetHashCode()); }
    }
    public class CellToolTipInfo
    {
        public CellToolTipInfo(int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column, object cellObject) { RowHandle = rowHandle; Column = column; CellObject = cellObject; }
        public int RowHandle { get; private set; }
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; private set; }
        public object CellObject { get; private set; }
        public override bool Equals(object obj) { return obj is CellToolTipInfo o && o.RowHandle == RowHandle && o.Column == Column && Equals(o.CellObject, CellObject); }
        public override int GetHashCode() { return RowHandle ^ (Column == null ? 0 : Column.GetHashCode()); }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>Gives the check-box painter for a look and feel.</summary>
    public static class CheckPainterHelper
    {
        public static DevExpress.Utils.Drawing.CheckObjectPainter GetPainter(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel) { return new DevExpress.Utils.Drawing.CheckObjectPainter(); }
    }
}
