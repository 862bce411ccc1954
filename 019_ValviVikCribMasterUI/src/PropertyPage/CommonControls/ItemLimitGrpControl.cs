/*
 * Edits one item limit group and lets the user tick which inventory items belong to it.
 * UpdateBindingSource takes the group from the outer binding source, rebuilds an item-number
 * lookup of the group's item rows, binds the header editors, and then builds or refreshes the
 * inventory grid. GetINVENTRYList filters active items by site and, optionally, by current
 * membership, and fetches again only when that filter changes. The unbound Select column reads
 * membership from the lookup; ticking adds or revives group item rows, and unticking only marks
 * them DeferredDelete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
	public class ItemLimitGrpControl : SavableDelayedBindingControl
	{
		#region Fields
		/// <summary>
		/// Maps item number to the group's item row for _lookupGrp; it keeps rows marked
		/// DeferredDelete, so re-ticking an item reuses its row instead of adding a second one.
		/// </summary>
		private Dictionary<string, ItemLimitGrpExt> _lookup = new Dictionary<string, ItemLimitGrpExt>();
		private string _siteID;
		private ItemLimitGrp _current;
		/// <summary>
		/// Filter that produced _INVENTRYList, checked with Equals so an unchanged filter returns
		/// the cached list.
		/// </summary>
		private SQLFilterBuilder _prevFilter;
		/// <summary>
		/// Null until the first load; SetSiteID and UpdateBindingSource use that to choose full
		/// column setup over a plain refresh.
		/// </summary>
		private IList<INVENTRY> _INVENTRYList;
		/// <summary>
		/// Group that _lookup was built from; LoadHashTable rebuilds only when _current is a
		/// different object.
		/// </summary>
		private ItemLimitGrp _lookupGrp;
		#endregion

        #region Constructors
		public ItemLimitGrpControl()
		{
			InitializeComponent();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Affects only the header binding source; the inventory grid keeps its own binding.
		/// </summary>
		public void SuspendBinding(bool bSuspend)
		{
			if(bSuspend)
				this.itemLimitGrpBindingSource.SuspendBinding();
			else
				this.itemLimitGrpBindingSource.ResumeBinding();
		}

		/// <summary>
		/// Before any list exists this runs the full column setup, which itself loads the list;
		/// afterwards it only refreshes with the new site filter.
		/// </summary>
		public void SetSiteID(string siteID)
		{
			_siteID = siteID;

			if (_INVENTRYList == null)
				SetListColumns();
			else
				RefreshItemList();
		}

		/// <summary>
		/// Alternate layout hides every layout item except the check box and the grid, leaving only
		/// item selection visible.
		/// </summary>
		public void UseAlternateLayout(bool bAlternate)
		{
			foreach(LayoutControlItem item in this.mainLayoutControlGroup.Items)
			{
				if(item != this.layoutControlItemCheckEdit && item != this.layoutControlItemGrid)
					item.Visibility = bAlternate ? 
						DevExpress.XtraLayout.Utils.LayoutVisibility.Never :
						DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
			}
		}

		/// <summary>
		/// Runs only at run time, so the designer never loads the site lookup list.
		/// </summary>
		protected override void PrebindControls()
		{
			if (!DesignMode)
			{
				this.wxGridView1.EntityType = typeof(INVENTRY);
				RepositoryItemGridLookUpEdit repositoryItem;

				// site ID lookup
				repositoryItem = ColumnEditHelper.GetTableLookupEditor(typeof(SiteProfile), 
					"Site ID", true);
				this.siteIDGridLookUpEdit.Properties.Assign(repositoryItem);
				this.siteIDGridLookUpEdit.Properties.DataSource =
					CribMaster.BOL.Util.ObjectListFactory.GetLookupList(typeof(SiteProfile), string.Empty);
			}
		}

		/// <summary>
		/// Sources whose current object is not an ItemLimitGrp are ignored. The lookup is rebuilt
		/// before the grid repaints so the Select cells read the new group. The list is fetched
		/// again only when "assigned only" is checked, because only then does the filter hold the
		/// group number; otherwise RefreshDataSource just redraws the Select cells.
		/// </summary>
		protected override void UpdateBindingSource(BindingSource src)
		{
			if (src.Current is ItemLimitGrp)
			{
				_current = (ItemLimitGrp)src.Current;

				// reset lookups
				LoadHashTable();

                this.itemLimitGrpBindingSource.DataSource = _current;

				if (_INVENTRYList == null)
					SetListColumns();
				else if (this.checkEditAssignedItemsOnly.Checked)
					RefreshItemList();

				this.wxGrid1.RefreshDataSource();
			}
		}

		public override Csla.Core.BusinessBase GetCurrentObject()
		{
			return _current;
		}

		#region Item List Stuff
		private void SetListColumns()
		{
			// null out the underlying data source
			this.INVENTRYBindingSource.DataSource = null;

			// set the view columns & helper
			GridViewManager.SetColumns(this.wxGridView1);

			// add the select column
			this.gridColumn1.VisibleIndex = 0;
			// The select column goes back in at position 0 after the helper sets the columns, and
			// SetReadOnlyColumns must follow so it stays the only editable column.
			this.wxGridView1.Columns.Insert(0, this.gridColumn1);
			this.SetReadOnlyColumns();
                 
			this.RefreshItemList();

            if (this.wxGridView1.IsServerMode)
            {
                // unbound columns cannot be sorted/filtered
                this.gridColumn1.OptionsFilter.AllowAutoFilter = false;
                this.gridColumn1.OptionsFilter.AllowFilter = false;
                this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            }
		}

		private void RefreshItemList()
		{
			IList<INVENTRY> list = GetINVENTRYList();
			// A server-mode list is bound straight to the grid, with the binding source handed
			// over for the grid's server hook; a plain list goes through INVENTRYBindingSource.
			if (list is DevExpress.Data.IListServer)
			{
				// unhook the non-server mode binding source
				this.wxGrid1.ServerMode = true;
				this.wxGrid1.BindingSource = this.INVENTRYBindingSource;
				this.wxGrid1.DataSource = list;
                this.wxGrid1.HookServerBindingSource();
                
            }
			else
			{
				this.INVENTRYBindingSource.DataSource = list;
				this.wxGrid1.DataSource = this.INVENTRYBindingSource;
			}
		}

		private IList<INVENTRY> GetINVENTRYList()
		{
			// Example: site set and "assigned only" checked with group 7 gives three clauses:
			// active items, items stocked at that site, and items in group 7. With no group loaded
			// the number -1 is used.
			SQLFilterBuilder sql = new SQLFilterBuilder();
			sql.Append("(INACTIVEITEM=0 OR INACTIVEITEM IS NULL)");

			if (!String.IsNullOrEmpty(_siteID))
				sql.AppendFormat(
					"AND EXISTS (SELECT * FROM STATION LEFT JOIN CRIB ON STATION.CRIB=CRIB.CRIB WHERE ITEM=ITEMNUMBER AND SITEID={0})", 
					_siteID);

			if(checkEditAssignedItemsOnly.Checked)
				sql.AppendFormat(
					"AND EXISTS (SELECT * FROM ITEMLIMITGRPEXT WHERE ITEMLIMITGRPNO={0} AND " +
					"ITEMLIMITGRPEXT.ITEMNUMBER=INVENTRY.ITEMNUMBER)",
					_current == null ? -1 : _current.ItemLimitGrpNo);

			if (_INVENTRYList == null || !sql.Equals(_prevFilter))
			{
				Type itemType = typeof(INVENTRY);

				// Both list kinds are ordered by ITEMNUMBER; the paged one is used when the
				// factory recommends server mode.
				if (ObjectListFactory.ServerModeRecommended(itemType, string.Empty))
					_INVENTRYList = (IList<INVENTRY>)ObjectListFactory.GetPagedEditableRootList(
						itemType, sql.GetFilterString(), "ITEMNUMBER", sql.Parameters);
				else
					_INVENTRYList = (IList<INVENTRY>)ObjectListFactory.GetEditableRootList(
						itemType, sql.GetFilterString(), "ITEMNUMBER", sql.Parameters);

				_prevFilter = sql;
			}

			return _INVENTRYList;
		}

		private void SetReadOnlyColumns()
		{
			// set the list to readonly
			foreach (DevExpress.XtraGrid.Columns.GridColumn col in this.wxGridView1.Columns)
			{
				// Only the Select column stays editable; every other column is locked and drawn
				// with the read-only appearance.
				if (col == this.gridColumn1) // if our select column
				{
					col.OptionsColumn.AllowEdit = true; // let them toggle checkbox
					continue;
				}
				// gray-out the columns
				col.OptionsColumn.AllowEdit = false;
				col.AppearanceCell.Assign(this.wxGridView1.ReadOnlyCellAppearance);
			}
		}

		private bool IsItemInGrp(string itemNumber)
		{
			ItemLimitGrpExt dummy;
			// True only when the item has a row and that row is not marked for deletion.
			return _lookup.TryGetValue(itemNumber, out dummy) && (!dummy.DeferredDelete);
		}

		#region Fast ItemList Lookups
		/// <summary>
		/// Keyed by ItemNumber, so if two rows share an item number the later one wins.
		/// </summary>
		private void LoadHashTable()
		{
			ItemLimitGrp grp = _current;

			if (grp != _lookupGrp)
			{
				_lookup.Clear();

				if (grp != null)
				{
					foreach (ItemLimitGrpExt xref in grp.ItemLimitGrpExtList)
					{
						_lookup[xref.ItemNumber] = xref; // add Item to hash
					}
				}
				_lookupGrp = grp;
			}
		}
		#endregion
		#endregion
		#endregion

        #region Events
		/// <summary>
		/// Only the Select column is handled here, and rows that are not INVENTRY are skipped.
		/// </summary>
		private void wxGridView1_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
		{
			if(e.Column == this.gridColumn1)
			{
				INVENTRY inv = e.Row as INVENTRY;
				if(inv == null)
					return;

				if(e.IsGetData)
				{
					e.Value = IsItemInGrp(inv.ItemNumber);
				}
				else if(e.IsSetData)
				{
					bool bVal = true;
					// Compares the boxed cell value with true, so false or null both take the
					// unticking branch.
					if(bVal.Equals(e.Value))
					{
						ItemLimitGrpExt map;
						if(_lookup.TryGetValue(inv.ItemNumber, out map))
						{
							map.DeferredDelete = false; // recover if previously deleted
						}
						else
						{
							// A new row is added to the group's list and to _lookup at once, so
							// the next read shows the item ticked.
							map = _current.ItemLimitGrpExtList.AddNew();
							map.ItemNumber = inv.ItemNumber;
							_lookup[inv.ItemNumber] = map;
						}
					}
					else
					{
						ItemLimitGrpExt map;
						// An item with no row needs nothing when unticked.
						if(_lookup.TryGetValue(inv.ItemNumber, out map))
						{
							// the AllowDelete property on ItemLimitGrpExtList is false, so "removing"
							// the map at this point simply sets it to be deferred deleted when we save.
							map.DeferredDelete = true;
						}
					}
				}
			}
		}

		private void checkEditAssignedItemsOnly_EditValueChanged(object sender, EventArgs e)
		{
			// The check box changes the filter, so the list is fetched again.
			RefreshItemList();
		}
		#endregion

		#region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		private WxGrid wxGrid1;
		private WxGridView wxGridView1;
		private DevExpress.XtraEditors.TextEdit grpDescriptionTextEdit;
		private System.Windows.Forms.BindingSource itemLimitGrpBindingSource;
		private DevExpress.XtraEditors.GridLookUpEdit siteIDGridLookUpEdit;
		private DevExpress.XtraGrid.Views.Grid.GridView siteIDGridLookUpEditView;
		private DevExpress.XtraEditors.TextEdit grpNameTextEdit;
		private AutoNumberTextEdit itemLimitGrpNoTextEdit;
		private DevExpress.XtraEditors.MemoEdit grpCommentsTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private System.Windows.Forms.BindingSource INVENTRYBindingSource;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.CheckEdit checkEditAssignedItemsOnly;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCheckEdit;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns both binding sources, so disposing it releases them too.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		
		/// <summary>
		/// Binds the header editors to the GrpName, SiteID, GrpDescription, GrpComments and
		/// ItemLimitGrpNo fields through itemLimitGrpBindingSource, and sets up the Select column
		/// as an unbound boolean whose values come from CustomUnboundColumnData.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditAssignedItemsOnly = new DevExpress.XtraEditors.CheckEdit();
            this.wxGrid1 = new WxGrid();
            this.wxGridView1 = new WxGridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.grpDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.itemLimitGrpBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.siteIDGridLookUpEdit = new DevExpress.XtraEditors.GridLookUpEdit();
            this.siteIDGridLookUpEditView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grpNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.itemLimitGrpNoTextEdit = new ValviVik.CribMaster.UI.Controls.AutoNumberTextEdit();
            this.grpCommentsTextEdit = new DevExpress.XtraEditors.MemoEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.INVENTRYBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAssignedItemsOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDescriptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLimitGrpBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteIDGridLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteIDGridLookUpEditView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLimitGrpNoTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCommentsTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.INVENTRYBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.checkEditAssignedItemsOnly);
            this.mainLayoutControl.Controls.Add(this.wxGrid1);
            this.mainLayoutControl.Controls.Add(this.grpDescriptionTextEdit);
            this.mainLayoutControl.Controls.Add(this.siteIDGridLookUpEdit);
            this.mainLayoutControl.Controls.Add(this.grpNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.itemLimitGrpNoTextEdit);
            this.mainLayoutControl.Controls.Add(this.grpCommentsTextEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(514, 491);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // checkEditAssignedItemsOnly
            // 
            this.checkEditAssignedItemsOnly.Location = new System.Drawing.Point(12, 131);
            this.checkEditAssignedItemsOnly.Name = "checkEditAssignedItemsOnly";
            this.checkEditAssignedItemsOnly.Properties.Caption = "Show only items that are part of this group";
            this.checkEditAssignedItemsOnly.Size = new System.Drawing.Size(490, 19);
            this.checkEditAssignedItemsOnly.StyleController = this.mainLayoutControl;
            this.checkEditAssignedItemsOnly.TabIndex = 12;
            this.checkEditAssignedItemsOnly.EditValueChanged += new System.EventHandler(this.checkEditAssignedItemsOnly_EditValueChanged);
            // 
            // wxGrid1
            // 
            this.wxGrid1.Location = new System.Drawing.Point(12, 154);
            this.wxGrid1.MainView = this.wxGridView1;
            this.wxGrid1.MasterDetailMode = false;
            this.wxGrid1.Name = "wxGrid1";
            this.wxGrid1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.wxGrid1.Size = new System.Drawing.Size(490, 325);
            this.wxGrid1.TabIndex = 10;
            this.wxGrid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wxGridView1});
            this.wxGrid1.ViewName = null;
            // 
            // wxGridView1
            // 
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.wxGridView1.GridControl = this.wxGrid1;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.wxGridView1_CustomUnboundColumnData);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Select";
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn1.FieldName = "NB:Select";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // grpDescriptionTextEdit
            // 
            this.grpDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemLimitGrpBindingSource, "GrpDescription", true));
            this.grpDescriptionTextEdit.Location = new System.Drawing.Point(72, 60);
            this.grpDescriptionTextEdit.Name = "grpDescriptionTextEdit";
            this.grpDescriptionTextEdit.Size = new System.Drawing.Size(430, 20);
            this.grpDescriptionTextEdit.StyleController = this.mainLayoutControl;
            this.grpDescriptionTextEdit.TabIndex = 9;
            // 
            // itemLimitGrpBindingSource
            // 
            this.itemLimitGrpBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.ItemLimitGrp);
            // 
            // siteIDGridLookUpEdit
            // 
            this.siteIDGridLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemLimitGrpBindingSource, "SiteID", true));
            this.siteIDGridLookUpEdit.Location = new System.Drawing.Point(72, 36);
            this.siteIDGridLookUpEdit.Name = "siteIDGridLookUpEdit";
            this.siteIDGridLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.siteIDGridLookUpEdit.Properties.View = this.siteIDGridLookUpEditView;
            this.siteIDGridLookUpEdit.Size = new System.Drawing.Size(430, 20);
            this.siteIDGridLookUpEdit.StyleController = this.mainLayoutControl;
            this.siteIDGridLookUpEdit.TabIndex = 7;
            // 
            // siteIDGridLookUpEditView
            // 
            this.siteIDGridLookUpEditView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.siteIDGridLookUpEditView.Name = "siteIDGridLookUpEditView";
            this.siteIDGridLookUpEditView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.siteIDGridLookUpEditView.OptionsView.ShowGroupPanel = false;
            // 
            // grpNameTextEdit
            // 
            this.grpNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemLimitGrpBindingSource, "GrpName", true));
            this.grpNameTextEdit.Location = new System.Drawing.Point(72, 12);
            this.grpNameTextEdit.Name = "grpNameTextEdit";
            this.grpNameTextEdit.Size = new System.Drawing.Size(182, 20);
            this.grpNameTextEdit.StyleController = this.mainLayoutControl;
            this.grpNameTextEdit.TabIndex = 6;
            // 
            // itemLimitGrpNoTextEdit
            // 
            this.itemLimitGrpNoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemLimitGrpBindingSource, "ItemLimitGrpNo", true));
            this.itemLimitGrpNoTextEdit.Location = new System.Drawing.Point(398, 12);
            this.itemLimitGrpNoTextEdit.Name = "itemLimitGrpNoTextEdit";
            this.itemLimitGrpNoTextEdit.Properties.ReadOnly = true;
            this.itemLimitGrpNoTextEdit.Size = new System.Drawing.Size(104, 20);
            this.itemLimitGrpNoTextEdit.StyleController = this.mainLayoutControl;
            this.itemLimitGrpNoTextEdit.TabIndex = 5;
            // 
            // grpCommentsTextEdit
            // 
            this.grpCommentsTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.itemLimitGrpBindingSource, "GrpComments", true));
            this.grpCommentsTextEdit.Location = new System.Drawing.Point(72, 84);
            this.grpCommentsTextEdit.MaximumSize = new System.Drawing.Size(0, 80);
            this.grpCommentsTextEdit.Name = "grpCommentsTextEdit";
            this.grpCommentsTextEdit.Size = new System.Drawing.Size(430, 43);
            this.grpCommentsTextEdit.StyleController = this.mainLayoutControl;
            this.grpCommentsTextEdit.TabIndex = 11;
            this.grpCommentsTextEdit.TabStop = false;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem4,
            this.layoutControlItem3,
            this.emptySpaceItem1,
            this.layoutControlItemGrid,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItemCheckEdit});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(514, 491);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.itemLimitGrpNoTextEdit;
            this.layoutControlItem2.CustomizationFormText = "No.:";
            this.layoutControlItem2.Location = new System.Drawing.Point(360, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(134, 24);
            this.layoutControlItem2.Text = "No.:";
            this.layoutControlItem2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(21, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.siteIDGridLookUpEdit;
            this.layoutControlItem4.CustomizationFormText = "Site ID:";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(494, 24);
            this.layoutControlItem4.Text = "Site ID:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(57, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.grpNameTextEdit;
            this.layoutControlItem3.CustomizationFormText = "Grp Name:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(246, 24);
            this.layoutControlItem3.Text = "Grp Name:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(57, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(246, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(114, 24);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemGrid
            // 
            this.layoutControlItemGrid.Control = this.wxGrid1;
            this.layoutControlItemGrid.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 142);
            this.layoutControlItemGrid.Name = "layoutControlItemGrid";
            this.layoutControlItemGrid.Size = new System.Drawing.Size(494, 329);
            this.layoutControlItemGrid.Text = "layoutControlItemGrid";
            this.layoutControlItemGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGrid.TextToControlDistance = 0;
            this.layoutControlItemGrid.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.grpDescriptionTextEdit;
            this.layoutControlItem6.CustomizationFormText = "Description:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(494, 24);
            this.layoutControlItem6.Text = "Description:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(57, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.grpCommentsTextEdit;
            this.layoutControlItem7.CustomizationFormText = "Comments:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(494, 47);
            this.layoutControlItem7.Text = "Comments:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(57, 13);
            // 
            // layoutControlItemCheckEdit
            // 
            this.layoutControlItemCheckEdit.Control = this.checkEditAssignedItemsOnly;
            this.layoutControlItemCheckEdit.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItemCheckEdit.Location = new System.Drawing.Point(0, 119);
            this.layoutControlItemCheckEdit.Name = "layoutControlItemCheckEdit";
            this.layoutControlItemCheckEdit.Size = new System.Drawing.Size(494, 23);
            this.layoutControlItemCheckEdit.Text = "layoutControlItemCheckEdit";
            this.layoutControlItemCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCheckEdit.TextToControlDistance = 0;
            this.layoutControlItemCheckEdit.TextVisible = false;
            // 
            // INVENTRYBindingSource
            // 
            this.INVENTRYBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.INVENTRY);
            // 
            // ItemLimitGrpControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "ItemLimitGrpControl";
            this.Size = new System.Drawing.Size(514, 491);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAssignedItemsOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDescriptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLimitGrpBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteIDGridLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteIDGridLookUpEditView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLimitGrpNoTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCommentsTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.INVENTRYBindingSource)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
