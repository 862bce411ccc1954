using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace ValviVik.CribMaster.UI.Util
{
	/// <summary>Helpers for the filter criteria of grid columns.</summary>
	public static class GridCriteriaHelper
	{
		/// <summary>The filter column for a grid column (matched by field name), or null.</summary>
		public static FilterColumn GetFilterColumnByGridColumn(FilterColumnCollection filterColumns, GridColumn column)
		{
			if (filterColumns == null || column == null) return null;
			return filterColumns[column.FieldName];
		}

		/// <summary>
		/// A combo editor that offers the distinct display texts the column shows in its view, in
		/// sorted order, for filtering on what the user sees.
		/// </summary>
		public static RepositoryItem CreateDisplayTextEditor(GridColumn column)
		{
			var editor = new RepositoryItemComboBox();
			ColumnView view = column == null ? null : column.View;
			if (view == null) return editor;
			var texts = new SortedSet<string>(StringComparer.CurrentCultureIgnoreCase);
			for (int row = 0; row < view.DataRowCount; row++)
			{
				string text = view.GetRowCellDisplayText(row, column);
				if (!string.IsNullOrEmpty(text))
					texts.Add(text);
			}
			foreach (string text in texts)
				editor.Items.Add(text);
			return editor;
		}
	}
}
