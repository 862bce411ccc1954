/*
 * A read-only grid over a binding source, used as a picker. SetBindingSource points the grid at
 * the source and, when Columns is set, rebuilds the visible columns from that list. A row click
 * copies one value from the clicked row into the current record of BindingTarget and then raises
 * RowSelected.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Picks a value from a list: the rows of a binding source in the given columns; clicking a
    /// row writes its BindingField value into the current record of BindingTarget and raises
    /// RowSelected with the row.
    /// </summary>
    public class SearchScreen : XtraUserControl
    {
        private readonly GridControl _grid = new GridControl();
        private readonly GridView _view;
        private BindingSource _source;

        public event Action<object> RowSelected;

        public SearchScreen()
        {
            _view = new GridView(_grid);
            _grid.MainView = _view;
            _grid.Dock = DockStyle.Fill;
            _view.OptionsBehavior.Editable = false;
            _view.RowClick += (s, e) => Select(_view.GetRow(e.RowHandle));
            Controls.Add(_grid);
        }

        public BindingSource BindingTarget { get; set; }

        public string BindingField { get; set; }

        public string[] Columns { get; set; }

        public void SetBindingSource(BindingSource source, bool reset)
        {
            _source = source;
            _grid.DataSource = source;
            // With Columns null, the grid's current columns are kept.
            if (Columns == null) return;
            _view.Columns.Clear();
            foreach (string column in Columns)
                _view.Columns.AddVisible(column);
        }

        private void Select(object row)
        {
            if (row == null) return;
            // The copy is skipped when there is no target, no current record or no field name, but
            // RowSelected still fires.
            if (BindingTarget != null && BindingTarget.Current != null && !string.IsNullOrEmpty(BindingField))
            {
                var target = BindingTarget.Current;
                var field = target.GetType().GetProperty(BindingField);
                // The row's Id property is preferred over a property with the field's name; for
                // example, with BindingField "Item", a row that has Id copies its Id into
                // target.Item.
                var key = row.GetType().GetProperty("Id") ?? row.GetType().GetProperty(BindingField);
                if (field != null && key != null)
                    field.SetValue(target, key.GetValue(row, null), null);
            }
            if (RowSelected != null) RowSelected(row);
        }
    }
}
