/*
 * Hosts a grid inside a DevExpress popup container so that a popup edit can show a lookup list and
 * return the row the user picks. Attach wires the editor's events to this control. When the popup
 * is requested, rows come from a GetDataEvent subscriber or from a lookup list built from
 * TableName and Filter, and are bound to the grid. A double-click sets a flag that CloseUp turns
 * into acceptance, and QueryResultValue reads the value from the focused row. Setting a new
 * TableName or calling ForceReload clears the data source so that the next popup loads the rows
 * again.
 */
using System;

using System.Drawing;

using System.Windows.Forms;

using ValviVik.CribMaster.BOL.Util;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using System.Collections;
using DevExpress.XtraGrid;
using ValviVik.CribMaster.Util;
using System.ComponentModel;

namespace ValviVik.CribMaster.UI.Controls
{
	public class PopupGrid : PopupContainerControl
	{
		private string _filter;
		private string _tableName;
		private string[] _columnNames;
		/// <summary>
		/// Becomes true only through Attach(RepositoryItemPopupContainerEdit); GetCurrentGridValue
		/// then returns the DisplayMember value or the row's string, not the row object.
		/// </summary>
		private bool _isRepositoryEdit;
		private string _displayMember;
		/// <summary>
		/// Set only by a grid double-click and cleared in editor_Closed, so a popup closed any
		/// other way does not accept the focused row.
		/// </summary>
		private bool _acceptValue;
		
		public PopupGrid()
		{
			InitializeComponent();
			// Set the basic properties of the grid
			Grid.MainGridView.OptionsView.ShowGroupPanel = false;
			Grid.MainGridView.OptionsBehavior.Editable = false;
			Grid.MainGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			Grid.MasterDetailMode = false;
			// This is a bit of a hack to avoid the problems that can occur when the grid
			// is in AutoFill mode. The main problem is that the last column has a visible 
			// empty area when it is loaded the first time and the column headers do not look right
			Grid.MainGridView.OptionsView.ColumnAutoWidth = false;
			
			Grid.MainGridView.EnableContextMenu = false;

			// Don't allow column moving or hiding unless there is a GridProfileKey specified
			CheckEnableColumnCustomization();
			
			// Raised by the view when its columns are rebuilt; the handler reapplies ColumnNames
			// and the saved profile so the popup keeps its chosen layout.
			Grid.MainGridView.ResetColumns += new WxGridView.GridViewEventHandler(MainGridView_ResetColumns);
			// Provides a way for the click event to be skipped when adding things to the bindingSource
			Grid.MainGridView.IsLookup = true;
		}

		private void MainGridView_ResetColumns(object sender, EventArgs e)
		{
			ResetColumns();
			if (ColumnNames != null && ColumnNames.Length > 0)
			{
				WxSystem.GridManager.ShowColumns(Grid, ColumnNames);
                Grid.MainGridView.BestFitColumns();
            }
		}

        public string[] ColumnNames
		{
			get { return _columnNames; }
			set { _columnNames = value; }
		}

		public string Filter
		{
			get { return _filter; }
			set { _filter = value; }
		}

		public string TableName
		{
			get { return _tableName; }
			set 
			{ 
				// Assigning the same name keeps the loaded rows; a new name clears the columns and
				// data source, so IsEmptyDataSource becomes true and the next popup loads the new
				// table.
				if (_tableName != value)
				{
					_tableName = value; 
					this.Grid.MainGridView.Columns.Clear();
					this.Grid.DataSource = null;
				}
			}
		}

		public string DisplayMember
		{
			get { return _displayMember; }
			set { _displayMember = value; }
		}

		public string ColumnProfileKey
		{
			get { return Grid.MainGridView.ColumnProfileKey; }
			set { Grid.MainGridView.ColumnProfileKey = value; }
		}

		public WxGrid Grid
		{
			get { return gridControl1; }
			set { gridControl1 = value; }
		}

		/// <summary>
		/// Used for grid cells: makes this control the item's popup and hooks its events, and marks
		/// the value as a display string rather than a row object.
		/// </summary>
		public void Attach(RepositoryItemPopupContainerEdit container)
		{
			container.PopupControl = this;
			container.QueryPopUp += new CancelEventHandler(editor_QueryPopUp);
			Grid.MainGridView.DoubleClick += new EventHandler(Grid_DoubleClick);
			container.QueryResultValue += new QueryResultValueEventHandler(editor_QueryResultValue);
			container.Closed += new ClosedEventHandler(editor_Closed);
            container.CloseUp += new CloseUpEventHandler(container_CloseUp);
            _isRepositoryEdit = true;
		}

