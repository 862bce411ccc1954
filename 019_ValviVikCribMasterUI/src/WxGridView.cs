using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Reflection;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Customization;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.FilterEditor;
using DevExpress.XtraGrid.Localization;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Skins;
using DevExpress.XtraEditors.Controls;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.ContextMenus;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.Util;

using Csla;
using Csla.Core;
using Csla.WORMapper.Util;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Menu;

namespace ValviVik.CribMaster.UI
{
	public class WxGridView : DevExpress.XtraGrid.Views.Grid.GridView, ValviVik.CribMaster.UI.Util.ISavableLayout
	{
		public const int DEFAULT_MAX_BEST_FIT_ROWS = 50;
		public const int MAX_PRINT_ROWS = 5000;

		#region Properties

		/// <summary>
		/// One args instance is reused for every IsReadOnly call so that per-cell painting does not
		/// allocate. Handlers must therefore read it only during the event and must not keep it.
		/// </summary>
		private WxGridView.RowCellReadOnlyEventArgs _readOnlyEventArgs = new WxGridView.RowCellReadOnlyEventArgs(0, null);
		private bool _allowResetColumns = true;
		private bool _autoBestFitColumns = true;
		private bool _inBestFit;
		private bool _enableContextMenu = true;
		private bool _inactiveRecordDisplay;

		#endregion Properties
		
		public WxGridView() : this(null)
		{
			//Since we are in DesignMode, we need to turn off auto-resize of all columns
			this.OptionsView.ColumnAutoWidth = false;
		}

		public WxGridView(WxGrid grid) : base(grid)
		{
			this.DataSourceChanged += new EventHandler(WxGridView_DataSourceChanged);
			this.MasterRowExpanded += new CustomMasterRowEventHandler(WxGridView_MasterRowExpanded);

			//Event to add a custom grid menu
			this.PopupMenuShowing += new PopupMenuShowingEventHandler(wxGridView_ShowGridMenu);

			this.RowClick += WxGridView_RowClick;
			//Since we are not in DesignMode, we need to turn off auto-resize of all columns,
			//unless we are being populated from a custom workspace (which will have already
			//turned it off
			this.OptionsView.ColumnAutoWidth = false;

			//Set the Best Fit Max Row Count
			this.BestFitMaxRowCount = DEFAULT_MAX_BEST_FIT_ROWS;

			//Set the ShowAutoFilterRow option
			this.OptionsView.ShowAutoFilterRow = WxSystem.UserManager.CurrentUser != null && WxSystem.UserManager.CurrentUser.Profile.EnableGridAutoFilter;

			//Enable the saving of conditional formatting rules
			this.OptionsLayout.StoreFormatRules = true;
			this.OptionsMenu.ShowConditionalFormattingItem = true;

			this.OptionsFilter.ColumnFilterPopupMode = ColumnFilterPopupMode.Classic;

			HookStyleChanged();
		}

		public bool RememberRowSelection { get; set; }

		public int LastRowIndex { get; set; }

		public void ResetLastRowIndex()
		{
			this.LastRowIndex = 0;
		}

		void WxGridView_RowClick(object sender, RowClickEventArgs e)
		{
			this.LastRowIndex = e.RowHandle;
		}

		private void RemoveSavedSort()
		{
			CachedColumnList columnList;
			if (GridViewManager.ColumnCache.TryGetValue(GridViewManager.GetCacheKey(this), out columnList))
			{
				//remove info about sort order which presumably was set by the user intentionally
				columnList.SortInfo = null;
			}
		}

		protected override void OnGridControlChanged(GridControl prevControl)
		{
			if (prevControl != null)
			{
				prevControl.HandleDestroyed -= GridControl_HandleDestroyed;
			}

			base.OnGridControlChanged(prevControl);

			if (GridControl != null)
			{
				GridControl.HandleDestroyed += GridControl_HandleDestroyed;
			}
		}

		/// <summary>
		/// The style hook is released when the control's handle goes, so a destroyed grid stops
		/// reacting to skin changes.
		/// </summary>
		void GridControl_HandleDestroyed(object sender, EventArgs e)
		{
			UnHookStyleChanged();
			GridControl.HandleDestroyed -= GridControl_HandleDestroyed;
		}

		protected internal void UnHookStyleChanged()
		{
			LookAndFeel.StyleChanged -= Default_StyleChanged;
		}

		protected internal void HookStyleChanged()
		{
			// Unhooking first keeps a repeated call from attaching the handler twice.
			UnHookStyleChanged();
			LookAndFeel.StyleChanged += Default_StyleChanged;
		}

		/// <summary>
		/// Both cached appearances take their colours from the current skin, so they are rebuilt on
		/// a style change. The read-only one is cleared and recreated lazily, and column colours
		/// are reapplied only after initialisation.
		/// </summary>
		private void Default_StyleChanged(object sender, EventArgs e)
		{
			CreateInactiveTextAppearance();
			_readOnlyCellAppearance = null;

			if (this.IsInitialized)
			{
				SetReadOnlyColumns();
			}
		}

		/// <summary>
		/// Raises the End Init event
		/// </summary>
		protected override void OnEndInit()
		{
			base.OnEndInit();

			//Display the FindPanel if the setting is enabled
			if (WxSystem.UserManager.CurrentUser != null && WxSystem.UserManager.CurrentUser.Profile.EnableGridFindPanel)
			{
				this.ShowFindPanel();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.GridControl != null)
				{
					this.GridControl.HandleDestroyed -= GridControl_HandleDestroyed;
				}

				this.DataSourceChanged -= new EventHandler(WxGridView_DataSourceChanged);

				this.MasterRowExpanded -= new CustomMasterRowEventHandler(WxGridView_MasterRowExpanded);

				//Event to add a custom grid menu
				this.PopupMenuShowing -= new PopupMenuShowingEventHandler(wxGridView_ShowGridMenu);

				this.RowCellStyle -= new RowCellStyleEventHandler(WxGridView_RowCellStyle);
				this.InvalidRowException -= new InvalidRowExceptionEventHandler(view_InvalidRowException);
				this.FocusedColumnChanged -= new FocusedColumnChangedEventHandler(view_FocusedColumnChanged);
				this.RowClick -= WxGridView_RowClick;

				UserLookAndFeel.Default.StyleChanged -= Default_StyleChanged;
			}

			base.Dispose(disposing);
		}

		protected override void OnColumnWidthChanged(GridColumn column)
		{
			base.OnColumnWidthChanged(column);

			// The best fit that automatic best fit runs is no manual resize.
			if (_inBestFit)
				return;

			// Any manual resize turns automatic best fit off, and AutoBestFitChanged records that
			// in the column cache straight away. Without this the next load would best-fit again
			// and undo the user's widths.
			AutoBestFitColumns = false;

			//Bug #9372 - if we disable AutoBestFit, that change needs to be saved immediately
			//because the user expects that when they adjust the columns to no longer bestfit
			//things, that will be saved and remembered.  Yet there is no specific "Save" event
			//for us to intercept ... so we need to save on an event that won't inadvertently
			//help our changes ... like OnColumnWidthChanged
			AutoBestFitChanged();
		}

		public GridColumn AddColumn(string FieldName, string Caption, int nVisibilityIndex)
		{
			GridColumn g = this.Columns.ColumnByFieldName(FieldName);
			if (g == null)
			{
				g = new GridColumn();
				g.FieldName = FieldName;
				g.Caption = Caption;
				g.VisibleIndex = nVisibilityIndex;
				
				//note GridView.Columns.Insert doesn't actually work, we should create a new GridColumnCollection instead
				if (nVisibilityIndex >= 0 && nVisibilityIndex < this.Columns.Count)
					this.Columns.Insert(nVisibilityIndex, g);
				else
					this.Columns.Add(g);
			}
			
			return g;
		}
		
		public GridColumn AddColumn(string FieldName, string Caption, DevExpress.Data.UnboundColumnType unboundType)
		{
			GridColumn g = AddColumn(FieldName, Caption, this.Columns.Count);
			g.UnboundType = unboundType;
			return g;
		}
		
