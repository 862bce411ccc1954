/*
 * Shows craft codes in a check-box grid and keeps the current employee's craft-code links in step
 * with the check marks. PrebindControls loads the code list, binds it to the grid, hooks the
 * grid's selection event and then checks the rows found in the employee's EmployeeCraftList.
 * UpdateBindingSource re-applies those checks when the bound employee changes. Check and uncheck
 * events go to AddCraftCode, RemoveCraftCode or DeferredDelete on the employee. Toolbar buttons
 * page through, search and clear the search on the grid's view.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Controls;
using static ValviVik.CribMaster.BOL.WxUser.SecurityManager;
using ValviVik.CribMaster.BOL;
using Csla.WORMapper;
using ValviVik.ATR.BOL.Properties;
using ValviVik.CribMaster.Localization;
namespace ValviVik.ATR.Controls.Screens
{
    public class EmployeeCraftCodes : ValviVik.CribMaster.UI.Controls.DelayedBindingControl
	{
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the loaded CraftCode list; its Count is what HasCraftCodes reports.
        /// </summary>
        private System.Windows.Forms.BindingSource craftCodeBindingSource;
        /// <summary>
        /// Check-box grid whose rows are matched to the employee's links by craft code key.
        /// </summary>
        private ValviVik.CribMaster.UI.Controls.CheckGridControl craftCodeCheckGridControl;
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

        #region Properties
        //cast the BindingSource.Current to EMPLOYEE data object
        private ValviVik.CribMaster.Data.EMPLOYEE CurrentEmployee
        {
            get
            {
                // Returns null when there is no binding source or when the current item is not an
                // EMPLOYEE; PrebindControls and SelectCraftCodes use the result without a null
                // check, so they require an employee to be current.
                if (this.BindingSource != null)
                    return this.BindingSource.Current as ValviVik.CribMaster.Data.EMPLOYEE;
                return null;
            }
        }
        #endregion

        #region Constructors
        public EmployeeCraftCodes()
            : base()
        {
            InitializeComponent();

            // Translation is skipped while the control is hosted in the designer.
            if (!this.DesignMode)
            {
                MultiLanguageHelper.Translate(this);
                MultiLanguageHelper.Translate(barManager1);
            }
        }
        #endregion

        #region Over-rided Methods
        /// <summary>
        /// The src argument is not used; the current employee is read again from BindingSource so
        /// that the checks reflect the newly current record.
        /// </summary>
        protected override void UpdateBindingSource(System.Windows.Forms.BindingSource src)
        {
            //when the current employee changes we need to update the checks on the list
            if (CurrentEmployee != null)
                SelectCraftCodes();
        }

        //determine whether to show control in the details page based on role
        //and whether PM is licensed or item limits are enabled
        public override bool VisibilityRule(object currentDataObject)
        {
            bool visible = false;

            // The base rule and the employee access right must both pass; after that, either a PM
            // licence or the EnableItemLimits option (false is passed as the fallback) makes the
            // control visible.
            if (base.VisibilityRule(currentDataObject) 
                && Global.CurrentUserHasAccessTo("Employee:Employee Access"))
            {
                visible = ContextHelper.IsPMLicensed ||
                    GlobalSettingsCache.Get("Options",
                    "EnableItemLimits", false);
            }
            return visible;
        }

        public bool HasCraftCodes
        {
            get
            {
                // A null DataSource means PrebindControls has not run yet, so reading this
                // property loads and binds the list first, which runs the query and hooks the
                // events.
                if (this.craftCodeCheckGridControl.DataSource == null)
                {
                    PrebindControls();
                }
                return craftCodeBindingSource.Count > 0;
            }
        }
        #endregion

        #region Inherited Methods
        protected override void PrebindControls()
        {
            // With site filtering off, or when the employee's site matches the parent site
            // ignoring case, every craft code is loaded. Otherwise only codes already linked to
            // some employee of the same site are loaded, with {0} in the subquery filled by
            // EmployeeSiteID.
            if (!Settings.Default.IsSiteFiltered() ||
                CurrentEmployee.EmployeeSiteID.Equals(Settings.Default.MyParentSite, StringComparison.CurrentCultureIgnoreCase))
                this.craftCodeBindingSource.DataSource = WORMapperBusinessBase<CraftCode>.GetAll("CRAFTCODE");
            else
                this.craftCodeBindingSource.DataSource = WORMapperBusinessBase<CraftCode>.GetList("CRAFTCODE IN (SELECT EmployeeCraft.CRAFTCODE FROM EMPLOYEE INNER JOIN EmployeeCraft ON ID=EMPLOYEEID WHERE  EMPLOYEESITEID={0})", "CRAFTCODE", CurrentEmployee.EmployeeSiteID);
            this.craftCodeCheckGridControl.DataSource = this.craftCodeBindingSource;
            this.craftCodeCheckGridControl.SelectionChanged += new GridCheckMarksSelection.CheckEventHandler(checkGridControl1_SelectionChanged);
            // The handler added just above is removed when the handle is destroyed.
            this.HandleDestroyed += new EventHandler(EmployeeCraftCodesCntrl_HandleDestroyed);
            if (!this.DesignMode)
                MultiLanguageHelper.Translate(this.craftCodeCheckGridControl.GridControl);
            ((GridView)craftCodeCheckGridControl.GridControl.MainGridView).BestFitColumns();
            // Rows are checked only after the grid is bound, so the keys can be found among its
            // rows.
            SelectCraftCodes();
            
        }

        void EmployeeCraftCodesCntrl_HandleDestroyed(object sender, EventArgs e)
        {
            // A new delegate instance removes the earlier subscription because delegates compare
            // equal by target and method.
            craftCodeCheckGridControl.SelectionChanged -= new GridCheckMarksSelection.CheckEventHandler(checkGridControl1_SelectionChanged);

        }

        private void SelectCraftCodes()
        {
            // Checks from the previously shown employee are cleared before the new set is applied.
            craftCodeCheckGridControl.CheckHelper.ClearSelection();
            foreach (EmployeeCraft ec in CurrentEmployee.EmployeeCraftList)
            {
                // Each link is matched to a grid row by its CraftCode value.
                craftCodeCheckGridControl.SelectRowByKey(ec.CraftCode, true);
            }
        }

        #endregion

        #region Event Handlers
        private void checkGridControl1_SelectionChanged(System.Object sender, GridCheckMarksSelection.CheckEventArgs e)
        {
            // The employee is read once so that every branch changes the same object.
            EMPLOYEE ei = this.CurrentEmployee;
            if (ei != null)
            {
                switch (e.Type)
                {
                    case GridCheckMarksSelection.SelectionType.Select:
                        // The "as" cast yields null when the target is not a CraftCode, and that
                        // null is passed on to AddCraftCode unchanged.
                        ei.AddCraftCode(e.Target as CraftCode);
                        break;
                    case GridCheckMarksSelection.SelectionType.Deselect:
                        ei.RemoveCraftCode(e.Target as CraftCode);
                        break;
                    case GridCheckMarksSelection.SelectionType.SelectAll:
                        // SelectAll passes the affected rows as a collection, and each row is added
                        // as a craft code.
                        foreach (Object c in (System.Collections.ICollection)e.Target)
                        {
                            ei.AddCraftCode(c as CraftCode);
                        }
                        break;
                    case GridCheckMarksSelection.SelectionType.DeselectAll:
                        // DeselectAll marks every existing link for deferred delete rather than
                        // calling RemoveCraftCode on each one. This avoids removing from
                        // EmployeeCraftList while it is being enumerated.
                        foreach (EmployeeCraft ob in ei.EmployeeCraftList)
                        {
                            ob.DeferredDelete = true;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
        #region ToolBar Buttons Event Handlers
        private void pageUpButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.PageUp();
        }

        private void pageDownButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.PageDown();
        }

        private void searchButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Search();            
        }

        private void clearSearchButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ClearSearch();
        }
        #endregion
        #region control tool bar function member's requirements
        /// <summary>
        /// Moves the grid's main view back one page of rows.
        /// </summary>
        public void PageUp()
        {
            ((ColumnView)craftCodeCheckGridControl.GridControl.MainGridView).MovePrevPage();
        }
        /// <summary>
        /// Moves the grid's main view forward one page of rows.
        /// </summary>
        public void PageDown()
        {
            ((ColumnView)craftCodeCheckGridControl.GridControl.MainGridView).MoveNextPage();
        }
        public void Search()
        {
            // This throwaway Control only carries the text typed on the touch keyboard; the search
            // reads its Text after the keyboard form closes.
            Control SearchCriteria = new Control();
            TouchKeyboardControl.ShowAsForm(SearchCriteria, CommonResources.ATRMessage.Search_items_for, false, 0, "");
            // The entered text searches the grid's main view; the last two arguments are passed as
            // null.
            GridSearcher.Search((GridView)((GridControl)craftCodeCheckGridControl.GridControl).MainView, SearchCriteria.Text, null, null);
        }

        /// <summary>
        /// Clears the column filters on the grid's main view.
        /// </summary>
        public void ClearSearch()
        {
            ((GridView)((GridControl)craftCodeCheckGridControl.GridControl).MainView).ClearColumnsFilter();
        }

        public bool IsSearchable
        {
            // Always true, so callers can always offer search on this control.
            get { return true; }
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            // The components container owns the binding source and bar manager, which were created
            // with it; the grid and dock controls are disposed as child controls by the base
            // class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid starts with DataSource null, which HasCraftCodes treats as "not yet bound". The
        /// binding source is typed to CraftCode so the designer knows the row schema before data is
        /// loaded.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.craftCodeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.craftCodeCheckGridControl = new ValviVik.CribMaster.UI.Controls.CheckGridControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.craftCodeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // craftCodeBindingSource
            // 
            this.craftCodeBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.CraftCode);
            // 
            // craftCodeCheckGridControl
            // 
            this.craftCodeCheckGridControl.AllowEdit = false;
            this.craftCodeCheckGridControl.AssociationList = null;
            this.craftCodeCheckGridControl.ColumnNames = new string[] {
                "CraftCodeMember",
                "CraftDescription",
                "CraftHourlyRate"};
            this.craftCodeCheckGridControl.ColumnViewName = "CRAFTCODE";
            this.craftCodeCheckGridControl.DataMember = "";
            this.craftCodeCheckGridControl.DataSource = null;
            this.craftCodeCheckGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.craftCodeCheckGridControl.EnableCheckBoxes = true;
            this.craftCodeCheckGridControl.Location = new System.Drawing.Point(0, 0);
            this.craftCodeCheckGridControl.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.craftCodeCheckGridControl.Name = "craftCodeCheckGridControl";
            this.craftCodeCheckGridControl.Size = new System.Drawing.Size(620, 550);
            this.craftCodeCheckGridControl.SortOrder = "CRAFTCODE";
            this.craftCodeCheckGridControl.TabIndex = 1;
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
            // EmployeeCraftCodes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.craftCodeCheckGridControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "EmployeeCraftCodes";
            ((System.ComponentModel.ISupportInitialize)(this.craftCodeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
	}
}