		/// <summary>
		/// Same wiring for a standalone editor, but _isRepositoryEdit stays false, so the editor
		/// receives the row object itself.
		/// </summary>
		public void Attach(PopupContainerEdit editor)
		{
			editor.Properties.PopupControl = this;
			editor.QueryPopUp += new CancelEventHandler(editor_QueryPopUp);
			Grid.MainGridView.DoubleClick += new EventHandler(Grid_DoubleClick);
			editor.QueryResultValue += new QueryResultValueEventHandler(editor_QueryResultValue);
			editor.Closed += new ClosedEventHandler(editor_Closed);
			editor.CloseUp += new CloseUpEventHandler(container_CloseUp);        
		}

		public static RepositoryItemPopupContainerEdit CreateRepositoryItem()
		{
			RepositoryItemPopupContainerEdit container = new RepositoryItemPopupContainerEdit();
			container.AutoHeight = false;
			container.Properties.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Close;
			container.Properties.TextEditStyle = TextEditStyles.Standard;

			// The popup stays open when focus leaves it or the user clicks outside it.
			container.Properties.CloseOnLostFocus = false;
			container.Properties.CloseOnOuterMouseClick = false;

            // Each repository item gets its own PopupGrid, reachable afterwards only through the
            // item's PopupControl.
            PopupGrid grid = new PopupGrid();
			grid.Attach(container);

			return container;
		}

		public void ForceReload()
		{
			// With no data source, CheckReloadDataSource returns true on the next popup, provided
			// a data handler or TableName exists.
			Grid.DataSource = null;
		}

        private void container_CloseUp(object sender, CloseUpEventArgs e)
        {
            // Only a double-click sets the flag, so the close button or any other close discards
            // the selection.
            if (_acceptValue)
            {
                e.AcceptValue = true;
            }
            else
            {
                e.AcceptValue = false;
            }
        }

		private void editor_Closed(object sender, ClosedEventArgs e)
		{
			// The column layout is cached only when there is a profile key to store it under; the
			// flag is then reset so the next popup starts by rejecting.
			if (!string.IsNullOrEmpty(Grid.MainGridView.ColumnProfileKey))
			{
				GridViewManager.CacheColumns(Grid.MainGridView);
			}
            _acceptValue = false;
		}

		private void editor_QueryResultValue(object sender, QueryResultValueEventArgs e)
		{
			e.Value = GetCurrentGridValue();
		}

		private object GetCurrentGridValue()
		{
            object obj = null;
			// Plain lists are wrapped in a BindingSource, so its Current gives the row;
			// server-mode lists are bound directly, and the focused row handle is used instead,
			// where int.MinValue means no row is focused.
			if (Grid.DataSource is BindingSource)
			{
				obj = ((BindingSource)Grid.DataSource).Current;
			}
			else
			{
				int rowIndex = Grid.MainGridView.FocusedRowHandle;
				if (rowIndex != int.MinValue)
				{
					obj = Grid.MainView.GetRow(rowIndex);
				}
			}
			// For repository items the row is reduced to a display value: the property named by
			// DisplayMember if one is set, otherwise ToString().
			if (_isRepositoryEdit && obj != null)
			{
				if (!string.IsNullOrEmpty(DisplayMember))
				{
					obj = ReflectHelper.GetPropertyValue(obj, DisplayMember);
				}
				else
				{
					obj = obj.ToString();
				}
			}

            return obj;
		}

		private void Grid_DoubleClick(object sender, EventArgs e)
		{
            _acceptValue = true;
			if (OwnerEdit != null)
			{
				OwnerEdit.ClosePopup();
			}
        }

		private GetDataEventHandler _getDataEventHandlers;
		public event GetDataEventHandler GetDataEvent
		{
			// The add accessor first removes the handler, so subscribing the same handler twice
			// still leaves one copy: after [h] the second add gives [] and then [h].
			add { GetDataEvent -= value; _getDataEventHandlers += value; }
			remove { _getDataEventHandlers -= value; }
		}

		private GetResultEventHandler _getForceReloadEventHandlers;
		public event GetResultEventHandler OnGetForceReload
		{
			add { OnGetForceReload -= value; _getForceReloadEventHandlers += value; }
			remove { _getForceReloadEventHandlers -= value; }
		}

		private bool IsEmptyDataSource()
		{
			// Treats a BindingSource with no inner list as empty, so a grid left bound to an empty
			// BindingSource still reloads.
			return Grid.DataSource == null || (Grid.DataSource is BindingSource && ((BindingSource)Grid.DataSource).DataSource == null);
		}