		public List<GridColumn> ExtractColumns()
		{
			List<GridColumn> ord = new List<GridColumn>();
			foreach (GridColumn col in this.Columns)
			{
				ord.Add(col);
			}
			
			return ord;
		}
		
		// Finally, a comparasion function for the sort
		public static int VisibilityComparer(GridColumn g1, GridColumn g2)
		{
			// -1 = x is first
			//  0 = equal
			//  1 = y is first
			
			if (g1.VisibleIndex == g2.VisibleIndex)
				return 0;
				
			// Hidden columns (VisibleIndex -1) sort after every visible column. Two hidden columns
			// compare equal.
			if (g1.VisibleIndex == -1)
				return 1;
				
			if (g2.VisibleIndex == -1)
				return -1;
				
			if (g1.VisibleIndex > g2.VisibleIndex)
				return 1;
			else
				return -1;
		}
		
		public void InsertColumn(GridColumn g, int nVisibilityIndex)
		{
			g.VisibleIndex = nVisibilityIndex;
			this.Columns.Add(g);
		}
		
		private void WxGridView_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
		{
			//This will populate the consolidated detail tree's structure
			GetVisibleDetailView(e.RowHandle);
		}

		public delegate void WxGridEditorEnabled(bool enabled);

		public event WxGridEditorEnabled GridEditorEnabledChanged;

		public void EnableGridEditing(bool bEnable, System.Type _entityType)
		{
			//Current edits will prevent changes, so close the editor if needed
			if (this.IsEditing)
			{
				this.CloseEditor();
			}

			this.OptionsBehavior.Editable = bEnable;

			//Only show the "NewRow" option if the Entity Type has Create permissions
			if (true == bEnable && _entityType != null	&&
				SecurityMgrProxy.HasObjectPermission(_entityType, PermissionType.Create) == true &&
				!GridControl.ServerMode)
			{
				this.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			}
			else
			{
				this.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
			}

			if (GridEditorEnabledChanged != null)
			{
				GridEditorEnabledChanged(bEnable);
			}
		}
		
		public void EnableInactiveRecordDisplay(bool bEnable)
		{
			if (bEnable != _inactiveRecordDisplay)
			{
				//Remove any existing event handlers
				this.RowCellStyle -= new RowCellStyleEventHandler(WxGridView_RowCellStyle);

				//If we are enabling, attach the necessary styling event handlers
				if (bEnable)
					this.RowCellStyle += new RowCellStyleEventHandler(WxGridView_RowCellStyle);
				
				//Set the state field so we don't ever try to do the thing twice
				_inactiveRecordDisplay = bEnable;
			}
		}
		
		public delegate void RowCellReadOnlyEventHandler(object sender, RowCellReadOnlyEventArgs e);

		public event RowCellReadOnlyEventHandler RowCellReadOnly;

		public void WxGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			//reguler styling
			if (e.RowHandle >= 0)
			{
				IActiveRecord ar = this.GetRow(e.RowHandle) as IActiveRecord;
				if(ar != null && !ar.IsActiveRecord)
				{
					e.CombineAppearance(this.InactiveTextAppearance);
				}

				// The read-only shade is applied to the focused cell when focused-cell appearance
				// is on, or to unselected cells whose back colour is still the skin's window
				// colour. This keeps it from overriding selection colours or any custom cell
				// colour.
				if (IsReadOnly(e.RowHandle, e.Column) && ((e.RowHandle == gridView.FocusedRowHandle
					&& e.Column == gridView.FocusedColumn && OptionsSelection.EnableAppearanceFocusedCell)
					|| (!gridView.IsRowSelected(e.RowHandle) && e.Appearance.BackColor == GridSkins.GetSkin(this).TranslateColor(SystemColors.Window))))
				{
					e.CombineAppearance(this.ReadOnlyCellAppearance);
				}
			}
			else if (e.RowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
			{
				e.Appearance.Assign(this.Appearance.Row);
			}
		}

		private DevExpress.Utils.AppearanceObject _inactiveTextAppearance;
		private DevExpress.Utils.AppearanceObject _readOnlyCellAppearance;

		public AppearanceObject InactiveTextAppearance
		{
			get
			{
				if (_inactiveTextAppearance == null)
				{
					CreateInactiveTextAppearance();
				}

				return _inactiveTextAppearance;
			}
		}

		public AppearanceObject ReadOnlyCellAppearance
		{
			get
			{
				if (_readOnlyCellAppearance == null)
				{
					_readOnlyCellAppearance = CreateReadOnlyCellAppearance(this);
				}

				return _readOnlyCellAppearance;
			}
			internal set
			{
				_readOnlyCellAppearance = value;
			}
		}

		private void CreateInactiveTextAppearance()
		{
			Color textColor = GridSkins.GetSkin(this).TranslateColor(SystemColors.GrayText);
			_inactiveTextAppearance = new AppearanceObject();
			_inactiveTextAppearance.ForeColor = textColor;
		}

		public static AppearanceObject CreateReadOnlyCellAppearance(DevExpress.Skins.ISkinProvider provider)
		{
			Color bColor = GridSkins.GetSkin(provider).TranslateColor(SystemColors.ControlLight);
			return new AppearanceObject()
			{
				BackColor = bColor
			};
		}

		public virtual bool IsReadOnly(int rowHandle, GridColumn column)
		{
			bool isReadOnly = false;

			// These view and column settings short-circuit, and RowCellReadOnly is raised only
			// when none of them already makes the cell read-only.
			if (this.OptionsBehavior.Editable == false || column.OptionsColumn.ReadOnly || column.OptionsColumn.AllowEdit == false || (column.ColumnEdit != null && column.ColumnEdit.ReadOnly))
			{
				isReadOnly = true;
			}
			else if (this.RowCellReadOnly != null)
			{
				// Assign resets ReadOnly to false before each raise, so a cell counts as read-only
				// only if a handler sets it on this call.
				this._readOnlyEventArgs.Assign(rowHandle, column);
				this.RowCellReadOnly(this, this._readOnlyEventArgs);
				isReadOnly = this._readOnlyEventArgs.ReadOnly;
			}

			return isReadOnly;
		}

