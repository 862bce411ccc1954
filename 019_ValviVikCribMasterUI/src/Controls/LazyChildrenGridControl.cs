/*
 * Shows, in a DevExpress grid, the list held by a property of the current bound object, loading it
 * only when the control's tab page or layout group can be seen. UpdateBindingSource records the
 * current object and loads at once if visible; otherwise the tab-changing handlers that
 * SubscribeToTabEvents attaches load it when the page is selected. LoadList skips work when the
 * object is the one already loaded, and ForceUpdateBindingSource and ReloadList clear that marker
 * to force a reload. The list comes from a GetDataEvent handler that sets Handled, or else from
 * the ListProperty property read by reflection. ReadOnly, AllowNew and AllowEdit map onto the
 * view's Editable and NewItemRowPosition settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Csla.Core;
using DevExpress.Data;
using DevExpress.XtraGrid;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Util;
using Csla;
using Csla.WORMapper.Util;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using Object = System.Object;

namespace ValviVik.CribMaster.UI.Controls {
	public partial class LazyChildrenGridControl : DelayedBindingControl, IReadOnlyControl {
		/// <summary>
		/// Parent object whose list property is shown; set only in UpdateBindingSource.
		/// </summary>
		private Object _currentObject;
		/// <summary>
		/// Object the grid was last loaded from; LoadList compares it by reference with
		/// _currentObject.
		/// </summary>
		private Object _listObject;
		/// <summary>
		/// Either an XtraTabPage or a LayoutControlGroup found by SubscribeToTabEvents, or null
		/// when no such ancestor holds this control.
		/// </summary>
		private Object _tabPageParent;

		public event EventHandler Loaded;
		public event EventHandler OnListLoaded;
		public event GetDataEventHandler GetDataEvent;
		private string _childType;
		private string _listProperty;
		private bool _readOnly;
		private bool _allowNew;
		private bool _allowEdit = true;

		public LazyChildrenGridControl() {
			InitializeComponent();
			// The designer sets NewItemRowPosition to Bottom, so this starts true unless that
			// setting changes.
			_allowNew = wxGridView1.OptionsView.NewItemRowPosition != DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
		}

		public LazyChildrenGridControl(string listProperty)
			: this() {
			_listProperty = listProperty;
			// Appends rather than replaces, e.g. "LazyChildrenGridControl" plus "Items" gives
			// "LazyChildrenGridControlItems".
			Name += _listProperty;
		}

		private void TabControl_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e) {
			// Load only when the page being switched to is the one holding this control.
			if (e.Page == _tabPageParent) {
				LoadList();
			}
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			if (!DesignMode) {
				gridBindingSource.DataSourceChanged += gridControl.MainGridView.WxGridView_DataSourceChanged;
				SubscribeToTabEvents(this);
				// If no object has been bound yet, _currentObject is null and LoadList does
				// nothing.
				LoadList();
				Leave += LazyChildrenGridControl_Leave;
			}

			if (Loaded != null) {
				Loaded(this, e);
			}
		}

		private void LazyChildrenGridControl_Leave(object sender, EventArgs e) {
			GridViewManager.CacheColumns(gridControl.MainGridView);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Func<BindingSource, Object> DataExtractor { get; set; }

		/// <summary>
		/// Loading is deferred when the hosting tab page is not selected or the layout group is
		/// hidden; the tab handlers load it later.
		/// </summary>
		protected override void UpdateBindingSource(BindingSource src) {
			if(DataExtractor != null) {
				_currentObject = DataExtractor(src);
			}
			else {
			_currentObject = src.Current;
			}
			if (_tabPageParent != null) {
				if (_tabPageParent is DevExpress.XtraTab.XtraTabPage) {
					if (((DevExpress.XtraTab.XtraTabPage)_tabPageParent).TabControl.SelectedTabPage == _tabPageParent) {
						LoadList();
					}
				}
				else if (_tabPageParent is DevExpress.XtraLayout.LayoutControlGroup) {
					if (((DevExpress.XtraLayout.LayoutControlGroup)_tabPageParent).Visible) {
						LoadList();
					}
				}
				else {
					LoadList();
				}
			}
			else {
				LoadList();
			}
		}

		/// <summary>
		/// Walks up the parent chain, stopping at the first XtraTabPage or PropertyPageControl;
		/// returns true only if a page was recorded in _tabPageParent.
		/// </summary>
		private bool SubscribeToTabEvents(Control c) {
			if (c.Parent == null) {
				return false;
			}
			if (c.Parent is DevExpress.XtraTab.XtraTabPage) {
				_tabPageParent = (DevExpress.XtraTab.XtraTabPage)c.Parent;
				((DevExpress.XtraTab.XtraTabPage)c.Parent).TabControl.SelectedPageChanging += TabControl_SelectedPageChanging;
				return true;
			}
			if (c.Parent is PropertyPageControl) {
				PropertyPageControl ppc = (PropertyPageControl)c.Parent;
				foreach (DevExpress.XtraLayout.LayoutControlGroup tab in ppc.TabbedControl.TabPages) {
					foreach (DevExpress.XtraLayout.LayoutControlItem item in tab.Items) {
						if (item.Control == this) {
							_tabPageParent = tab;
							break;
						}
					}
					// The inner break leaves only the item loop, so this check stops the outer tab
					// loop as well.
					if (_tabPageParent != null) {
						break;
					}
				}
				((DevExpress.XtraLayout.TabbedGroup)ppc.TabbedControl).SelectedPageChanging += TabbedControl_SelectedPageChanging;
				// Unhooks the handler when the page control's handle goes away, so the tabbed
				// group no longer calls back into this control.
				ppc.HandleDestroyed += (a, b) => ((DevExpress.XtraLayout.TabbedGroup)ppc.TabbedControl).SelectedPageChanging -= TabbedControl_SelectedPageChanging;

				if (_tabPageParent != null) {
					return true;
				}
				return false;
			}
			return SubscribeToTabEvents(c.Parent);
		}

		void TabbedControl_SelectedPageChanging(object sender, DevExpress.XtraLayout.LayoutTabPageChangingEventArgs e) {
			if (e.Page == _tabPageParent) {
				LoadList();
			}
		}

		public DevExpress.XtraLayout.LayoutControlGroup TabbedPropertyPageParent {
			get {

				// An XtraTabPage parent also gives null here; only layout groups are returned.
				if (_tabPageParent == null || _tabPageParent is DevExpress.XtraLayout.LayoutControlGroup == false) {
					return null;
				}
				return _tabPageParent as DevExpress.XtraLayout.LayoutControlGroup;
			}
		}

		public override void ForceUpdateBindingSource() {
			// Clearing the marker makes the next LoadList reload even for the same object.
			_listObject = null;
			base.ForceUpdateBindingSource();
		}

		internal void ReloadList() {
			_listObject = null;
			LoadList();
		}

		private void LoadList() {
			// Reload only for a new, non-null object; a repeated bind of the same object is
			// skipped.
			if (_currentObject != _listObject && _currentObject != null) {
				if (!String.IsNullOrEmpty(_listProperty)) {
					PropertyInfo p = _currentObject.GetType().GetProperty(_listProperty);
					if (p == null) {
						throw(new ArgumentException(String.Format("Invalid list property '{0}' for object type '{1}'", _listProperty, _currentObject.GetType().Name)));
					}
					// A [ReadOnly(true)] list property makes the grid read-only; nothing here sets
					// it back to false.
					Object[] ob = p.GetCustomAttributes(typeof(ReadOnlyAttribute), true);
					if (ob.Length > 0) {
						if (((ReadOnlyAttribute)ob[0]).IsReadOnly) {
							ReadOnly = true;
						}
					}

				}
				else {
					// With no list property, the grid is read-only and the data can only come from
					// GetDataEvent.
					ReadOnly = true;
				}
				try {

					Object ds = GetListDataSource();
					if (ds == null) {
						throw(new ArgumentException(String.Format("Invalid list property value.  Property is either nonexistent or not public: {0}", _listProperty)));
					}
					_childType = ControlFactory.GetDataSourceListObjectType(ds).Name;
					// An IListServer source puts the grid in server mode, bound directly to the
					// source; any other source goes through gridBindingSource.
					if (ds is DevExpress.Data.IListServer) {
						gridControl.ServerMode = true;
						gridControl.BindingSource = gridBindingSource;
						gridControl.DataSource = ds;
						gridControl.HookServerBindingSource();
					} else {
						gridBindingSource.DataSource = ds;
						if (gridControl.DataSource != gridBindingSource) {
							gridControl.DataSource = gridBindingSource;
						}
						gridControl.ServerMode = false;
						gridControl.UnHookServerBindingSource();
					}
					// Set only after binding succeeds, so an exception leaves the marker unchanged
					// and the next call tries again.
					_listObject = _currentObject;
					gridControl.EntityType = ControlFactory.GetDataSourceListObjectType(gridBindingSource);
					gridControl.ViewName = _childType;
					gridControl.Tag = _childType;
					if (OnListLoaded != null) {
						OnListLoaded(this, EventArgs.Empty);
					}
				}
				catch (Exception) {
					throw;
				}


			}
		}
		/// <summary>
		/// A handler must set Handled for its DataSource to be used; otherwise the list property is
		/// read by reflection.
		/// </summary>
		private Object GetListDataSource() {
			if (GetDataEvent != null) {
				GetDataEventArgs e = new GetDataEventArgs();
				GetDataEvent(this, e);
				if (e.Handled) {
					return e.DataSource;
				}
			}
			return GetChildListDataSource();
		}

		private Object GetChildListDataSource() {

			Object res = ReflectHelper.GetPropertyValue(_currentObject, _listProperty);
			if (_currentObject is IBusinessBase) {
				// The generator re-reads the property from _currentObject each time it runs, so it
				// follows later rebinds; a value that is not an IList gives null.
				gridControl.DataGenerator = () => ReflectHelper.GetPropertyValue(_currentObject, _listProperty) as IList;
			} else {
				gridControl.DataGenerator = () => ReflectHelper.GetPropertyValue(_currentObject, _listProperty) as IList;
			}
			return res;
		}

		public String ChildType {
			get { return _childType; }
		}

		public String ListProperty {
			get { return _listProperty; }
			set {
				_listProperty = value;
				Name += _listProperty;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public WxGrid GridControl {
			get { return gridControl; }
		}

		public Object CurrentListObject {
			get {
				return gridBindingSource.Current;
			}
		}

		public Object CurrentObject {
			get { return _currentObject; }
		}

		/// <summary>
		/// When the current row is a new BusinessBase, it saves through the nearest
		/// PropertyPageControl first; returns null if there is no such row or the save returns
		/// false, and reads CurrentListObject again after saving.
		/// </summary>
		public BusinessBase SaveIfNewAndGetCurrentListObject() {
			BusinessBase luo = CurrentListObject as BusinessBase;
			if (luo != null) {
				if (luo.IsNew) {
					PropertyPageControl ppc = ControlFactory.FindParentControl<PropertyPageControl>(this);
					if (ppc != null) {
						if (!ppc.SaveCurrentObject(true)) {
							return null;
						}
					}
				}
				return CurrentListObject as BusinessBase;
			}
			return null;
		}

		public BindingSource GridBindingSource {
			get { return gridBindingSource; }
		}

		/// <summary>
		/// Setting true turns off editing and the new-item row and sets AllowNew to false; setting
		/// false turns editing back on but leaves the new-item row as it is.
		/// </summary>
		public Boolean ReadOnly {
			get { return _readOnly; }
			set {
				_readOnly = value;
				if (_readOnly) {
					wxGridView1.OptionsBehavior.Editable = false;
					wxGridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
					AllowNew = false;
				}
				else {
					wxGridView1.OptionsBehavior.Editable = true;
				}
			}
		}

		/// <summary>
		/// The new-item row switches between None and Bottom only when the value actually changes.
		/// </summary>
		public Boolean AllowNew {
			get {
				return _allowNew;
			}
			set {
				if (value != _allowNew) {
					_allowNew = value;
					if (!_allowNew) {
						wxGridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
					}
					else {
						wxGridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
					}
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Boolean AllowEdit {
			get {
				return _allowEdit;
			}
			set {
				if (value != _allowEdit) {
					_allowEdit = value;
					ReadOnly = !AllowEdit;
				}
			}
		}
		/// <summary>
		/// Takes effect only while _allowEdit is true, and changes neither _readOnly nor the
		/// new-item row.
		/// </summary>
		public void SetReadOnly(bool bReadOnly) {
			if(_allowEdit == true) 
				wxGridView1.OptionsBehavior.Editable = !bReadOnly;
		}
	}
}