		/// <summary>
		/// When rows are already loaded, an OnGetForceReload subscriber can decide by setting
		/// Handled and Result. Otherwise the grid reloads only when it is empty and a source
		/// exists. For example, a loaded grid whose handler leaves Handled false returns false and
		/// keeps its rows.
		/// </summary>
		private bool CheckReloadDataSource()
		{
			if (!IsEmptyDataSource() && _getForceReloadEventHandlers != null)
			{
				GetResultEventArgs args = new GetResultEventArgs();
				_getForceReloadEventHandlers(this, args);
				if (args.Handled)
				{
					return args.Result;
				}
			}
			return IsEmptyDataSource() && (_getDataEventHandlers != null || !string.IsNullOrEmpty(TableName));
		}

		private void editor_QueryPopUp(object sender, CancelEventArgs e)
		{
			CheckEnableColumnCustomization();

			// The generator is assigned only once and points at the same loader that the popup
			// uses below.
			if (Grid.DataGenerator == null)
			{
				Grid.DataGenerator = new DataGeneratorHandler(GetPopupGridData);
			}

			if (CheckReloadDataSource())
			{
				if (!string.IsNullOrEmpty(TableName))
				{
					Grid.ViewName = TableName;
				}

				IList list = GetPopupGridData();
				// IListServer lists are bound as-is in server mode. Other lists go into a
				// BindingSource, and an existing one is reused by swapping its inner list. A null
				// list leaves the current binding unchanged.
				if (list is DevExpress.Data.IListServer)
				{
					Grid.ServerMode = true;
					Grid.DataSource = list;
				}
				else if (list != null)
				{
					if (Grid.DataSource is BindingSource)
					{
						((BindingSource)Grid.DataSource).DataSource = list;
					}
					else
					{
						BindingSource source = new BindingSource();
						source.DataSource = list;
						Grid.DataSource = source;
					}
					Grid.ServerMode = false;
				}

				ResetColumns();
			}
			// If nothing is bound, the popup is cancelled, so it never opens without data.
			if (Grid.DataSource == null)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Turns off column moving and quick hiding only when ColumnNames fixes the columns and no
		/// profile key could save a changed layout; nothing here turns them back on.
		/// </summary>
		private void CheckEnableColumnCustomization()
		{
			// Don't allow column moving or hiding unless there is a GridProfileKey specified
			if (Grid.MainGridView.OptionsCustomization.AllowColumnMoving && string.IsNullOrEmpty(ColumnProfileKey) && ColumnNames != null && ColumnNames.Length > 0)
			{
				Grid.MainGridView.OptionsCustomization.AllowColumnMoving = false;
                Grid.MainGridView.OptionsCustomization.AllowQuickHideColumns = false;
            }
		}

		/// <summary>
		/// ColumnNames chooses which columns are visible first. After that, a profile key restores
		/// the saved layout and runs the auto best-fit check; without a key, every column is
		/// best-fitted.
		/// </summary>
		public void ResetColumns()
		{
			if (ColumnNames != null && ColumnNames.Length > 0)
			{
				WxSystem.GridManager.ShowColumns(Grid, ColumnNames);
			}
			if (!string.IsNullOrEmpty(Grid.MainGridView.ColumnProfileKey))
			{
				GridViewManager.SetColumns(Grid.MainGridView);
                Grid.MainGridView.CheckAutoBestFit();
            }
			else
			{
				Grid.MainGridView.BestFitColumns();
			}
		}

		/// <summary>
		/// A subscriber that sets Handled wins, and a BindingSource it returns is unwrapped to its
		/// inner list; a result that is not an IList gives null. Otherwise the lookup list for
		/// TableName's entity type is loaded with Filter, and with neither source the result is
		/// null.
		/// </summary>
		private IList GetPopupGridData()
		{
			if (_getDataEventHandlers != null)
			{
				GetDataEventArgs args = new GetDataEventArgs();
				_getDataEventHandlers(this, args);
				if (args.Handled)
				{
					if (args.DataSource is BindingSource)
					{
						return ((BindingSource)args.DataSource).DataSource as IList;
					}
					return args.DataSource as IList;
				}
			}

			if (!string.IsNullOrEmpty(TableName))
			{
				return ObjectListFactory.GetLookupList(WxSystem.DataHelper.GetEntityType(TableName), Filter);
			}

			return null;
		}

		// Fits the grid columns once so that the horizontal scroll bar is correct
		private void PopupGrid_BindingContextChanged(object sender, EventArgs e)
		{
			Grid.MainGridView.BestFitColumns();
			// Removing the handler makes the fit run only on the first binding-context change.
			this.BindingContextChanged -= new EventHandler(PopupGrid_BindingContextChanged);

		}

		private System.ComponentModel.IContainer components;
		private WxGrid gridControl1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.gridControl1 = new ValviVik.CribMaster.UI.WxGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // gridControl1.EmbeddedNavigator
            // 
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MasterDetailMode = false;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(200, 100);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewName = null;
            // 
            // PopupGrid
            // 
            this.Controls.Add(this.gridControl1);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