		/// <summary>
		/// Handle the cell editing permissions
		/// </summary>
		public void HandleShowingEditorForReadOnlyCells(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int rowHandle = this.FocusedRowHandle;
			object focusedObject = this.GetRow(rowHandle);

			if (focusedObject != null)
			{
				//Check permission for entire row first
				if (!SecurityMgrProxy.HasObjectPermission(focusedObject, PermissionType.Edit))
				{
					e.Cancel = true;
					return;
				}

				//Check for read-only columns
				if (this.FocusedColumn != null && IsReadOnly(rowHandle, this.FocusedColumn))
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Simply grays the text in the row (but doesn't disallow selection ...
		/// no idea how to do that)
		/// </summary>
		public static void GrayTextRowIfNoEditPermission(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
		{
			DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			//If assigned (always check?) change grid text to greyed out
			if (e.RowHandle >= 0)
			{
				object row = view.GetRow(e.RowHandle);

				if (row != null && !SecurityMgrProxy.HasObjectPermission(row, PermissionType.Edit))
				{
					Color textColor = GridSkins.GetSkin(view).TranslateColor(SystemColors.GrayText);

					e.Appearance.ForeColor = textColor;
				}
			}
		}

		public void WxGridView_DataSourceChanged(object sender, System.EventArgs e)
		{
			Type sourceObj = null;

			// The handler detaches itself while it runs because SetDataSource below changes the
			// data source again; without this it would re-enter itself. The finally block
			// re-attaches it on every exit path, including the early returns.
			this.DataSourceChanged -= new EventHandler(WxGridView_DataSourceChanged);

			try
			{
				//If the grid datasource is null (i.e. kickoff without data) then do nothing
				if (this.DataSource == null)
					return;

				//Find the tableEntity to allow the IActiveRecord color coding
				if ((this.DataSource is BindingSource) == false &&
					(this.DataSource is IServerBindingSource) == false &&
					(this.DataSource is DevExpress.Data.IListServer) == false &&
					(this.GridControl.DataSource is IListSource) == false)
				{
					if (GridViewManager.IsAutoPopulate)
					{
						sourceObj = ControlFactory.GetDataSourceListObjectType(this.DataSource);

						if (sourceObj != null)
						{
							this.EntityType = sourceObj;
						}
					}

					BindingSource newBindingSource = new BindingSource();
					newBindingSource.DataSource = this.DataSource;
					BindingContext context = new BindingContext();

					//NOTE: we are calling this set method to provide a common approach to reset properties when the datasource changes
					this.SetDataSource(context, newBindingSource, null);

					return;
				}

				if (GridViewManager.IsAutoPopulate)
				{
					sourceObj = ControlFactory.GetDataSourceListObjectType(this.DataSource);

					if (sourceObj != null)
					{
						this.EntityType = sourceObj;
					}
				}

				if (!(this.GridControl.DataSource is IListSource))
				{
					BindingContext context = new BindingContext();
					this.SetDataSource(context, this.DataSource, null);
				}

				//Attempt to enable color-coding of IActiveRecord inactive Entities
				if (EntityType != null && typeof(IActiveRecord).IsAssignableFrom(EntityType))
				{
					EnableInactiveRecordDisplay(true);
				}

				CheckAutoBestFit();

				//Remember the type
				if (_entityType != null)
				{
					_tableName = _entityType.Name;
				}

				GridViewManager.RestoreConditionalFormatting(this);
			}
			finally
			{
				this.DataSourceChanged += new EventHandler(WxGridView_DataSourceChanged);
			}
		}

		private System.Type _entityType;

		public Type EntityType
		{
			get
			{
				return _entityType;
			}
			set
			{
				bool bNeedColumnSetup = false;

				// Columns are generated only when the type really changes and the view has no
				// columns yet, so setting EntityType never replaces columns that were restored
				// from a layout or added by hand.
				if (_entityType != value && Columns.Count == 0)
				{
					bNeedColumnSetup = true;
				}

				_entityType = value;

				if (bNeedColumnSetup)
				{
					GridViewManager.SetColumns(this);	// Added for editing. Defect 9658
				}
			}
		}

		private System.Type _tooltipEntityType;

		public Type ToolTipEntityType
		{
			get
			{
				if (_tooltipEntityType == null)
				{
					return this.EntityType;
				}
				else
				{
					return _tooltipEntityType;
				}
			}
			set
			{
				_tooltipEntityType = value;
			}
		}

		/// <summary>
		/// A property to allow/disallow the resetting of column layout (via the right-click "Reset columns" command)
		/// </summary>
		[DefaultValueAttribute(true)]
		public bool AllowResetColumns
		{
			get
			{
				return _allowResetColumns;
			}
			set
			{
				_allowResetColumns = value;
			}
		}

		[DefaultValueAttribute(true)]
		public bool AutoBestFitColumns
		{
			get
			{
				return _autoBestFitColumns;
			}
			set
			{
				_autoBestFitColumns = value;
			}
		}

		private bool _cacheUnboundColumns;

		/// <summary>
		/// If CacheUnboundColumns is true, any unbound columns that are loaded will be
		/// treated like regular columns and saved with the layout.  Setting this
		/// property to false will mean that things like color-coded highlight columns
		/// will no longer display their color-coded information.
		/// </summary>		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CacheUnboundColumns
		{
			get { return _cacheUnboundColumns; }
			set { _cacheUnboundColumns = value; }
		}

		private string _tableName;
		/// <summary>
		/// Allows us to optionally store the data's table name for identification
		/// in persisting data.
		/// </summary>
		public string TableName
		{
			get { return _tableName; }
			set { _tableName = value; }
		}

		public string ColumnProfileKey { get; set; }

		public delegate void GridEventHandler(object sender, System.EventArgs e);

		public event GridEventHandler SaveCustomView;

		public delegate void SavingCustomViewEventHandler(object sender, SavingCustomViewArgs e);

		public event SavingCustomViewEventHandler SavingCustomView;

		public void OnSavingCustomView(ValviVik.CribMaster.BOL.Util.BinaryImageDictionary viewInfo)
		{
			if (SavingCustomView != null)
			{
				SavingCustomView(this, new SavingCustomViewArgs(viewInfo));
			}
		}

		public class SavingCustomViewArgs : EventArgs
		{
			public readonly BinaryImageDictionary ViewInfo;

			internal SavingCustomViewArgs(BinaryImageDictionary viewInfo)
			{
				this.ViewInfo = viewInfo;
			}
		}

		public delegate void LoadingCustomViewEventHandler(object sender, LoadingCustomViewArgs e);

		public event LoadingCustomViewEventHandler LoadingCustomView;

		public bool OnLoadingCustomView(ValviVik.CribMaster.BOL.Util.BinaryImageDictionary viewInfo)
		{
			bool handled = false;

			if (LoadingCustomView != null)
			{
				LoadingCustomViewArgs args = new LoadingCustomViewArgs(viewInfo);
				LoadingCustomView(this, args);
				handled = args.Handled;
			}

			return handled;
		}

		public class LoadingCustomViewArgs : EventArgs
		{
			public readonly BinaryImageDictionary ViewInfo;

			public bool Handled { get; set; }

			internal LoadingCustomViewArgs(BinaryImageDictionary viewInfo)
			{
				this.ViewInfo = viewInfo;
			}
		}

		protected override string ViewName
		{
			get
			{
				return "WxGridView";
			}
		}

		/// <summary>
		/// A property to allow disabling of the context menu
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EnableContextMenu
		{
			get
			{
				return this._enableContextMenu;
			}
			set
			{
				this._enableContextMenu = value;
			}
		}

		public void SetDefaultViewOptions()
		{
			if (String.IsNullOrEmpty(this.Name))
			{
				this.Name = "gridView1";
			}

			this.BestFitMaxRowCount = WxGridView.DEFAULT_MAX_BEST_FIT_ROWS;
			this.OptionsView.ColumnAutoWidth = false;

			this.EntityType = this.GetTableType();

			//Add behavior for invalid row checking
			this.InvalidRowException += new InvalidRowExceptionEventHandler(view_InvalidRowException);
			this.FocusedColumnChanged += new FocusedColumnChangedEventHandler(view_FocusedColumnChanged);
		}

		public void CheckAutoBestFit()
		{
			if (AutoBestFitColumns)
			{
				_inBestFit = true;
				GridManager.BestFitColumns(this);
				_inBestFit = false;
				return;
			}

			bool bBestFit = false;
			CachedColumnList columns = GridViewManager.GetColumnCache(this);
			// When the view flag is off, a cached layout that has auto best fit on still best-fits
			// the columns.
			if (columns != null && columns.AutoBestFitColumns)
			{
				bBestFit = true;
			}

			if (bBestFit)
			{
				_inBestFit = true;
				GridManager.BestFitColumns(this);
				_inBestFit = false;
			}
		}
		
		public Type GetTableType()
		{
			return ControlFactory.GetDataSourceListObjectType(this.DataSource);
		}
		
		private void view_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			object focusedObject = this.GetRow(this.FocusedRowHandle);
			// Errors are refreshed only when focus actually moves from another column. Rows with
			// no broken rules have their column errors cleared.
			if (focusedObject != null && focusedObject is Csla.Core.BusinessBase && ((Csla.Core.BusinessBase)focusedObject).BrokenRulesCollection != null && e.PrevFocusedColumn != null)
			{
				if (((Csla.Core.BusinessBase)focusedObject).BrokenRulesCollection.Count > 0)
				{
					foreach (Csla.Validation.BrokenRule rule in ((Csla.Core.BusinessBase)focusedObject).BrokenRulesCollection)
					{
						this.SetColumnError(this.Columns[rule.Property], rule.Description, ValviVik.CribMaster.UI.Controls.DelayedBindingControl.ConvertErrorSeverity(rule.Severity));
					}
				}
				else
				{
					this.ClearColumnErrors();
				}
			}
		}

		private void view_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
		{
			e.ExceptionMode = ExceptionMode.NoAction;

			//Handle more elaborate notifications
			if (((Csla.Core.BusinessBase)e.Row).BrokenRulesCollection.Count > 0)
			{
				foreach (Csla.Validation.BrokenRule rule in ((Csla.Core.BusinessBase)e.Row).BrokenRulesCollection)
				{
					this.SetColumnError(this.Columns[rule.Property], rule.Description, ValviVik.CribMaster.UI.Controls.DelayedBindingControl.ConvertErrorSeverity(rule.Severity));
				}
			}
		}


		public bool HasColumnError(int rowHandle, GridColumn column)
		{
			return HasColumnError(this, rowHandle, column);
		}

		public static bool HasColumnError(GridView view, int rowHandle, GridColumn column)
		{
			return GetColumnErrorType(view, rowHandle, column) != DevExpress.XtraEditors.DXErrorProvider.ErrorType.None;
		}

		public static DevExpress.XtraEditors.DXErrorProvider.ErrorType GetColumnErrorType(GridView view, int rowHandle, GridColumn column)
		{
			if (rowHandle == view.FocusedRowHandle)
				return view.GetColumnErrorType(column);

			if (column == null)
				return view.DataController.GetErrorType(rowHandle);

			return view.DataController.GetErrorType(rowHandle, column.ColumnHandle);
		}


		private GridColumnCollection _fixedColumns;

		public GridColumnCollection FixedColumns
		{
			get
			{
				if (this._fixedColumns == null)
				{
					this._fixedColumns = new GridColumnCollection(this);
				}

				return this._fixedColumns;
			}
		}

		protected override void ApplyLevelDefaults(BaseView newGV, BaseView defaultView, DevExpress.Data.Details.DetailInfo di, string levelName)
		{
			base.ApplyLevelDefaults(newGV, defaultView, di, levelName);

			//Force repositioning components of the detail view that wouldn't otherwise be set
			WxGridView gv = newGV as WxGridView;
			if (gv != null)
			{
				gv.SetDefaultViewOptions();
			}
		}

		public void SetScrollWidth(int width)
		{
		}

		private void wxGridView_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
		{
			if (e.MenuType == GridMenuType.Column)
			{
				WxGridView view = sender as WxGridView;
				if (view == null)
					return;

				WxGrid wxGrid = this.GridControl as WxGrid;

				GridViewColumnMenu menu = e.Menu as GridViewColumnMenu;

				DXMenuItem item = null;

				foreach (DXMenuItem menuItem in (menu as DXSubMenuItem).Items)
				{
					if (GridStringId.MenuColumnBestFit.Equals(menuItem.Tag))
					{
						menuItem.Shortcut = Shortcut.ShiftF5;
						break;
					}
				}
				
				// The code assumes that item 2 of the column menu is the built-in clear-sorting
				// item. The handler is removed before it is added so that opening the menu again
				// does not attach it twice. "Save current sort" goes in directly after it.
				if (view.SortInfo.Count > 0)
				{
					(menu as DXSubMenuItem).Items[2].Click -= new EventHandler(view.restoreDefaultSort_Click);
					(menu as DXSubMenuItem).Items[2].Click += new EventHandler(view.restoreDefaultSort_Click);

					item = new DXMenuItem(Resources.IDS_SAVECURRENTSORT);
					item.Click += new EventHandler(view.saveCurrentSort_Click);
					(menu as DXSubMenuItem).Items.Insert(3, item);
				}

				var autoBestFitChecked = new DXMenuCheckItem(Resources.IDS_AUTOMATICALLYBESTFIT);
				autoBestFitChecked.Checked = this.AutoBestFitColumns;
				autoBestFitChecked.Click += new EventHandler(view.autoBestFit_Click);
				(menu as DXSubMenuItem).Items.Add(autoBestFitChecked);

				if (wxGrid !=null && (wxGrid.DataGenerator != null || wxGrid.ServerMode))
				{
					item = new DXMenuItem(Resources.IDS_REFRESH);
					item.BeginGroup = true;
					item.Shortcut = Shortcut.F5;
					item.Click += new EventHandler(view.refresh_Click);
					(menu as DXSubMenuItem).Items.Add(item);
				}

				if (this.AllowResetColumns)
				{
					item = new DXMenuItem(Resources.IDS_RESETCOLUMNS);
					item.Click += new EventHandler(view.resetColumns_Click);
					item.Shortcut = Shortcut.CtrlShiftF5;
					(menu as DXSubMenuItem).Items.Add(item);
				}

				item = new DXMenuCheckItem(Resources.IDS_ENABLEAUTOFILTER, view.OptionsView.ShowAutoFilterRow);
				item.Shortcut = Shortcut.CtrlF;
				item.Click += new EventHandler(view.enableAutoFilter_Click);
				// The hit info is captured when the menu opens, so the toggle can focus the column
				// that was right-clicked, not whatever lies under the mouse at click time.
				item.Tag = GetMouseHitInfo();
				(menu as DXSubMenuItem).Items.Add(item);

				if (view.GridControl.IsPrintingAvailable)
				{
					item = new DXMenuItem(Resources.IDS_PRINT);
					item.BeginGroup = true;
					item.Click += new EventHandler(view.print_Click);
					(menu as DXSubMenuItem).Items.Add(item);

					item = new DXMenuItem(Resources.IDS_PRINTPREVIEW);
					item.Click += new EventHandler(view.printPreview_Click);
					(menu as DXSubMenuItem).Items.Add(item);
				}

				item = new DXMenuItem(Resources.IDS_EXPORT);
				item.Click += new EventHandler(view.export_Click);
				(menu as DXSubMenuItem).Items.Add(item);

				if (this.SaveCustomView != null)
				{
					item = new DXMenuItem(Resources.IDS_SAVECUSTOMIZEDVIEW);
					item.BeginGroup = true;
					item.Click += new EventHandler(view.saveCustomizedView_Click);
					(menu as DXSubMenuItem).Items.Add(item);
				}

				var footerCheckItem = new DXMenuCheckItem(Resources.IDS_SHOWSUMMARYFOOTER);
				footerCheckItem.CheckedChanged += new EventHandler(view.footerCheck_CheckedChanged);
				footerCheckItem.BeginGroup = true;
				(menu as DXSubMenuItem).Items.Add(footerCheckItem);
			}
			else if (this.EnableContextMenu && e.MenuType == GridMenuType.Row)
			{
				if (this.SelectedRowsCount >= 1)
				{
					// The row menu is built for the type of the first selected row, which is
					// stored in the menu's Tag.
					object o = this.GetRow(this.GetSelectedRows()[0]);

					if (o != null)
					{
						e.Menu.Tag = o;

						//Call the WxContextMenuManager's internal AddMenuItems method
						WxContextMenuManager.AddMenuItems(o.GetType(), e.Menu);
					}
				}
			}
			else if (this.EnableContextMenu && e.MenuType == GridMenuType.User && this.EntityType != null)
			{
				//Create a standard GridViewMenu (we want the same default view options from that view)
				//and then decorate it with the appropriate menu items
				e.Menu = new GridViewMenu(this);

				//Call the WxContextMenuManager's internal AddMenuItems method
				WxContextMenuManager.AddMenuItems(this.EntityType, e.Menu);
			}
		}

		private void restoreDefaultSort_Click(object sender, EventArgs e)
		{
			RemoveSavedSort();
		}

		private void saveCurrentSort_Click(object sender, EventArgs e)
		{
			GridViewManager.CacheColumns(this, true);
		}

		private void footerCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			// The footer is toggled and not set from the check item, which starts unchecked every
			// time the menu opens.
			this.OptionsView.ShowFooter = !this.OptionsView.ShowFooter;
		}

		/// <summary>
		/// The click flips the current value without reading the item's check state, so the view
		/// stays the source of truth.
		/// </summary>
		private void autoBestFit_Click(object sender, EventArgs e)
		{
			this.AutoBestFitColumns = !this.AutoBestFitColumns;
			AutoBestFitChanged();
		}

		private void AutoBestFitChanged()
		{
			//If this is now set to true, then do a BestFit operation now
			if (AutoBestFitColumns == true)
			{
				// Best fit runs at once when the option is turned on. The setting is saved into
				// the column cache in both directions.
				_inBestFit = true;
				this.BestFitColumns();
				_inBestFit = false;
			}

			//Save the AutoBestFit change directly in the CacheColumnList
			//otherwise if we badly mess up the columns no way to reset
			CachedColumnList columns = GridViewManager.GetColumnCache(this);
			if (columns != null)
			{
				columns.AutoBestFitColumns = AutoBestFitColumns;
			}
		}

		void refresh_Click(System.Object sender, System.EventArgs e)
		{
			this.ReloadDataSource(ResetType.refresh);
		}

		public enum ResetType { none, force, refresh };

		public event ReloadDataSourceEventHandler OnReloadDataSource;

		public class ReloadDataSourceArgs : System.EventArgs
		{
			public ReloadDataSourceArgs(WxGridView view)
			{
				View = view;
				Handled = false;
				ResetType = ResetType.force;
			}

			public WxGridView View { get; private set; }

			public bool Handled { get; set; }

			public ResetType ResetType { get; set; }
		}

		public delegate void ReloadDataSourceEventHandler(object sender, ReloadDataSourceArgs e);

		public event EventHandler DataReloaded;

		public bool ReloadDataSource()
		{
			return this.ReloadDataSource(ResetType.force);
		}

		public bool ReloadDataSource(ResetType nResetType)
		{
			bool bReloaded = false;
			
			try
			{
				this.BeginUpdate();
				
				if (this.OnReloadDataSource != null)
				{
					ReloadDataSourceArgs args = new ReloadDataSourceArgs(this);
					args.ResetType = nResetType;

					OnReloadDataSource(this, args);

					// A handler that sets Handled ends the reload here. It returns true without
					// raising DataReloaded, while EndUpdate still runs in the finally block.
					if (args.Handled)
					{
						return true;
					}
				}

				bReloaded = this.ReloadData();
			}
			finally
			{
				this.EndUpdate();
			}
			
			if (bReloaded)
			{
				if (this.DataReloaded != null)
				{
					this.DataReloaded(this, EventArgs.Empty);
				}
			}
			
			return bReloaded;
		}

		private bool ReloadData()
		{
			bool bReloaded = false;

			//Refresh option only if we are a wxGrid and we have a 
			//Binding Source and a RefreshDataSource delegate
			WxGrid wxGrid = (WxGrid)this.GridControl;
			if (wxGrid.DataGenerator != null && wxGrid.BindingSource != null)
			{
				//If we are in an active edit, we need to cancel (since we are regenerating the entire dataset)
				if (EditManager.IsRegistered(this.GridControl))
				{
					EditManager.GetTracker(this.GridControl).CancelEdit();
				}

				//Refresh the BindingSource
				object data = wxGrid.DataGenerator();

				// Server-mode sources are bound directly with the server hooks on. For anything
				// else the server hooks are removed first, and a server-mode grid has its source
				// set to null before it goes back to the BindingSource.
				if (data is DevExpress.Data.IListServer)
				{
					wxGrid.ServerMode = true;
					wxGrid.DataSource = data;
					wxGrid.HookServerBindingSource();
				}
				else
				{
					wxGrid.UnHookServerBindingSource();

					if(wxGrid.ServerMode)
					{
						wxGrid.DataSource = null;
					}

					wxGrid.BindingSource.DataSource = data;
					wxGrid.DataSource = wxGrid.BindingSource;
					wxGrid.ServerMode = false;
				}

				bReloaded = true;
			}
			//Refresh option only if we have a RefreshDataSource delegate (no BindingSource)
			//Our result isn't known so we'll assume success
			else if (wxGrid.DataGenerator != null)
			{
				wxGrid.DataSource = wxGrid.DataGenerator();
				bReloaded = true;
			}

			//else nothing to refresh, so nothing is reloaded

			else
			{
				bReloaded = false;
			}


			// The last clicked row is restored only when it is above 0, so row 0 and negative
			// handles such as the filter row are never re-focused.
			if (this.RememberRowSelection && this.LastRowIndex > 0)
			{
				this.FocusedRowHandle = this.LastRowIndex;
				this.TopRowIndex = this.LastRowIndex;
			}

			return bReloaded;
		}

		private void saveCustomizedView_Click(object sender, System.EventArgs e)
		{
			if (this.SaveCustomView != null)
			{
				this.SaveCustomView(this, System.EventArgs.Empty);
			}
			else
			{
				// Reached only if the menu item outlives its subscribers, because the item is
				// shown only while SaveCustomView has handlers.
				throw new System.Exception("The method or operation is not implemented.");
			}
		}

		private void printPreview_Click(object sender, System.EventArgs e)
		{
			if (this.CheckPrintingAllowed())
			{
				this.GridControl.ShowPrintPreview();
			}
		}

		private void print_Click(object sender, System.EventArgs e)
		{
			if (this.CheckPrintingAllowed())
			{
				this.GridControl.Print();
			}
		}

		private void export_Click(object sender, System.EventArgs e)
		{
			string entityName = this.EntityType == null ? string.Empty : this.EntityType.Name;
			
			SaveFileDialog dialog = new SaveFileDialog();
			// ToFileTime gives a large tick count, so each default file name is distinct, for
			// example "Item_131234567890123456".
			dialog.FileName = string.Format("{0}_{1}", entityName, DateTime.Now.ToFileTime());

			dialog.Filter = "Excel File (*.xlsx;*.xls)|*.xlsx;*.xls" +
							"|PDF File (*.pdf)|*.pdf" +
							"|Comma-separated values (*.csv)|*.csv" +
							"|HTML File (*.html)|*.html" +
							"|Text File (*.txt) |*.txt";
			
			if(DialogResult.OK == dialog.ShowDialog())
			{
				string filepath = dialog.FileName;

				try
				{
					// ".xlsx" is tested before ".xls"; the order only matters if one test could
					// swallow the other. A name matching no listed extension exports nothing, yet
					// the success prompt still appears.
					if (filepath.EndsWith(".xlsx"))
					{
						this.GridControl.ExportToXlsx(filepath);
					}
					else if (filepath.EndsWith(".xls"))
					{
						this.GridControl.ExportToXls(filepath);
					}
					else if (filepath.EndsWith(".pdf"))
					{
						this.GridControl.ExportToPdf(filepath);
					}
					else if (filepath.EndsWith(".html"))
					{
						this.GridControl.ExportToHtml(filepath);
					}
					else if (filepath.EndsWith(".csv"))
					{
						this.GridControl.ExportToCsv(filepath);
					}
					else if (filepath.EndsWith(".txt"))
					{
						this.GridControl.ExportToText(filepath);
					}

					if (WxMessageBox.Show(string.Format("Export was successful.\n\rDo you want to open file {0} ?", filepath),
										  MessageBoxButtons.OKCancel) == DialogResult.OK)
					{
						System.Diagnostics.ProcessStartInfo processInfo = new System.Diagnostics.ProcessStartInfo();
						processInfo.FileName = filepath;
						System.Diagnostics.Process.Start(processInfo);
					}
				}
				catch (Exception exc)
				{
					WxMessageBox.Show(String.Format("Export failed: {0}", exc.GetBaseException().Message));
				}
			}
		}			
		
		private bool CheckPrintingAllowed()
		{
			// Printing is allowed only below MAX_PRINT_ROWS; exactly 5000 rows is already refused.
			if (this.RowCount < MAX_PRINT_ROWS)
			{
				return true;
			}

			WxMessageBox.Show(	Resources.IDS_THENUMBEROFRECORDSINTHELIST_0_EXCEEDSTHEALLOWEDPRINTABLEMAXIMUMOF_1,
								MessageBoxButtons.OK,
								MessageBoxIcon.Error,
								this.RowCount,
								MAX_PRINT_ROWS);

			return false;
		}

		private void enableAutoFilter_Click(object sender, System.EventArgs e)
		{
			ToggleAutoFilter(sender);
		}

		private void ToggleAutoFilter(object sender)
		{
			this.OptionsView.ShowAutoFilterRow = !this.OptionsView.ShowAutoFilterRow;

			////Check to see if it is enabled
			if (this.OptionsView.ShowAutoFilterRow)
			{
				this.FocusedRowHandle = DevExpress.XtraGrid.GridControl.AutoFilterRowHandle;
				// Focus is set a second time if the first attempt left row 0 focused.
				if (this.FocusedRowHandle == 0)
					this.FocusedRowHandle = DevExpress.XtraGrid.GridControl.AutoFilterRowHandle;

				DXMenuCheckItem menuItem = sender as DXMenuCheckItem;

				if (menuItem != null)
				{
					// Set the focused column to the column whose menu item has been clicked.
					DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi = menuItem.Tag as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo;
					// hi is not null-checked, so this relies on the Tag having been set to a
					// GridHitInfo, as the column menu does.
					if (hi.InColumnPanel && hi.Column != null)
					{
						this.FocusedColumn = hi.Column;
					}
				}
				this.ShowEditor();
			}
			else if (this.FocusedRowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
				this.FocusedRowHandle = 0;
		}
		
		protected override void UpdateEditorProperties(BaseEdit editor)
		{
			base.UpdateEditorProperties(editor);
		}

		public delegate void WxGridViewEventHandler(object sender, WxGridViewEventArgs e);

		public delegate void GridViewEventHandler(object sender, System.EventArgs e);

		public class WxGridViewEventArgs : System.EventArgs
		{
			public WxGridViewEventArgs(WxGridView view)
			{
				View = view;
				Handled = false;
			}

			public WxGridView View { get; private set; }

			public bool Handled { get; set; }
		}

		public event WxGridViewEventHandler ResettingColumns;

		public event GridViewEventHandler ResetColumns;

		private void resetColumns_Click(object sender, System.EventArgs e)
		{
			ResetColumnInfo();
		}

		internal void ResetColumnInfo()
		{
			bool reset;

			//Handle calls to reset the columns
			if (this.ResettingColumns != null)
			{
				WxGridViewEventArgs args = new WxGridViewEventArgs(this);
				this.ResettingColumns(this, args);

				reset = !args.Handled;
			}
			else
			{
				//This is the default behavior
				reset = true;
			}

			if (reset)
			{
				// Columns are rebuilt unless a ResettingColumns handler set Handled. ResetColumns
				// is raised either way.
				this.ResetDefaultColumns();
				this.BestFitColumns();
			}

			if (this.ResetColumns != null)
			{
				this.ResetColumns(this, System.EventArgs.Empty);
			}
		}

		public override void PopulateColumns()
		{
			bool populateByBase = true;

			if (!this.DesignMode)
			{
				if (GridViewManager.IsAutoPopulate)
				{
					// Custom population is tried first. The base population runs only if it
					// produced no columns, or in design mode, or when auto-populate is off.
					DoPopulateColumns();

					if (this.Columns.Count == 0)
					{
						populateByBase = true;
					}
					else
					{
						populateByBase = false;
					}
				}
				else
				{
					populateByBase = true;
				}
			}

			if (populateByBase)
			{
				base.PopulateColumns();
			}
		}

		private void DoPopulateColumns()
		{
			Type sourceObj = ControlFactory.GetDataSourceListObjectType(this.DataSource);

			if (sourceObj != null)
			{
				try
				{
					this.BeginUpdate();
					// The columns are cleared before EntityType is set, so its setter sees
					// Columns.Count == 0 and rebuilds the columns from the type.
					this.Columns.Clear();

					this.EntityType = sourceObj;

					foreach (GridColumn column in this.Columns)
					{
						if (column.VisibleIndex >= 0)
						{
							column.Visible = true;
						}
						this.OnColumnPopulate(column, column.VisibleIndex);
					}

					//RefreshVisibleColumnsList and focus on nearest canfocus column
					this.RefreshVisibleColumnsList();
					if (this.FocusedColumn == null && this.VisibleColumns.Count > 0)
					{
						this.FocusedColumn = this.GetNearestCanFocusedColumn(this.GetVisibleColumn(0), 0);
					}

					this.OnPopulateColumns();
				}
				finally
				{
					this.EndUpdate();
				}
			}
		}

		protected override void OnPopulateColumns()
		{
			base.OnPopulateColumns();
		}

		public void ResetDefaultColumns()
		{
			//Clear the cache
			GridManager.DeleteColumnWidthData(GridViewManager.GetCacheKey(this));
			GridViewManager.ClearColumnCache(this);

			//Load the normal columns
			GridViewManager.SetColumns(this);
		}

		protected override void OnDetailInitialized()
		{
			base.OnDetailInitialized();
		}

		[Obsolete("This is not used and will eventually be removed")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsUpdatingPositon { get; set; }

		public override object DataSource
		{
			get
			{
				return base.DataSource;
			}
		}

		public event WxGridViewEventHandler OnSetColumnEdits;

		public event EventHandler OnPostSetColumnEdits;

		public void SetColumnEdits()
		{
			Type objType;

			//If overridden, invoke the override method first
			if (this.OnSetColumnEdits != null)
			{
				WxGridViewEventArgs args = new WxGridViewEventArgs(this);
				this.OnSetColumnEdits(this, args);

				if (args.Handled)
					return;
			}

			if ((this.DataSource == null || !(this.DataSource is IList)) && _entityType == null)
			{
				return;
			}

			if (this.DataSource is BindingSource && ((BindingSource)this.DataSource).DataSource == null)
			{
				// A BindingSource with nothing bound yet gives no type to build editors for.
				return;
			}

			if (_entityType == null)
			{
				objType = ControlFactory.GetDataSourceListObjectType(this.DataSource);
			}
			else
			{
				objType = _entityType;
			}

			if (objType == null)
			{
				return;
			}

			SetColumnEdits(objType, this.Columns, this.GridControl.RepositoryItems);

			if (this.OnPostSetColumnEdits != null)
			{
				this.OnPostSetColumnEdits(this, EventArgs.Empty);
			}
		}

		public static void SetColumnEdits(Type type, GridColumnCollection columns, RepositoryItemCollection repository)
		{
			ColumnEditHelper helper = ColumnEditHelper.StaticHelper;

			//Warehouse types without their own editors use the editors of their base type
			if (!helper.HasColumnEdits(type) && ValviVik.CribMaster.Data.DW.Utility.IsWarehouseType(type))
			{
				Type baseType = ValviVik.CribMaster.Data.DW.Utility.GetBaseType(type);
				if (baseType != null)
				{
					type = baseType;
				}
			}

			foreach (string propertyName in helper.GetListedProperties(type))
			{
				GridColumn column = columns[propertyName];
				if (column == null)
					continue;

				Dictionary<string, ColumnEditHelper.Editor> editors = helper[type];
				if (editors == null)
					continue;

				ColumnEditHelper.Editor editor = editors[propertyName];
				if (editor == null)
					continue;

				using (new Csla.WORMapper.AutoLocalContext<GridColumn>(column))
				{
					RepositoryItem customEditor = editor.GetCustomEditor();
					if (customEditor != null)
					{
						column.ColumnEdit = customEditor;
						// A shared editor is added to the repository only once, even when several
						// columns use it.
						if (!repository.Contains(customEditor))
						{
							repository.Add(customEditor);
						}
					}
				}
			}
		}

		public byte[] LayoutToStream()
		{
			byte[] layout;

			using (MemoryStream stream = new MemoryStream())
			{
				this.SaveLayoutToStream(stream);
				layout = stream.ToArray();
			}

			return layout;
		}

		public void RestoreLayoutFromStream(byte[] layout)
		{
			using (MemoryStream stream = new MemoryStream(layout))
			{
				base.RestoreLayoutFromStream(stream);
			}
		}

		public string LayoutIndex
		{
			get
			{
				return GetLayoutIndex();
			}
		}

		public byte[] DefaultLayout
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Sets the appearance of Read-only cells to an inactive color
		/// </summary>
		public event WxGridViewEventHandler OnSetReadOnlyColumns;

		public void SetReadOnlyColumns()
		{
			//If overridden, invoke the override method first
			if (this.OnSetReadOnlyColumns != null)
			{
				WxGridViewEventArgs args = new WxGridViewEventArgs(this);
				this.OnSetReadOnlyColumns(this, args);
				
				if (args.Handled)
					return; //abort
			}
			
			//Use the default style for Read-only Columns
			this.SetReadOnlyColumnOptions();
		}

		private void SetReadOnlyColumnOptions()
		{
			Type objType = this.EntityType;

			if (objType == null)
			{
				objType = ControlFactory.SafeGetDataSourceListObjectType(this.GridControl.DataSource);
			}

			if (objType != null)
			{
				//If the Global Settings cache is true to "RequireRenameConfirmation" we should end up showing the label
				//as grey to show the readonly nature of the cell.  Essentially this is a shortcut so that we don't have
				//to complicate the metadata schema by explicitly setting "ReadOnly" metadata for things like primary keys
				//which normally shouldn't be edited.
				string rename = string.Empty;
				// When rename confirmation is required, the entity's primary-key column is treated
				// as read-only, the same as read-only properties and custom fields the user cannot
				// edit.
				if (GlobalSettingsCache.Get("Advanced", "RequireRenameConfirmation", false) &&
					typeof(IPrimaryKey).IsAssignableFrom(this._entityType))
				{
					rename = ReflectHelper.GetPropertyValue(this._entityType, "PrimaryKey").ToString();
				}

				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(objType);
				foreach (GridColumn column in this.Columns)
				{
					PropertyDescriptor pd = properties.Find(column.FieldName, false);
					if (pd != null && pd.IsReadOnly ||
						(!string.IsNullOrEmpty(rename) && string.Equals(rename, column.FieldName, StringComparison.OrdinalIgnoreCase)) ||
						ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.CanEdit(objType.Name, column.FieldName) == false)
					{
						// The read-only colour is written into the column appearance only when
						// inactive-row styling is off and the column still has the default window
						// back colour, so explicit column colours stay as they are.
						if (this._inactiveRecordDisplay == false && column.AppearanceCell.BackColor == GridSkins.GetSkin(this).TranslateColor(SystemColors.Window))
						{
							column.AppearanceCell.Assign(this.ReadOnlyCellAppearance);
						}

						column.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
						
						ColumnEditHelper.Editor fieldEditor = ColumnEditHelper.StaticHelper.GetEditor(objType, column.FieldName);
						// Edit is blocked unless the field's editor explicitly sets
						// OverrideAllowEdit.
						if (fieldEditor == null || fieldEditor.OverrideAllowEdit == false)
						{
							column.OptionsColumn.AllowEdit = false;
						}
					}
				}
			}
		}

		private string GetLayoutIndex()
		{
			return "";
		}


		public object AddNewObject(BindingSource src, bool bShowEditor)
		{
			CloseEditor();
			this.Focus();

			object newItem = null;
			newItem = src.AddNew();
			SetFocusedObject(newItem, bShowEditor);
			return newItem;
		}

		public void AddNewObject(bool bShowEditor)
		{
			CloseEditor();
			this.Focus();

			this.AddNewRow();
			if (bShowEditor)
				this.ShowEditor();
		}

		public bool MousePositionIsInRow()
		{
			//Get the hit info based on the mouse position
			GridHitInfo hitInfo = GetMouseHitInfo();

			//Return true if in an active row
			if ((hitInfo.InRow == true || hitInfo.InRowCell == true) &&
				hitInfo.RowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
			{
				return true;
			}

			return false;
		}

		private GridHitInfo GetMouseHitInfo()
		{
			Point mousePoint = this.GridControl.PointToClient(Control.MousePosition);
			return this.CalcHitInfo(mousePoint);
		}

		public void SetFocusedObject(object o, bool bShowEditor)
		{
			this.FocusedRowHandle = FindRowHandleByRowObject(o);
			
			if (bShowEditor)
			{
				//In order to actually bring up the editor, you need to have a "FocusedColumn"
				//since the editor only activates on focused columns
				for (int i = 0; i < this.Columns.Count; i++)
				{
					DevExpress.XtraGrid.Columns.GridColumn col = this.GetVisibleColumn(i);
					if (col != null && col.ReadOnly == false)
					{
						this.FocusedColumn = col;
						break;
					}
				}

				this.ShowEditor();
			}
		}

		public int FindRowHandleByRowObject(object row)
		{
			int rh = DevExpress.XtraGrid.GridControl.InvalidRowHandle;

			if (row != null)
			{
				// Rows are matched with Equals, so for a business object that overrides Equals the
				// first row equal to it is found, not necessarily the same instance.
				return this.FindRowHandle(x => row.Equals(x));
			}

			return rh;
		}

		public int FindRowHandle(Func<object, bool> decide)
		{
			return FindRowHandle(this, decide);
		}

		public static int FindRowHandle(GridView view, Func<object, bool> decide)
		{
			// Only data rows are searched, by handle 0 to DataRowCount-1, and the first match
			// wins. Group rows are never tested, and InvalidRowHandle means no match.
			for (int i = 0; i < view.DataRowCount; i++)
			{
				if (decide(view.GetRow(i)))
				{
					return i;
				}
			}
			return DevExpress.XtraGrid.GridControl.InvalidRowHandle;
		}

		public object GetSelectedObject()
		{
			if (this.SelectedRowsCount == 1)
			{
				int rowHandle = this.GetSelectedRows()[0];

				// When the selected master row is expanded, the selection of its first detail view
				// is returned instead.
				if (this.GetMasterRowExpanded(rowHandle))
				{
					WxGridView dv = this.GetDetailView(rowHandle, 0) as WxGridView;
					if (dv != null)
						return dv.GetSelectedObject();
				}

				return this.GetRow(rowHandle);
			}

			return null;
		}

		public IEnumerable<int> EnumerateVisibleRows()
		{
			return this.EnumerateVisibleRows(this.VisualClientPageRowCount);
		}

		public IEnumerable<int> EnumerateVisibleRows(int nRows)
		{
			/*** 
			 * This event will return only the visible rows.  VisualClient represents a real pixel count,
			 * not a logical row count (for things like categories, groups and such).
			 * 
			 * It should run only through the active rows.
			 * In the case of the application injector, there is a group row which doesn't matter because it's off the control's screen.
			 * In CM, the "inactive records" show a group row always visible and as you scoll down, it's cut off, but it's still
			 * visible because the top of the row is still drawn (under the "Inactive Records" text).  Therefore, we are reporting a TopRowIndex
			 * of -759236 which causes eventual errors down the road.
			 ***/

			int nMaxRow = Math.Min(this.RowCount, this.VisualClientTopRowIndex + nRows);

			for (int index = this.VisualClientTopRowIndex; index < nMaxRow; index++)
			{
				int rowHandle = this.GetVisibleRowHandle(index);

				if (this.IsValidRowHandle(rowHandle))
				{
					yield return rowHandle;
				}
			}
		}

		public int GetVisibleRowDataRowCount()
		{
			int count = this.RowCount;
			
			if (count > 0)
			{
				//Remove the Last row if it doesn't have an actual backing object
				//(This is the Auto-filter row)
				if (this.GetRow(this.GetVisibleRowHandle(count-1)) == null)
				{
					count--;
				}

				//Remove the First row if it doesn't have an actual backing object
				//(This is the Grouping row)
				if (count > 0)
				{
					if (this.GetRow(this.GetVisibleRowHandle(0)) == null)
					{
						count--;
					}
				}
			}

			return count;
		}

		public void SelectFocusedRow()
		{
			this.SelectFocusedRowCore();
		}

		internal void ProcessKeyEvent(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F5 alone refreshes, Shift+F5 best-fits and Ctrl+Shift+F5 resets the columns,
			// matching the shortcuts shown on the column menu. Any Alt combination is left alone.
			if (e.KeyCode == Keys.F5 && e.Alt == false)
			{
				if (e.Shift == true && e.Control == true)
					this.ResetColumnInfo();
				else if (e.Shift == true)
					this.BestFitColumns();
				else
					this.ReloadDataSource(ResetType.refresh);
				
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.F && e.Alt == false && e.Shift == false && e.Control == true)
			{
				ToggleAutoFilter(sender);

				e.Handled = true;
			}
			else if (!IsEditing &&
				e.KeyCode == Keys.OemQuestion)
			{
				ShowFilterEditor(FocusedColumn);
				e.Handled = true;
			}
		}

		protected override void OnFilterRowValueChanging(GridColumn column, object _value)
		{
			// In server mode the change is not passed to the base method, and the filter is
			// applied elsewhere.
			if (!this.GridControl.ServerMode) //filter already applied
				base.OnFilterRowValueChanging(column, _value);
			//else nothing else needed in this case, filter wouldn't break something
		}

		public void SortByField(string fieldName, DevExpress.Data.ColumnSortOrder mode)
		{
			this.SortByField(fieldName, mode, true);
		}

		public void SortByField(string fieldName, DevExpress.Data.ColumnSortOrder mode, bool bClear)
		{
			GridColumn column = this.Columns.ColumnByFieldName(fieldName);
			if (column != null)
			{
				this.SortInfo.BeginUpdate();

				if (bClear)
				{
					this.SortInfo.Clear();
				}
				this.SortInfo.Add(column, mode);

				this.SortInfo.EndUpdate();
			}
		}

		/// <summary>
		/// Virtual method OnAfterSorting executes OnAfterSorting see base class.
		/// </summary>
		protected override void OnAfterSorting()
		{
			base.OnAfterSorting();
		}

		protected override void EndDataUpdateCore(bool sortOnly)
		{
			base.EndDataUpdateCore(sortOnly);

			//RowChange (FocusedRowChanged) happens automatically
			//in EndDataUpdateCore but does not always occur at
			//first row when sorting via click!
			if (sortOnly && this.RowCount > 0)
			{
				this.FocusedRowHandle = this.GetVisibleRowHandle(0);
			}
		}

		private bool? _showGroupPanelDefault;
		public bool? ShowGroupPanelDefault
		{
			get
			{
				if (_showGroupPanelDefault.HasValue == false)
					_showGroupPanelDefault = this.OptionsView.ShowGroupPanel;

				return _showGroupPanelDefault;
			}
		}

		public void EnableGroupPanel(bool bEnable)
		{
			this.EnableGroupPanel(bEnable, false);
		}

		public void EnableGroupPanel(bool bEnable, bool bForce)
		{
			if (bEnable != this.OptionsView.ShowGroupPanel)
			{
				//If stored default allows it, or we are forcing it to override ...
				if (this.ShowGroupPanelDefault.Value || bForce)
				{
					this.OptionsView.ShowGroupPanel = bEnable;

					if (!bEnable)
					{
						this.ClearGrouping();
					}
				}
			}
		}

		public void ClearSearch()
		{
			// Clear the findpanel.
			this.FindFilterText = null;
			// Clear the advanced filter.
			this.ActiveFilterCriteria = null;
			//Then clear the ActiveFilterString, which can actually trigger the other filters too.
			this.ClearColumnsFilter();
		}

		public static DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo GetGridViewInfo(DevExpress.XtraGrid.Views.Grid.GridView view)
		{
			return ReflectHelper.GetPropertyValue(view, "ViewInfo", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance) as GridViewInfo;
		}

		public DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo GetGridViewInfo()
		{
			return this.ViewInfo;
		}

		private bool _isLookup = false;
		public bool IsLookup
		{
			get { return _isLookup; }
			protected internal set { _isLookup = value; }
		}

		protected override CustomizationForm CreateCustomizationForm()
		{
			System.Windows.Forms.Form baseForm = base.CreateCustomizationForm();
			// Lookup views keep the customization form on top so it does not open behind the
			// lookup popup.
			if (_isLookup)
			{
				baseForm.TopMost = true;
			}

			return baseForm as CustomizationForm;
		}

		//Bug 11451 - Fixes lookup edits opening behind the form when click right away
		public override void ShowFilterEditor(GridColumn defaultColumn)
		{
			using (DevExpress.XtraEditors.Filtering.FilterColumnCollection filterColumns = this.CreateFilterColumnCollection())
			{
				DevExpress.XtraEditors.Filtering.FilterColumn defaultFilterColumn = GridCriteriaHelper.GetFilterColumnByGridColumn(filterColumns, defaultColumn);
				using (System.Windows.Forms.Form builderForm = this.CreateFilterBuilderDialog(filterColumns, defaultFilterColumn))
				{
					// The filter builder is made TopMost for lookups so it is not hidden behind
					// the form, and it is shown only if OnFilterEditorCreated leaves
					// ShowFilterEditor set.
					if (IsLookup)
					{
						builderForm.TopMost = true;
					}

					FilterControlEventArgs e = new FilterControlEventArgs(builderForm as FilterBuilder, (builderForm as CustomFilterForm).GetFilterControl());
					this.OnFilterEditorCreated(e);
					if (e.ShowFilterEditor)
					{
						builderForm.ShowDialog(this.GridControl);
					}
				}
			}
		}

		protected override System.Windows.Forms.Form CreateFilterBuilderDialog(DevExpress.XtraEditors.Filtering.FilterColumnCollection filterColumns, DevExpress.XtraEditors.Filtering.FilterColumn defaultFilterColumn)
		{
			return new CustomFilterForm(filterColumns, this.GridControl.MenuManager, this.GridControl.LookAndFeel, this, defaultFilterColumn);
		}

		//Add support for '?' prefixes in criteria searching
		protected override DevExpress.Data.Filtering.CriteriaOperator CreateAutoFilterCriterion(GridColumn column, AutoFilterCondition condition, object _value, string strVal)
		{
			//Used as a short circuit for IsNull/IsNotNull context searches
			if (condition == AutoFilterCondition.Equals)
				return base.CreateAutoFilterCriterion(column, condition, _value, strVal);

			if (strVal.StartsWith("?"))
			{
				// "?abc def" is split on spaces and becomes two "%"-prefixed criteria combined
				// with AND. A bare "?" falls through to a normal search.
				string[] parts = strVal.Substring(1).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length > 0)
				{
					DevExpress.Data.Filtering.CriteriaOperator[] ops = new DevExpress.Data.Filtering.CriteriaOperator[parts.Length];
					for (int i = 0; i < parts.Length; i++)
					{
						//Add the filter in a "like" % format
						ops[i] = base.CreateAutoFilterCriterion(column, condition, _value, "%" + parts[i]);
					}

					return new DevExpress.Data.Filtering.GroupOperator(DevExpress.Data.Filtering.GroupOperatorType.And, ops);
				}
			}

			//Otherwise, just use the regular search
			return base.CreateAutoFilterCriterion(column, condition, _value, strVal);
		}

		/// <summary>
		/// This is used for ? searches to cache the last used filters
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal string LastTextSearchString { get; set; }

		/// <summary>
		/// This is used for ? searches to cache the last used filters
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal DevExpress.Data.Filtering.CriteriaOperator LastTextSearchCriteria { get; set; }

		protected override void RaiseColumnFilterChanged()
		{
			base.RaiseColumnFilterChanged();

			//If the criteria changed, clear our cached results from individual column filters
			if (!Object.Equals(this.ActiveFilterCriteria, this.LastTextSearchCriteria))
			{
				this.LastTextSearchString = string.Empty;
				this.LastTextSearchCriteria = null;
			}
		}

		public class RowCellReadOnlyEventArgs
		{
			protected internal GridColumn _column;
			protected internal int _rowHandle;
			private bool _readOnly;

			protected internal RowCellReadOnlyEventArgs(int rowHandle, GridColumn column)
			{
				Assign(rowHandle, column);
			}

			public bool ReadOnly
			{
				get { return _readOnly; }
				set { _readOnly = value; }
			}

			public object CellValue
			{
				get { return ((ColumnView)_column.View).GetRowCellValueCore(_rowHandle, _column); }
			}

			protected internal void Assign(int rowHandle, GridColumn column)
			{
				_column = column;
				_rowHandle = rowHandle;
				_readOnly = false;
			}

			public GridColumn Column
			{
				get { return _column; }
			}

			public int RowHandle
			{
				get { return _rowHandle; }
			}
		}
	}
}
