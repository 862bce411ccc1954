using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ValviVik.CribMaster.UI
{
	/// <summary>
	/// The header check box of a column that was clicked, and its new state.
	/// </summary>
	public class ColumnCheckedChangedEventArgs : EventArgs
	{
		public ColumnCheckedChangedEventArgs(GridColumn column, bool isChecked)
		{
			Column = column;
			Checked = isChecked;
		}

		public GridColumn Column { get; private set; }
		public bool Checked { get; private set; }
	}

	/// <summary>
	/// Draws a check box in the header of each column in CheckboxColumns of View. A left click on
	/// such a header flips its check box and raises ColumnCheckedChanged.
	/// </summary>
	public class GridViewColumnHeaderExtender
	{
		private GridView _view;
		private readonly Dictionary<GridColumn, bool> _checked = new Dictionary<GridColumn, bool>();

		public event EventHandler<ColumnCheckedChangedEventArgs> ColumnCheckedChanged;

		public List<GridColumn> CheckboxColumns { get; } = new List<GridColumn>();

		public GridView View
		{
			get { return _view; }
			set
			{
				if (_view == value)
					return;
				if (_view != null)
				{
					_view.CustomDrawColumnHeader -= View_CustomDrawColumnHeader;
					_view.MouseDown -= View_MouseDown;
				}
				_view = value;
				if (_view != null)
				{
					_view.CustomDrawColumnHeader += View_CustomDrawColumnHeader;
					_view.MouseDown += View_MouseDown;
				}
			}
		}

		public bool GetChecked(GridColumn column)
		{
			bool isChecked;
			return _checked.TryGetValue(column, out isChecked) && isChecked;
		}

		/// <summary>
		/// Sets a header's check box; raiseEvent decides whether ColumnCheckedChanged is raised.
		/// </summary>
		public void SetChecked(GridColumn column, bool isChecked, bool raiseEvent)
		{
			bool changed = GetChecked(column) != isChecked;
			_checked[column] = isChecked;
			if (changed && _view != null && _view.GridControl != null)
				_view.GridControl.Invalidate();
			if (raiseEvent && ColumnCheckedChanged != null)
				ColumnCheckedChanged(this, new ColumnCheckedChangedEventArgs(column, isChecked));
		}

		private void View_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			GridHitInfo info = _view.CalcHitInfo(e.Location);
			if (info.InColumn && info.Column != null && CheckboxColumns.Contains(info.Column))
			{
				SetChecked(info.Column, !GetChecked(info.Column), true);
				DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
			}
		}

		private void View_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
		{
			if (e.Column == null || !CheckboxColumns.Contains(e.Column) || e.Graphics == null)
				return;
			e.DefaultDraw();
			Size size = CheckBoxRenderer.GetGlyphSize(e.Graphics, CheckBoxState.UncheckedNormal);
			Point location = new Point(e.Bounds.Left + 4, e.Bounds.Top + (e.Bounds.Height - size.Height) / 2);
			CheckBoxRenderer.DrawCheckBox(e.Graphics, location,
				GetChecked(e.Column) ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
			e.Handled = true;
		}
	}
}
