/*
 * A WinForms user control that shows a list in a WxGrid and lets the user select rows through a
 * GridCheckMarksSelection helper, which adds a check-mark column. Assigning DataSource stores the
 * value and rebuilds the columns through InitializeDataSource. If the value is a BindingSource,
 * the control also subscribes to it, so a later change of its inner source rebuilds the columns
 * again. Columns come from an entity type that OnSetColumns handlers may override, and then the
 * ColumnNames filter and the AllowEdit flags are applied. ResetColumns reapplies the filter, the
 * check column, the edit flags and read-only styling when the view resets its columns. The
 * selection methods all delegate to CheckHelper, and the index, key and predicate variants only
 * act when DataSource implements IList.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Reflection;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.UI.Util;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ValviVik.CribMaster.UI.Controls
{
	[ComplexBindingProperties("DataSource", "DataMember")]
	public class CheckGridControl : DevExpress.XtraEditors.XtraUserControl, IReadOnlyControl
    {
		private System.ComponentModel.IContainer components;
		private object _dataSource;
		private string _dataMember = null;
		private IList _associationList = null;
		/// <summary>
		/// Created on first read of CheckHelper; the constructor reads it, so it exists from
		/// construction on.
		/// </summary>
		private GridCheckMarksSelection _checkHelper;
		private string _viewName = null;
		private string _sortOrder = null;
        private string[] _columnNames;
        private bool _allowEdit = false;
        private bool _autoCorrectCheckMarkColumn = false;
        /// <summary>
        /// The one BindingSource currently subscribed to for DataSourceChanged; HookDataSource
        /// replaces it.
        /// </summary>
        private BindingSource _hookedDataSource;
        /// <summary>
        /// Remembered so that ResetColumns can restore read-only styling after the columns are
        /// rebuilt.
        /// </summary>
        private bool _bReadOnly = false;
        private DevExpress.Utils.AppearanceObject _readOnlyCellAppearance;
        private WxGrid wxGrid1;
        private WxGridView gridView1;

        public string ColumnViewName
		{
			get {return _viewName;}
			set {_viewName = value;}
		}

		public string SortOrder
		{
			get {return _sortOrder;}
			set {_sortOrder = value;}
		}

		[Browsable(false)]
		public WxGrid GridControl 
		{
			get { return this.wxGrid1; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridCheckMarksSelection CheckHelper 
		{
			get
			{
				// The setter can swap in another instance, but handlers already added through
				// SelectionChanged or SelectionChanging remain on the instance they were added to.
				if (_checkHelper == null)
				{
					_checkHelper = new GridCheckMarksSelection();
				}
				return _checkHelper;
			}
            set
            {
                _checkHelper = value;
            }
		}

		[Browsable(true)]
		public event GridCheckMarksSelection.CheckEventHandler SelectionChanged 
		{
			// Subscriptions are forwarded to whichever helper CheckHelper returns at the time of
			// the add or remove.
			add { CheckHelper.SelectionChanged += value; }
			remove { CheckHelper.SelectionChanged -= value; }
		}

		[Browsable(true)]
		public event GridCheckMarksSelection.SelectChangingEventHandler SelectionChanging
		{
			add { CheckHelper.SelectionChanging += value; }
			remove { CheckHelper.SelectionChanging -= value; }
		}

        /// <summary>
        /// Raised by SetDefaultColumns before the default columns are built; a handler that sets
        /// Handled replaces the default column set.
        /// </summary>
        public event WxGridView.WxGridViewEventHandler OnSetColumns;

		public bool EnableCheckBoxes 
		{
			get { return CheckHelper.EnableCheckBoxes; }
			set { CheckHelper.EnableCheckBoxes = value; }
		}

        public string[] ColumnNames 
		{
			get { return _columnNames;}
			set { _columnNames = value; }
		}

        public bool AllowEdit
        {
            get { return _allowEdit; }
            set 
            {
                _allowEdit = value;
                // Outside design mode the flags go to the columns at once; if the grid has no
                // columns yet, SetAllowEdit does nothing and InitializeDataSource applies them
                // later.
                if (!DesignMode)
                {
                    SetAllowEdit(_allowEdit);
                }
            }

        }
        
        public bool AutoCorrectCheckMarkColumn
        {
            get { return _autoCorrectCheckMarkColumn; }
            set { _autoCorrectCheckMarkColumn = value; }
        }
        
        bool IsDesignerDatasource(object dataSource)
        {
            // Returns true for a BindingSource whose DataSource is a Type, which describes only a
            // schema and holds no rows.
            if (dataSource != null && dataSource is BindingSource)
            {
                BindingSource bs = dataSource as BindingSource;
                if (bs != null && bs.DataSource is Type)
                {
                    return true;
                }
            }
            
            return false;
        }

		[DefaultValue(""),
		Category("Data"),
		Description("Gets or sets the source of data displayed in the dropdown window."),
		AttributeProvider(typeof(IListSource))]
		public object DataSource
		{
			get {return _dataSource; }
			set
			{
                // A null value skips the rebuild, but it is still stored and HookDataSource still
                // drops any earlier subscription.
                if (value != null)
                {
                    _dataSource = value;
                    // Assigning the grid's current source again does not rebuild the columns. In
                    // design mode the grid's DataSource is never set, so every assignment reaches
                    // InitializeDataSource.
                    if (wxGrid1.DataSource ==null || (value != null && value != wxGrid1.DataSource))
                    {
                        InitializeDataSource();
                    }
                }
				_dataSource = value;
				HookDataSource(_dataSource);
			}
		}
        
        void InitializeDataSource()
        {
            // Set in design mode as well; only the binding and column work below is skipped there.
            wxGrid1.ViewName = ColumnViewName;
            if (!DesignMode)
            {
                wxGrid1.DataSource = _dataSource;
                // Clearing first means the columns come only from the entity type and ColumnNames,
                // never from an earlier source.
                wxGrid1.MainGridView.Columns.Clear();

                // Lookup order: the grid's own entity type, then the list's item type, then the
                // type registered for ColumnViewName.
                Type entityType = wxGrid1.EntityType;
                if (entityType == null)
                {
                    entityType = ControlFactory.GetDataSourceListObjectType(_dataSource);
                }
                if (entityType == null && !String.IsNullOrEmpty(ColumnViewName))
                {
                    entityType = WxSystem.DataHelper.GetEntityType(ColumnViewName);
                }

                // If all three lookups return null, no columns are added and the SetAllowEdit call
                // below has nothing to change.
                SetDefaultColumns(entityType);
                if (_columnNames != null)
                {
                    WxSystem.GridManager.ShowColumns(wxGrid1, _columnNames);
                }
                SetAllowEdit(_allowEdit);
                // Calls a non-public view method through reflection; if the method is not found,
                // InvokeMember throws MissingMethodException.
                wxGrid1.MainGridView.GetType().InvokeMember("RefreshVisibleColumnsList",
                    BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod,
                    null,
                    wxGrid1.MainGridView,
                    new object[] { });
            }
            // Rebinds the helper to the main view after the columns change.
            CheckHelper.View = wxGrid1.MainGridView;
        }
        
        protected void SetDefaultColumns(Type entityType)
        {
            if (entityType != null)
            {
                if (OnSetColumns != null)
                {
                    WxGridView.WxGridViewEventArgs args = new WxGridView.WxGridViewEventArgs(wxGrid1.MainGridView);
                    OnSetColumns(this, args);
                    if (args.Handled)
                    {
                        return;
                    }
                }
                GridViewManager.SetColumns(wxGrid1.MainGridView, GridViewManager.GetDefaultColumns(entityType));
            }
        }
        
        private void HookDataSource(object dataSource)
        {
            // Unsubscribing first means switching sources never leaves two BindingSources
            // subscribed; values that are not a BindingSource are not hooked.
            UnhookDataSource();

            BindingSource bs = dataSource as BindingSource;
            if (bs != null)
            {
                _hookedDataSource = bs;
                _hookedDataSource.DataSourceChanged += new EventHandler(_hookedDataSource_DataSourceChanged);
            }
        }

        private void UnhookDataSource()
        {
            if(_hookedDataSource != null)
            {
                // A new delegate can remove the earlier one because delegates compare equal when
                // their target and method match.
                _hookedDataSource.DataSourceChanged -= new EventHandler(_hookedDataSource_DataSourceChanged);
                _hookedDataSource = null;
            }
        }

        private void _hookedDataSource_DataSourceChanged(object sender, EventArgs e)
        {
            // The grid is still bound to the same BindingSource, so only this handler notices a
            // change of its inner source.
            InitializeDataSource();
        }
        
        private void SetAllowEdit(bool bAllowEdit)
        {
            if (wxGrid1.MainGridView.Columns.Count > 0)
            {
                // BeginUpdate and EndUpdate batch the column changes into one repaint.
                wxGrid1.MainGridView.BeginUpdate();
                // With auto-correct on, when the helper's check column differs from the one
                // FindCheckColumn finds in the view, the helper sets up its check column again.
                if ( _autoCorrectCheckMarkColumn && 
                            CheckHelper.CheckMarkColumn != null && 
                            CheckHelper.CheckMarkColumn != GridCheckMarksSelection.FindCheckColumn(wxGrid1.MainGridView))
                {
                    CheckHelper.InitCheckMarkColumn(wxGrid1.MainGridView);
                }
                foreach (DevExpress.XtraGrid.Columns.GridColumn col in wxGrid1.MainGridView.Columns)
                {
                    // The check column is skipped so rows can still be checked when AllowEdit is
                    // false.
                    if (col != CheckHelper.CheckMarkColumn)
                    {
                        col.OptionsColumn.ReadOnly = !bAllowEdit;
                        col.OptionsColumn.AllowEdit = bAllowEdit;
                    }
                }
                wxGrid1.MainGridView.OptionsSelection.EnableAppearanceFocusedCell = bAllowEdit;

                wxGrid1.MainGridView.EndUpdate();
            }
        }  

		public string DataMember
		{
			get {return _dataMember;}
			set {_dataMember = value;}
		}

		[Bindable(true)]
		public object AssociationList 
		{
			get { return _associationList; }
			// A direct cast, so a value that is not an IList throws InvalidCastException; null is
			// accepted.
			set { _associationList = (IList)value; }
		}

		public void SelectRow(object o, bool bSelect, bool bInvalidate)
		{
			CheckHelper.SelectRow(o, bSelect, bInvalidate);
		}

		public void SelectRow(object o, bool bSelect)
		{
			CheckHelper.SelectRow(o, bSelect, true);
		}

		public void SelectRows(ICollection items, bool bSelect)
		{
			CheckHelper.SelectRows(items, bSelect);
		}

		public void SelectRowByIndex(int nIndex, bool bSelect)
		{
			if (_dataSource is IList)
			{
				IList list = (IList)_dataSource;
				// An index outside 0..Count-1 is ignored without error.
				if (nIndex >= 0 && nIndex < list.Count)
				{
					SelectRow(list[nIndex], bSelect);
				}
			}
		}

		public void SelectRowByKey(int key, bool bSelect)
		{
			SelectRowByFunction(
				delegate(object o)
				{
					int i;
					// Matches items whose ToString parses as an integer equal to key; for example,
					// an item whose text is "42" matches key 42, and items with non-numeric text
					// never match.
					if (Int32.TryParse(o.ToString(), out i) && i == key)
					{
						return true;
					}
					return false;
				}, 
				bSelect);
		}

		public void SelectRowByKey(string key, bool bSelect)
		{
			SelectRowByFunction(
				delegate(object x)
				{
					// Exact, case-sensitive comparison of each item's ToString with key.
					return x.ToString() == key;
				},
				bSelect);
		}

		public void SelectRowByFunction(Func<object, bool> decide, bool bSelect)
		{
			if (_dataSource is IList)
			{
				// Every matching item is selected or cleared, not just the first one.
				foreach (object o in (IList)_dataSource)
				{
					if (decide(o))
					{
						SelectRow(o, bSelect);
					}
				}
			}
		}

		public override void Refresh()
		{
			base.Refresh();
			// Also repaints the check marks, which base.Refresh does not reach through the helper.
			CheckHelper.Invalidate();
		}
        public CheckGridControl()
        {
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();

            // Binds the helper to the designer's view at once, so check marks work before any
            // DataSource is assigned.
            CheckHelper.View = wxGrid1.MainGridView;
           
        }
                
        private void gridView1_ResetColumns(object sender, EventArgs e)
        {
            ResetColumns();
            
            this.Refresh();
        }

        public void ResetColumns()
        {
            // Runs after the view has reset its columns, so the column filter, check column and
            // edit flags must all be applied again.
            if (_columnNames != null)
            {
                WxSystem.GridManager.ShowColumns(wxGrid1, _columnNames);
            }
            if (CheckHelper.View == null)
            {
                CheckHelper.View = wxGrid1.MainGridView;
            }
            else
            {
                CheckHelper.InitCheckMarkColumn(CheckHelper.View);
            }
            // Runs after the check column is set up, so that column is the one SetAllowEdit leaves
            // editable.
            SetAllowEdit(AllowEdit);

            if (_bReadOnly)
            {
                // Runs last so the check column just set up is locked again when the control is
                // read-only.
                SetReadOnly(true);
            }
        }
        #region IReadOnlyControl Members
        public DevExpress.Utils.AppearanceObject ReadOnlyCellAppearance
        {
            get
            {
                // Built once and cached; later skin changes do not alter the cached color.
                if (_readOnlyCellAppearance == null)
                {
                    CreateReadOnlyCellAppearance();
                }
                return _readOnlyCellAppearance;
            }
        }
        void CreateReadOnlyCellAppearance()
        {
            // The system color is translated through the grid skin so the tint suits the active
            // skin.
            Color colorBg = DevExpress.Skins.GridSkins.GetSkin(gridView1).TranslateColor(SystemColors.ControlLight);
            _readOnlyCellAppearance = new DevExpress.Utils.AppearanceObject() { BackColor = colorBg };
        }

        public void SetReadOnly(bool bReadOnly)
        {
            _bReadOnly = bReadOnly;
            // Dereferences CheckMarkColumn directly, so the helper must already have its check
            // column.
            CheckHelper.CheckMarkColumn.OptionsColumn.AllowEdit = !bReadOnly;
            CheckHelper.EnableHeaderSelectAll = !bReadOnly;
            if (_bReadOnly)
            {
                // Row covers the data rows and Empty covers the area below the last row, so the
                // whole grid looks disabled.
                gridView1.Appearance.Row.Combine(ReadOnlyCellAppearance);
                gridView1.Appearance.Empty.Combine(ReadOnlyCellAppearance);
            }
            else
            {
                // Clearing the color and its UseBackColor flag lets the skin's default background
                // show again.
                gridView1.Appearance.Row.BackColor = Color.Empty;
                gridView1.Appearance.Row.Options.UseBackColor = false;
                gridView1.Appearance.Empty.BackColor = Color.Empty;
                gridView1.Appearance.Empty.Options.UseBackColor = false;
            }
        }
        public void SetFilteredSelectAllBehavior(bool enabled)
        {
            // Uses the field rather than CheckHelper, so it depends on the helper created during
            // construction.
            _checkHelper.EnableFilteredSelectAll = enabled;
        }
        #endregion
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.wxGrid1 = new WxGrid();
            this.gridView1 = new WxGridView();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // wxGrid1
            // 
            this.wxGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wxGrid1.EmbeddedNavigator
            // 
            this.wxGrid1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.wxGrid1.EmbeddedNavigator.Name = "";
            this.wxGrid1.Location = new System.Drawing.Point(0, 0);
            this.wxGrid1.MainView = this.gridView1;
            this.wxGrid1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.wxGrid1.MasterDetailMode = false;
            this.wxGrid1.Name = "wxGrid1";
            this.wxGrid1.Size = new System.Drawing.Size(359, 306);
            this.wxGrid1.TabIndex = 0;
            this.wxGrid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.wxGrid1.ViewName = null;
            // 
            // gridView1
            // 
            this.gridView1.BestFitMaxRowCount = 50;
            this.gridView1.ColumnProfileKey = null;
            this.gridView1.GridControl = this.wxGrid1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
            this.gridView1.OptionsDetail.EnableMasterViewMode = false;
            this.gridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.TableName = null;
            this.gridView1.ResetColumns += new WxGridView.GridViewEventHandler(this.gridView1_ResetColumns);
            // 
            // CheckGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wxGrid1);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "CheckGridControl";
            this.Size = new System.Drawing.Size(359, 306);
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
