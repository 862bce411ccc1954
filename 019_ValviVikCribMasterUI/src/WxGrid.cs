/*
 * WxGrid is a DevExpress grid control whose default view is a WxGridView, and it keeps EntityType
 * and ViewName in step with whatever data is bound. When its handle is created, it picks up a
 * parent BarManager, forwards grid keys to the main view, attaches foreign-key tooltips and, in
 * ServerMode, hooks its BindingSource. It unhooks those binding events when the handle is
 * destroyed. AssignListSource chooses the mode: an IListServer list is bound directly and a
 * separate BindingSource follows the focused row, while any other list is wrapped in the
 * BindingSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Util;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;
using DevExpress.XtraGrid;

namespace ValviVik.CribMaster.UI
{
	public class WxGrid : DevExpress.XtraGrid.GridControl, IDataGenerator
	{
        /// <summary>
        /// Created lazily by EnableDescriptiveToolTips and detached in Dispose.
        /// </summary>
        GridForeignKeyToolTipProvider _toolTipProvider = null;

		protected override void OnHandleCreated(EventArgs e)
		{
            base.OnHandleCreated(e);
 			// The parent BarManager is searched for only when no menu manager is set and the
 			// control has a parent.
 			if (this.MenuManager == null && this.Parent != null)
			{
				DevExpress.XtraBars.BarManager bm = BarManagerHelper.FindParentBarManager(this);
				if (bm != null)
				{
					this.MenuManager = bm;
				}
			}
                // OnHandleCreated can run again when the handle is recreated; removing the handler
                // before adding it leaves exactly one subscription.
                this.ProcessGridKey -= new KeyEventHandler(WxGrid_ProcessGridKey);
                this.ProcessGridKey += new KeyEventHandler(WxGrid_ProcessGridKey);
            // Hooks made here are undone in OnHandleDestroyed, so each handle lifetime hooks and
            // unhooks once.
            if (ServerMode)
                HookServerBindingSource();
            EnableDescriptiveToolTips();
        }

        private void EnableDescriptiveToolTips()
        {
            // The provider is built only once, so it keeps the ToolTipEntityType the view had on
            // first handle creation.
            if(_toolTipProvider == null)
                _toolTipProvider = new GridForeignKeyToolTipProvider(this, this.MainGridView.ToolTipEntityType);

            // Built-in cell hints are switched off, leaving tooltips to the provider.
            MainGridView.OptionsHint.ShowCellHints = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (_toolTipProvider != null)
                _toolTipProvider.Detach();
            base.Dispose(disposing);
        }

        private void WxGrid_ProcessGridKey(object sender, KeyEventArgs e)
		{
			this.MainGridView.ProcessKeyEvent(sender, e);
		}

		
		protected override void OnHandleDestroyed(EventArgs e)
		{
			UnHookServerBindingSource();
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// Creates a BarManager for the WxGrid control - use designer instead
		/// </summary>
		public void CreateBarManager()
		{
			// The new BarManager is bound to this control as its form and becomes the menu
			// manager.
			var m_barManager = new DevExpress.XtraBars.BarManager();
			m_barManager.Form = this;
			this.MenuManager = m_barManager;
		}

		protected override BaseView CreateDefaultView()
		{
			// CreateView can resolve "WxGridView" because RegisterAvailableViewsCore registers
			// WxGridViewInfoRegistrator.
			return this.CreateView("WxGridView");
		}

		/// <summary>
		/// Null and the usual binding shapes pass; a DataView passes only if it has a Table, and
		/// any other object fails.
		/// </summary>
		public static bool IsValidDataSource(object dataSource)
		{
			if (dataSource == null)
				return true;
			if (dataSource is IList)
				return true;
			if (dataSource is IListSource)
				return true;
			if (dataSource is DataSet)
				return true;
			if (dataSource is DataView)
				return (dataSource as DataView).Table != null;
			if (dataSource is DataTable)
				return true;
			return false;
		}

		protected override void  RegisterAvailableViewsCore(InfoCollection collection)
		{
			base.RegisterAvailableViewsCore(collection);
			collection.Add(new WxGridViewInfoRegistrator());
		}

		private DataGeneratorHandler _generator;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataGeneratorHandler DataGenerator
		{
			set { _generator = value; }
			get { return _generator; }
		}

		public WxGrid()
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WxGridView MainGridView
		{
			set
			{
				// Views of any type other than WxGridView are rejected.
				if (value != null && value as WxGridView == null)
				{
					throw new ArgumentException("MainGridView must be of type WxGridView");
				}
				// Default options are applied only when the view actually changes, so reassigning
				// the current view keeps its customized options.
				if (value != MainView)
				{
					this.MainView = value;
                    value.SetDefaultViewOptions();
				}
			}
			get
			{
                // Reading this property can replace MainView: a missing or foreign view is swapped
                // for a new WxGridView with default options.
                if (MainView == null || !(MainView is WxGridView))
                {
                    this.MainView = CreateDefaultView();
                    ((WxGridView)MainView).SetDefaultViewOptions();
                }
				return MainView as WxGridView;
			}
		}

		Type _entityType;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Type EntityType 
		{
			// The value is stored even when MainView is not a WxGridView, and it is pushed to the
			// view only when it differs.
			set
			{
				_entityType = value;
				if (this.MainView is WxGridView && this.MainGridView.EntityType != value)
				{
					this.MainGridView.EntityType = value;
				}
			}
			get
			{
				// If none was set, the view's entity type is adopted and cached.
				if (_entityType == null && 
					(this.MainView is WxGridView) && 
					this.MainGridView.EntityType != null)
				{
					_entityType = this.MainGridView.EntityType;
				}
				return _entityType;
			}
		}

		string _viewName;
		public string ViewName 
		{
			set
			{
				// Names are stored upper-case, and empty input clears the stored name.
				if (!string.IsNullOrEmpty(value))
					_viewName = value.ToUpperInvariant();
				else
					_viewName = null;
			}
			get
			{
				// The EntityType fallback is cached, so a type named Tool yields "TOOL" from then
				// on; the DataSource item-type fallback is not cached and is recomputed on every
				// read.
				if (string.IsNullOrEmpty(_viewName))
				{
					if (EntityType != null)
						_viewName = EntityType.Name.ToUpperInvariant();
					else if (DataSource != null)
					{
						Type itemType = Csla.WORMapper.DataHelper.Global.GetListObjectType(DataSource.GetType());
						if (itemType != null)
							return itemType.Name.ToUpperInvariant();
					}
				}
				return _viewName;
			}
		}

		private bool _MasterDetailMode = false;
		public bool MasterDetailMode
		{
			set
			{
				_MasterDetailMode = value;
				// When MainView is not a WxGridView, only the flag is stored and the detail
				// options are left unchanged.
				if (this.MainView is WxGridView)
				{
					if (_MasterDetailMode)
					{
						this.MainGridView.OptionsDetail.EnableMasterViewMode = true;
						((GridView)this.MainView).OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.AlwaysEnabled;
					}
					else
					{
						this.MainGridView.OptionsDetail.EnableMasterViewMode = false;
						((GridView)this.MainView).OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.CheckDefaultDetail;
					}
				}
			}
			get
			{
				return _MasterDetailMode;
			}
		}
        private System.Windows.Forms.BindingSource _bindingSource;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BindingSource BindingSource
		{
			set
			{
				_bindingSource = value;
			}
			get
			{
				// An explicitly assigned BindingSource wins; otherwise the DataSource is used if
				// it is one.
				if (_bindingSource != null)
					return _bindingSource;
				return DataSource as BindingSource;
			}
		}

		public void HookServerBindingSource()
		{
			if (_bindingSource != null)
			{
				// Unhooking first keeps repeated calls from stacking duplicate handlers.
				UnHookServerBindingSource();
				_bindingSource.PositionChanged += new EventHandler(BindingSource_PositionChanged);
				MainGridView.FocusedRowChanged += new FocusedRowChangedEventHandler(MainGridView_FocusedRowChanged);
				// The BindingSource is pointed at the grid's own list, so its positions index the
				// same rows as the view.
				if (_bindingSource != DataSource)
				{
					_bindingSource.DataSource = DataSource;
				}
				BindingSource.ListChanged +=new ListChangedEventHandler(BindingSource_ListChanged);
			}
		}

		private void BindingSource_ListChanged(object sender, ListChangedEventArgs e)
		{
			// On a list reset, a position beyond the first row is moved back to 0.
			if (e.ListChangedType == ListChangedType.Reset)
			{
				if (_bindingSource != null && _bindingSource.Position > 0)
					_bindingSource.Position = 0;
			}
		}

		public void UnHookServerBindingSource()
		{
			if (_bindingSource != null)
			{
				_bindingSource.PositionChanged -= new EventHandler(BindingSource_PositionChanged);
				_bindingSource.ListChanged -= BindingSource_ListChanged;
				MainGridView.FocusedRowChanged -= new FocusedRowChangedEventHandler(MainGridView_FocusedRowChanged);
			}
		}

		public void AssignListSource(IList list, BindingSource src)
		{
			if (list is IListServer)
			{
				// ServerMode is set before DataSource, and the BindingSource follows the server
				// list instead of feeding the grid.
				ServerMode = true;
                BindingSource = src;
                DataSource = list;
				HookServerBindingSource();
			}
			else
			{
				// Ordinary lists are fed to the grid through the BindingSource, and the
				// server-mode hooks are removed.
				src.DataSource = list;
                DataSource = src;
				ServerMode = false;
				UnHookServerBindingSource();
			}
		}

		public static bool IsDataRowHandle(int nRowHandle)
		{
			// Rejects Int32.MinValue (the invalid handle) and the auto-filter row; any other
			// handle passes, including 0 or 3.
			return nRowHandle != Int32.MinValue && nRowHandle != GridControl.AutoFilterRowHandle;
		}
		private void MainGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// Both sync handlers act only on a mismatch, so a change crosses once rather than
			// bouncing back. Row handle and list position are treated as the same index.
			if (_bindingSource.Position != MainGridView.FocusedRowHandle)
				if (IsDataRowHandle(MainGridView.FocusedRowHandle))
					_bindingSource.Position = MainGridView.FocusedRowHandle;
		}

		private void BindingSource_PositionChanged(object sender, EventArgs e)
		{
			BindingSource nav = (BindingSource) sender;
			// The test is on the view's current focus, so while the auto-filter row is focused,
			// position changes do not move focus.
			if (nav.Position != this.MainGridView.FocusedRowHandle)
				if (IsDataRowHandle(MainGridView.FocusedRowHandle))
					this.MainGridView.FocusedRowHandle = nav.Position;
		}

        public override object DataSource
        {
            set
            {
                base.DataSource = value;
                // With auto-populate on, EntityType follows the bound list's item type, and the
                // EntityType setter passes it to the view.
                if (value != null && GridViewManager.IsAutoPopulate)
                {
                    Type type = ValviVik.CribMaster.UI.ControlFactory.GetDataSourceListObjectType(value);
                    if (_entityType == null || _entityType != type)
                    {
                        this.EntityType = type;
                    }
                }
            }
            get
            {
                return base.DataSource as object;
            }
        }

		public void view_Layout(object sender, EventArgs e)
		{
		}

		public void SetColumnEdits()
		{
			// Only IList sources get lookup editors; for example, a DataTable returns here.
			if (DataSource == null || !(DataSource is IList))
				return;
			
			Type itemType = ControlFactory.GetDataSourceListObjectType(DataSource);
            ColumnEditHelper helper = new ColumnEditHelper();
			string[] props = helper.GetListedProperties(itemType);
			// Each listed property gets a Key/Value lookup with Key hidden and Value captioned by
			// the property name, and the view must have a column with that field name.
			foreach (string prop in props)
			{
				RepositoryItemGridLookUpEdit ed = new RepositoryItemGridLookUpEdit();
                IList listObj = helper.GetList(itemType, prop);

                ed.DisplayMember = "Value";
                ed.ValueMember = "Key";
                ed.NullText = "";
				ed.DataSource = listObj;
				ed.View.Columns["Key"].VisibleIndex = -1;
				ed.View.Columns.ColumnByFieldName("Value").Caption = prop;
				this.MainGridView.Columns[prop].ColumnEdit = ed;
			}
		}

		public object GetSelectedObject()
		{
			// A bound BindingSource supplies its Current item; otherwise the view's selection is
			// used.
			if (DataSource != null && DataSource is BindingSource)
			{
				return ((BindingSource) DataSource).Current;
			}
			else
			if (this.MainGridView != null)
			{
				return this.MainGridView.GetSelectedObject();
			}
			return null;
		}

		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private void InitializeComponent()
		{
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this;
			this.gridView1.Name = "gridView1";
			this.MainView = this.gridView1;
			this.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
    }
}
