/*
 * A WinForms control that shows a checkable grid of cribs for the employee currently in the
 * inherited BindingSource and keeps that employee's crib list in step with the check marks.
 * UpdateBindingSource binds the grid's AssociationList to the employee's EmployeeCribList,
 * PrebindControls loads the crib rows, and SelectCribs checks the employee's cribs. Cribs the
 * current user cannot access are drawn with inactive text and get a disabled check editor, and
 * access answers are cached per crib number. Check-mark events add or remove cribs, and a bulk
 * change that meets a denied crib rebuilds the marks from the employee's list. A toolbar docked on
 * the right pages and searches the grid through ISearchBar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.ATR.BOL.Properties;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Localization;
using ValviVik.CribMaster.Util;
using System.Linq.Expressions;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Controls;
using CommonResources;
using ValviVik.ATR.Controls.Properties;
using Settings = ValviVik.ATR.BOL.Properties.Settings;

namespace ValviVik.ATR.Controls.Screens
{
    public class EmployeeCribAccess : DelayedBindingControl, ISearchBar
    {
        /// <summary>
        /// Access results keyed by crib number, filled by HasAccessToCrib and never cleared here,
        /// so an answer lasts for the life of this control.
        /// </summary>
        private Dictionary<short, bool> _cribAccessCache;
        /// <summary>
        /// Built once on first use by DisabledEditor.
        /// </summary>
        private RepositoryItem _disabledEditor;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource cribBindingSource;
        private ValviVik.CribMaster.UI.Controls.CheckGridControl cribCheckGridControl;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem pageUpButton;
        private DevExpress.XtraBars.BarLargeButtonItem pageDownButton;
        private DevExpress.XtraBars.BarLargeButtonItem searchButton;
        private DevExpress.XtraBars.BarLargeButtonItem clearSearchButton;

        #region Constructors

        public EmployeeCribAccess()
        {
            InitializeComponent();

            // Translation is skipped in the designer.
            if (!DesignMode)
            {
                ValviVik.CribMaster.Localization.MultiLanguageHelper.Translate(this);
                ValviVik.CribMaster.Localization.MultiLanguageHelper.Translate(barManager1);
            }
        }

        #endregion

        #region DelayedBindingControl Overrides

        /// <summary>
        /// Null when there is no binding source or its current item is not an EMPLOYEE.
        /// PrebindControls and SelectCribs dereference it without a check, so they rely on
        /// UpdateBindingSource having tested it.
        /// </summary>
        EMPLOYEE CurrentEmployee
        {
            get
            {
                if (BindingSource != null)
                {
                    return BindingSource.Current as EMPLOYEE;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns false whatever the data object is.
        /// </summary>
        public override bool VisibilityRule(object currentDataObject)
        {
            return false;
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (CurrentEmployee != null)
            {
                // The old binding is cleared first, because WinForms throws when a second binding
                // is added for the same property. The order matters: bind the list, load the rows,
                // then check the employee's cribs.
                cribCheckGridControl.DataBindings.Clear();
                cribCheckGridControl.DataBindings.Add("AssociationList", CurrentEmployee, "EmployeeCribList");

                PrebindControls();
                SelectCribs();
            }
        }

        protected override void PrebindControls()
        {
            // Example: with site filtering on, an employee at site B and a parent site of A, only
            // cribs with SiteId B are loaded. When filtering is off or the sites match, ignoring
            // case, every crib is loaded.
            if (!Settings.Default.IsSiteFiltered() || CurrentEmployee.EmployeeSiteID.Equals(Settings.Default.MyParentSite, StringComparison.CurrentCultureIgnoreCase))
            {
                cribBindingSource.DataSource = Crib.GetAll("CRIB");
            }
            else
            {
                cribBindingSource.DataSource = Crib.GetEditableRootList("(SiteId={0})", "CRIB", new object[] { CurrentEmployee.EmployeeSiteID });
            }

            // These handlers grey out the rows of inaccessible cribs and swap in the disabled
            // check editor for them.
            CribView.CustomRowCellEdit += MainGridView_CustomRowCellEditForEditing;
            CribView.RowCellStyle += CribView_RowCellStyle;
            cribCheckGridControl.GridControl.MainGridView.OptionsView.ColumnAutoWidth = true;
            if (!DesignMode)
            {
                ValviVik.CribMaster.Localization.MultiLanguageHelper.Translate(cribCheckGridControl.GridControl);
            }
            cribCheckGridControl.GridControl.MainGridView.BestFitColumns();
            SelectCribs();
        }

        /// <summary>
        /// Merges the view's inactive text appearance into the cells of rows whose crib the user
        /// cannot access.
        /// </summary>
        void CribView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            Crib crib = cribCheckGridControl.GridControl.MainGridView.GetRow(e.RowHandle) as Crib;
            if (crib != null && !HasAccessToCrib(crib.CribMember))
            {
                e.Appearance.Combine(CribView.InactiveTextAppearance);
            }
        }

        private Dictionary<short, bool> CribAccessCache
        {
            get
            {
                if (_cribAccessCache == null)
                _cribAccessCache = new Dictionary<short, bool>();
                return _cribAccessCache;
            }
        }

        /// <summary>
        /// Sets ReadOnly in both branches, so a value left over from an earlier row cannot carry
        /// over.
        /// </summary>
        void CribView_RowCellReadOnly(object sender, ValviVik.CribMaster.UI.WxGridView.RowCellReadOnlyEventArgs e)
        {
            Crib crib = cribCheckGridControl.GridControl.MainGridView.GetRow(e.RowHandle) as Crib;
            if (crib != null && !HasAccessToCrib(crib.CribMember))
            {
                e.ReadOnly = true;
            }
            else
            {
                e.ReadOnly = false;
            }
        }

        /// <summary>
        /// Users with Misc:Security return true before the cache is consulted. For anyone else, the
        /// first lookup of a crib number asks SecurityManager and stores the answer, and later
        /// calls reuse it even if permissions change.
        /// </summary>
        private bool HasAccessToCrib(short crib)
        {
            // If the user has access to misc:security just give them access to all crib - no need to cache
            if (SecurityManager.Global.CurrentUserHasAccessTo("Misc:Security"))
            {
                return true;
            }

            bool val;
            // If the value is not in the cache, look it up and store it in cache
            if (!CribAccessCache.TryGetValue(crib, out val))
            {
                val = SecurityManager.Global.CurrentUserHasAccessToCrib(crib);
                CribAccessCache[crib] = val;
            }
            return val;
        }

        WxGridView CribView
        {
            get
            {
                return cribCheckGridControl.GridControl.MainGridView;
            }
        }

        /// <summary>
        /// Copies the check-mark column's editor with Assign so it looks the same, then disables it
        /// and makes it read-only. It is added to the grid's repository items so the grid owns it.
        /// </summary>
        RepositoryItem DisabledEditor
        {
            get
            {
                if (_disabledEditor == null)
                {
                    _disabledEditor = new RepositoryItemCheckEdit();
                    _disabledEditor.Assign(cribCheckGridControl.CheckHelper.CheckMarkColumn.ColumnEdit);
                    _disabledEditor.Enabled = false;
                    _disabledEditor.ReadOnly = true;
                    cribCheckGridControl.GridControl.RepositoryItems.Add(_disabledEditor);
                }
                return _disabledEditor;
            }
        }

        void MainGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // Only the check-mark cell is swapped. Other columns keep their normal editors.
            if (e.Column == cribCheckGridControl.CheckHelper.CheckMarkColumn)
            {
                Crib crib = cribCheckGridControl.GridControl.MainGridView.GetRow(e.RowHandle) as Crib;
                if (crib != null && !HasAccessToCrib(crib.CribMember))
                {
                    e.RepositoryItem = DisabledEditor;
                }
            }
        }

        /// <summary>
        /// Clears every check and re-checks the key of each EmployeeCrib, so the grid shows exactly
        /// what the employee's list holds.
        /// </summary>
        private void SelectCribs()
        {
            cribCheckGridControl.CheckHelper.ClearSelection();
            foreach (EmployeeCrib crib in CurrentEmployee.EmployeeCribList)
            {
                cribCheckGridControl.SelectRowByKey(crib.Crib, true);
            }
        }

        private void cribCheckGridControl_SelectionChanged(object sender, ValviVik.CribMaster.UI.Util.GridCheckMarksSelection.CheckEventArgs e)
        {
            EMPLOYEE emp = CurrentEmployee;
            bool isDenied = false;
            if (emp != null)
            {
                // Single select and deselect pass the crib straight to the employee. Bulk cases
                // check access for each crib.
                switch (e.Type)
                {
                    case GridCheckMarksSelection.SelectionType.Select:
                        emp.AddCrib(e.Target as Crib);
                        break;
                    case GridCheckMarksSelection.SelectionType.Deselect:
                        emp.RemoveCrib(e.Target as Crib);
                        break;
                    case GridCheckMarksSelection.SelectionType.SelectAll:
                        // Only accessible cribs are added. A denied crib, or an item that is not a
                        // Crib, sets isDenied.
                        foreach (object o in e.Target as System.Collections.ICollection)
                        {
                            Crib crib = o as Crib;
                            if (crib != null && HasAccessToCrib(crib.CribMember))
                            {
                                emp.AddCrib(crib);
                            }
                            else
                            {
                                isDenied = true;
                            }
                        }
                        break;
                    case GridCheckMarksSelection.SelectionType.DeselectAll:
                        // Accessible entries are flagged DeferredDelete rather than removed, which
                        // avoids changing the list while it is being enumerated. Denied entries
                        // stay.
                        foreach (EmployeeCrib crib in emp.EmployeeCribList)
                        {
                            if (HasAccessToCrib((short)crib.Crib))
                                crib.DeferredDelete = true;
                            else
                                isDenied = true;
                        }
                        break;
                }

                // Example: SelectAll over five cribs, two of them denied, adds three. The grid had
                // checked all five, so the marks are rebuilt from the employee's real list.
                if (isDenied)
                {
                    SelectCribs();
                }
            }
        }

        #endregion

        #region ISearchBar implementation

        /// <summary>
        /// Toolbar clicks forward to the ISearchBar members below.
        /// </summary>
        private void pageUpButton_ItemClick(object sender, ItemClickEventArgs e) { this.PageUp(); }
        private void pageDownButton_ItemClick(object sender, ItemClickEventArgs e) { this.PageDown(); }
        private void searchButton_ItemClick(object sender, ItemClickEventArgs e) { this.Search(); }
        private void clearSearchButton_ItemClick(object sender, ItemClickEventArgs e) { this.ClearSearch(); }

        #region ISearchBar Members

        public void PageUp()
        {
            this.cribCheckGridControl.GridControl.MainGridView.MovePrevPage();
        }

        public void PageDown()
        {
            this.cribCheckGridControl.GridControl.MainGridView.MoveNextPage();
        }

        /// <summary>
        /// A throwaway Control receives the text typed on the on-screen keyboard, and its Text is
        /// then passed to GridSearcher for the main view.
        /// </summary>
        public void Search()
        {
            // Create a dummy control just to hold the text
            Control control = new Control();
            TouchKeyboardControl.ShowAsForm(control, CommonResources.ATRMessage.Search_items_for, false, 0, "");
            GridSearcher.Search((DevExpress.XtraGrid.Views.Grid.GridView)cribCheckGridControl.GridControl.MainView, control.Text, null, null);
        }

        /// <summary>
        /// Clears every column filter on the main grid view.
        /// </summary>
        public void ClearSearch()
        {
            ((DevExpress.XtraGrid.Views.Grid.GridView)cribCheckGridControl.GridControl.MainView).ClearColumnsFilter();
        }

        public bool IsSearchable
        {
            get { return true; }
        }

        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the components container, which holds the binding source and the bar manager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated setup. The grid is bound to cribBindingSource, the Tools bar is
        /// docked on the right with four buttons, and each button's ItemClick and the grid's
        /// SelectionChanged are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cribCheckGridControl = new ValviVik.CribMaster.UI.Controls.CheckGridControl();
            this.cribBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.pageUpButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.pageDownButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.searchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.clearSearchButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.cribBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // cribCheckGridControl
            // 
            this.cribCheckGridControl.AllowEdit = false;
            this.cribCheckGridControl.AssociationList = null;
            this.cribCheckGridControl.ColumnNames = null;
            this.cribCheckGridControl.ColumnViewName = "CRIB";
            this.cribCheckGridControl.DataMember = "";
            this.cribCheckGridControl.DataSource = this.cribBindingSource;
            this.cribCheckGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cribCheckGridControl.EnableCheckBoxes = true;
            this.cribCheckGridControl.Location = new System.Drawing.Point(0, 0);
            this.cribCheckGridControl.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cribCheckGridControl.Name = "cribCheckGridControl";
            this.cribCheckGridControl.Size = new System.Drawing.Size(620, 550);
            this.cribCheckGridControl.SortOrder = "";
            this.cribCheckGridControl.TabIndex = 1;
            this.cribCheckGridControl.SelectionChanged += new ValviVik.CribMaster.UI.Util.GridCheckMarksSelection.CheckEventHandler(this.cribCheckGridControl_SelectionChanged);
            // 
            // cribBindingSource
            // 
            this.cribBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Crib);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.pageUpButton,
            this.pageDownButton,
            this.searchButton,
            this.clearSearchButton});
            this.barManager1.MaxItemId = 4;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.pageUpButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.pageDownButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.searchButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearSearchButton)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // pageUpButton
            // 
            this.pageUpButton.Caption = "Page Up";
            this.pageUpButton.Id = 0;
            this.pageUpButton.LargeGlyph = ValviVik.ATR.Controls.Properties.Resources.up_arrow_32;
            this.pageUpButton.Name = "pageUpButton";
            this.pageUpButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pageUpButton_ItemClick);
            // 
            // pageDownButton
            // 
            this.pageDownButton.Caption = "Page Down";
            this.pageDownButton.Id = 1;
            this.pageDownButton.LargeGlyph = ValviVik.ATR.Controls.Properties.Resources.udown_arrow;
            this.pageDownButton.Name = "pageDownButton";
            this.pageDownButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pageDownButton_ItemClick);
            // 
            // searchButton
            // 
            this.searchButton.Caption = "Search";
            this.searchButton.Id = 2;
            this.searchButton.LargeGlyph = ValviVik.ATR.Controls.Properties.Resources.Search_32;
            this.searchButton.Name = "searchButton";
            this.searchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchButton_ItemClick);
            // 
            // clearSearchButton
            // 
            this.clearSearchButton.Caption = "Clear Search";
            this.clearSearchButton.Id = 3;
            this.clearSearchButton.LargeGlyph = ValviVik.ATR.Controls.Properties.Resources.clear_search_32;
            this.clearSearchButton.Name = "clearSearchButton";
            this.clearSearchButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearSearchButton_ItemClick);
            // 
            // EmployeeCribAccess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cribCheckGridControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "EmployeeCribAccess";
            ((System.ComponentModel.ISupportInitialize)(this.cribBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
