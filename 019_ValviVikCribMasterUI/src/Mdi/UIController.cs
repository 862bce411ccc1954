/*
 * Acts as a static hub for a tabbed MDI main window: it holds the main form, the tab manager and
 * the dock manager, and opens, finds and reuses windows keyed by the Tag on each child form.
 * Attach must run first, because it hooks tab selection and removal. Through those hooks,
 * EditManager saves the child on a page being left and refreshes a page that is returned to, and a
 * hashtable remembers which pages have already been shown once. The open methods first look for an
 * existing page by tag and select it rather than building a new form. Otherwise they wrap a
 * created control in an XtraForm, which becomes an MDI child when the parent is an MDI container
 * and a free-standing window otherwise.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraTabbedMdi;

using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Views.Layout;

using ValviVik.CribMaster;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Mdi {
    public static class UIController {
        #region Instance Variables
        /// <summary>
        /// Null until Attach runs; FindMdiTabPage by tag and RefreshCurrentMDIPage check for null
        /// before using it.
        /// </summary>
        private static XtraTabbedMdiManager _MdiMgr;
        private static Form _mainForm;
        private static DockManager _dockMgr;
        /// <summary>
        /// Holds pages that have been selected at least once, each stored as both key and value; a
        /// page found here is refreshed when selected again instead of being added.
        /// </summary>
        private static Hashtable _pageTable;
        #endregion

        #region Properties
        /// <summary>
        /// Serves as the default parent for OpenPropertyPageInForm and AddTabbedControl and as the
        /// owner of modeless dialogs; new windows copy its TopMost, and it is passed to the command
        /// dispatcher when ribbon items are enabled.
        /// </summary>
        public static Form MainForm {
            get {
                return _mainForm;
            }
            set {
                _mainForm = value;
            }
        }

        public static XtraTabbedMdiManager MdiMgr {
            get {
                return _MdiMgr;
            }
        }

        public static DockManager DockMgr {
            get {
                return _dockMgr;
            }
            set {
                _dockMgr = value;
            }
        }
        #endregion

        public static void Attach(XtraTabbedMdiManager mgr) {
            _MdiMgr = mgr;

            _MdiMgr.SelectedPageChanged += new EventHandler(_MdiMgr_SelectedPageChanged);
            _MdiMgr.PageRemoved += new MdiTabPageEventHandler(_MdiMgr_PageRemoved);
        }

        static void _MdiMgr_PageRemoved(object sender, MdiTabPageEventArgs e) {
            // a closed page's edits are saved as a page left is; its closing has asked about an invalid one
            EditManager.SaveDataForControl(e.Page.MdiChild);
            // Forgetting the removed page keeps the table limited to pages still open.
            PageTable.Remove(e.Page);
        }

        /// <summary>
        /// Creates the table on first access; the direct uses of _pageTable further down run only
        /// after a Contains call through this property has created it.
        /// </summary>
        static Hashtable PageTable {
            get {
                if (_pageTable == null) {
                    _pageTable = new Hashtable();
                }
                return _pageTable;
            }
        }

        /// <summary>
        /// Remembers the page selected before the current change, so that its child can be saved
        /// once the selection moves elsewhere.
        /// </summary>
        static XtraMdiTabPage _prevSelected;
        /// <summary>
        /// Ignores a null selection and leaves _prevSelected as it was. Trace: the first selection
        /// of page A only records A; switching to B saves A's child and records B; going back to A
        /// saves B's child and then refreshes A, so the save of the page left always happens before
        /// the refresh of the page entered.
        /// </summary>
        static void _MdiMgr_SelectedPageChanged(object sender, EventArgs e) {
            if (_MdiMgr.SelectedPage != null) {
                if (_prevSelected != null) {

                    EditManager.SaveDataForControl(_prevSelected.MdiChild);
                }
                if (PageTable.Contains(_MdiMgr.SelectedPage)) {
                    RefreshMDIPage(_MdiMgr.SelectedPage.MdiChild);
                }
                else {
                    _pageTable.Add(_MdiMgr.SelectedPage, _MdiMgr.SelectedPage);
                }
                _prevSelected = _MdiMgr.SelectedPage;
            }

        }

        /// <summary>
        /// Enables each button of the ribbon page, and of the drop-down menus on it, whose Tag
        /// names a command as far as the dispatcher allows that command for the current user.
        /// </summary>
        public static void EnableRibbonPageItems(DevExpress.XtraBars.Ribbon.RibbonPage page) {
            if (page == null)
                return;
            foreach (DevExpress.XtraBars.Ribbon.RibbonPageGroup group in page.Groups)
                EnableItems(group.ItemLinks);
        }

        /// <summary>
        /// Recurses into BarSubItem drop-downs and then still checks the sub item's own Tag. Only
        /// items whose Tag is a non-empty string found in the dispatcher's command table are
        /// changed; every other item keeps its current Enabled state.
        /// </summary>
        static void EnableItems(DevExpress.XtraBars.BarItemLinkCollection links) {
            foreach (DevExpress.XtraBars.BarItemLink link in links) {
                if (link.Item is DevExpress.XtraBars.BarSubItem)
                    EnableItems(((DevExpress.XtraBars.BarSubItem)link.Item).ItemLinks);
                string command = link.Item.Tag as string;
                if (!string.IsNullOrEmpty(command) && Commands.Dispatcher.CommandTable.ContainsKey(command))
                    link.Item.Enabled = Commands.Dispatcher.IsEnabled(command, MainForm);
            }
        }

        public static void RefreshCurrentMDIPage() {
            RefreshCurrentMDIPage(false);
        }
        /// <summary>
        /// Passes force on to EditManager.RefreshDataForControl; does nothing while no manager is
        /// attached.
        /// </summary>
        public static void RefreshCurrentMDIPage(bool force) {
            if (_MdiMgr != null) {
                RefreshMDIPage(_MdiMgr.SelectedPage.MdiChild, force);
            }
        }

        static void RefreshMDIPage(Control page) {
            RefreshMDIPage(page, false);
        }

        /// <summary>
        /// Reloads the control's edit data first and then refreshes any delayed binding sources
        /// inside it.
        /// </summary>
        static void RefreshMDIPage(Control page, bool force) {
            EditManager.RefreshDataForControl(page, force);
            DelayedBindingControl.RefreshBindingSource(page);
        }

        /// <summary>
        /// Saves the current child and marks its page as seen, so the next selection of that page
        /// refreshes it rather than only recording it.
        /// </summary>
        internal static void SaveActivePage() {
            
            if (_MdiMgr.SelectedPage != null) {
                EditManager.SaveDataForControl(_MdiMgr.SelectedPage.MdiChild);
                if (!PageTable.Contains(_MdiMgr.SelectedPage)) {
                    _pageTable.Add(_MdiMgr.SelectedPage, _MdiMgr.SelectedPage);
                }
            }
        }



        /// <summary>
        /// Sets MainForm before hooking the tab events.
        /// </summary>
        public static void Attach(Form mainForm, XtraTabbedMdiManager mgr) {
            _mainForm = mainForm;
            Attach(mgr);
        }

        /// <summary>
        /// Builds the key that FindMdiTabPage matches on. For example, a type named PartPage with a
        /// data source whose ToString returns "42" gives "PartPage-42", and a null source gives
        /// "PartPage". Reopening the same record therefore selects the existing tab, and distinct
        /// sources with equal ToString text share one tab.
        /// </summary>
        public static string GetMDITag(Type t, Object dataSource) {
            if (dataSource != null)
                return t.Name + "-" + dataSource.ToString();
            return t.Name;
        }

        [Obsolete("To Be Removed In the Near Future")]
        private static Form OpenPropertyPageInForm(Type t) {//whether a form is from istnace tab or class tab window, use the type name as tag to search
            return OpenPropertyPageInForm(MainForm, t, null);
        }


        public static Form OpenPropertyPageInForm(Type t, Object dataSource) {
            return OpenPropertyPageInForm(MainForm, t, dataSource);
        }


        /// <summary>
        /// Defers control creation to ControlFactory.CreatePropertyControl inside a lambda, so no
        /// control is built when a page with this tag is already open.
        /// </summary>
        public static Form OpenPropertyPageInForm(Form parent, Type t, Object dataSource) {

            return OpenPropertyPageInForm(parent, GetMDITag(t, dataSource), () => {
                return ControlFactory.CreatePropertyControl(t);
            }, dataSource);
        }



        public static Form OpenPropertyPageInForm(
                                    Form parent,
                                    string mdiTag,
                                    Func<Control> creator,
                                    Object dataSource) {
            // Supplies the default binding: it wraps the data in a BindingSource with an empty
            // data member and registers the control and source with EditManager, the same manager
            // the tab handlers ask to save and refresh.
            return OpenPropertyPageInForm(
                        parent,
                        mdiTag,
                        creator,
                        dataSource,
                        (data, ppc) => {
                            var bs = new BindingSource(data, string.Empty);
                            EditManager.Register(ppc, bs);
                            return bs;
                        });

        }
        public static Form OpenPropertyPageInForm(
                                    Form parent,
                                      string mdiTag,
                                      Func<Control> creator,
                                      Object dataSource,
                                      Func<Object, PropertyPageControl, BindingSource> initBindingSource) {

            // Keeps the parent's cursor, or the current cursor when there is no parent, so the
            // finally block can restore it on every return path and on exceptions.
            Cursor c = Cursor.Current;
            if (parent != null) {
                c = parent.Cursor;
            }

            try {
                if (parent != null) {
                    parent.Cursor = Cursors.WaitCursor;
                }

                // When a page with this tag is already open, selects it and returns its form;
                // nothing is created and initBindingSource is not called.
                XtraMdiTabPage page = FindMdiTabPage(mdiTag);
                if (page != null) {
                    MdiMgr.SelectedPage = page;
                    return page.MdiChild;
                }

                // If the creator returns anything other than a PropertyPageControl, no form is
                // built and null is returned.
                PropertyPageControl ppc = creator() as PropertyPageControl;
                if (ppc != null) {

                    ppc.Dock = DockStyle.Fill;

                    //inform EditManager
                    var bs = initBindingSource(dataSource, ppc);


                    //set bindingsource on the property page control
                    ControlFactory.SetBindingSource(ppc, bs);

                    // Without an MDI parent, the window is a fixed 860 by 676, centered on screen,
                    // copies MainForm's TopMost and is owned by the parent when one exists, so
                    // WinForms minimizes and closes it together with that parent.
                    Form f = new XtraForm();
                    f.Controls.Add(ppc);
                    if (parent != null && parent.IsMdiContainer)
                        f.MdiParent = parent;
                    else {
                        f.Size = new Size(860, 676);
                        if (MainForm != null && MainForm.TopMost) {
                            f.TopMost = true;
                        }
                        f.StartPosition = FormStartPosition.CenterScreen;
                        if (parent != null) {
                            parent.AddOwnedForm(f);
                        }
                    }

                    //Set the title
                    f.Text = ppc.GetParentText(bs.Current);
                    // Only MDI children appear in MdiMgr.Pages, so only those windows are found
                    // again by this tag.
                    f.Tag = mdiTag;
                    f.Show();
                    return f;
                }
                else {
                    return null;
                }

            }
            finally {
                if (parent != null) {
                    parent.Cursor = c;
                }
            }
        }

        /// <summary>
        /// Resolves the entity type from its name through the mapper's global DataHelper, then
        /// opens or reuses the form for that type.
        /// </summary>
        public static Form OpenSplitScreenEntityForm(object mdiTag, string entityTypeName, string name) {
            Type entityType = Csla.WORMapper.DataHelper.Global.GetEntityType(entityTypeName);
            return OpenSplitScreenEntityForm(mdiTag, entityType, name);
        }

        /// <summary>
        /// Same lookup-then-create pattern as the property page, but the wait cursor goes on
        /// MainForm rather than on a given parent.
        /// </summary>
        public static Form OpenSplitScreenEntityForm(object mdiTag, Type entityType, string name) {
            Cursor c = Cursor.Current;
            if (MainForm != null) {
                c = MainForm.Cursor;
            }

            try {
                if (MainForm != null) {
                    MainForm.Cursor = Cursors.WaitCursor;
                }

                XtraMdiTabPage page = FindMdiTabPage(mdiTag);
                if (page != null) {
                    MdiMgr.SelectedPage = page;
                    return page.MdiChild;
                }

                WxGrid grid;
                // The factory returns the form and, through the out parameter, its grid; a null
                // form means nothing is opened.
                var formGrid = ControlFactory.CreateSplitScreenForm(entityType, name, out grid);
                if (formGrid == null)
                    return null;
                // When this form closes, its child grid column layout is saved through
                // ControlFactory.
                formGrid.FormClosing += new FormClosingEventHandler(f_FormClosing);

                formGrid.Tag = mdiTag;

                if (grid != null) {
                    DevExpress.XtraGrid.Views.Grid.GridView view = grid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                    if (view != null) {
                        // Hooks expansion only when the main view is a GridView;
                        // view_MasterRowExpanded then chains itself into each detail view it
                        // reveals.
                        view.MasterRowExpanding += new DevExpress.XtraGrid.Views.Grid.MasterRowCanExpandEventHandler(view_MasterRowExpanding);
                        view.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(view_MasterRowExpanded);
                    }
                }

                return formGrid;
            }
            finally {
                if (MainForm != null) {
                    MainForm.Cursor = c;
                }
            }
        }

        /// <summary>
        /// Adds a control to a new tabbed window
        /// </summary>
        /// <param name="type">control to be added</param>
        /// <param name="Caption">tab title--also the mdi tag </param>
        public static Form AddTabbedControl(Type type, string Caption) {
            return AddTabbedControl(type, Caption, Caption);
        }



        /// <summary>
        /// Find the matching MdiTabPage using the given tag as a lookup
        /// </summary>
        /// <param name="tag">Tag used to lookup the MdiTabPage</param>
        /// <returns>Found mdiTabPage or Null</returns>
        public static XtraMdiTabPage FindMdiTabPage(object tag) {
            // Matches string tags by text using string.Compare, which is case-sensitive. Any other
            // tag matches by reference, since == on object compares identity, so two separately
            // boxed 5s do not match. Children with a null Tag are skipped, and the first match is
            // returned.
            var bTag = tag is string;
            if (MdiMgr != null) {
                foreach (Object p in MdiMgr.Pages) {
                    var page = (XtraMdiTabPage)p;
                    if (page.MdiChild.Tag != null) {
                        if ((bTag && string.Compare(tag.ToString(), page.MdiChild.Tag.ToString()) == 0) ||
                            (!bTag && page.MdiChild.Tag == tag)) {
                            return page;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Find the matching MdiTabPage using the child form as a lookup
        /// </summary>
        /// <param name="f">Form used to lookup the MdiTabPage</param>
        /// <returns>Found MdiTabPage or Null</returns>
        public static XtraMdiTabPage FindMdiTabPage(Form f) {
            XtraMdiTabPage result = null;
            foreach (Object p in MdiMgr.Pages) {
                var page = (XtraMdiTabPage)p;
                if (page.MdiChild == f) {
                    result = page;
                    break;
                }
            }
            return result;
        }

        public static Form AddTabbedControl(Type type, string Caption, object tag) {
            return AddTabbedControl(type, Caption, tag, true);
        }

        /// <summary>
        /// Builds the control through its public parameterless constructor and names it after the
        /// type plus "1". Creation stays inside a lambda so that no instance is made if the tag is
        /// already open.
        /// </summary>
        public static Form AddTabbedControl(Type type, String Caption, object tag, Boolean bShow) {
            return AddTabbedControl(() => {
                Control ctl = (Control)Activator.CreateInstance(type);
                ctl.Name = type.Name + "1";
                return ctl;
            }, Caption, tag, bShow);
        }

        public static Form AddTabbedControl(Func<Control> ctlCreator,
                                       String Caption,
                                       object tag) {
            return AddTabbedControl(ctlCreator, Caption, tag, true);
        }

        public static Form AddTabbedControl(Func<Control> ctlCreator,
                                       String Caption,
                                       object tag,
                                       Boolean bShow) {

            // Checks for an open page before calling ctlCreator, so an existing tab is selected
            // and no new control is made.
            XtraMdiTabPage page = FindMdiTabPage(tag);
            if (page != null) {
                MdiMgr.SelectedPage = page;
                return page.MdiChild;
            }


            return AddTabbedControl(ctlCreator(), Caption, tag, bShow);
        }

        public static Form AddTabbedControl(Control child, string Caption) {
            return AddTabbedControl(child, Caption, Caption);
        }

        public static Form AddTabbedControl(Control child, string caption, object tag) {
            return AddTabbedControl(child, caption, tag, true);
        }

        /// <summary>
        /// Always builds a new pad form without looking for an existing page. Children other than
        /// DelayedBindingControl have bar customization disabled. In MDI mode the pad becomes a
        /// child of MainForm; otherwise it is sized to the child and left without a parent. With
        /// bShow false, the form is returned hidden.
        /// </summary>
        public static Form AddTabbedControl(Control child, String caption, object tag, Boolean bShow) {
            XtraForm pad = new XtraForm();
            if (!(child is DelayedBindingControl)) {
                BarManagerHelper.DisableBarManagerCustomization(child);
            }

            pad.Controls.Add(child);
            child.Dock = DockStyle.Fill;
            pad.Text = caption;
            if (MainForm.IsMdiContainer) {
                pad.MdiParent = MainForm;
                pad.Click += new EventHandler(pad_Click);
            }
            else {
                pad.Size = child.Size;
            }
            pad.Tag = tag;
            if (bShow) {
                pad.Show();
            }

            return pad;
        }

        static void pad_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Copies MainForm's TopMost onto the dialog so it can stay above a topmost main window;
        /// blocks until the dialog closes and returns its result.
        /// </summary>
        public static DialogResult ShowModalDialog(Form f, string caption, object tag) {
            if (MainForm.TopMost) {
                f.TopMost = true;
            }
            f.Text = caption;
            f.Tag = tag;
            return f.ShowDialog();
        }

        /// <summary>
        /// Shows the form owned by MainForm and returns immediately.
        /// </summary>
        public static void ShowModelessDialog(Form f, string caption, object tag) {
            if (MainForm.TopMost) {
                f.TopMost = true;
            }
            f.Text = caption;
            f.Tag = tag;
            f.Show(MainForm);
        }

        /// <summary>
        /// Finds the nearest enclosing Form. A form whose Parent is an MdiClient is an MDI child
        /// and is closed directly. Any other form gets the DialogResult, which for a modal dialog
        /// ends ShowDialog with that value. Returns false when no enclosing form exists.
        /// </summary>
        public static bool CloseParentForm(Control child, DialogResult result) {
            Form f = ControlFactory.FindParentControl<Form>(child);
            if (f != null) {
                if (f.Parent is MdiClient) {//only for MdiParent where dailogResult don't exhibits any functionality
                    f.Close();
                }
                else {
                    f.DialogResult = result;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hooks the same handler onto each newly visible detail view so deeper levels react too.
        /// It then binds the first dock panel named after the detail's entity type plus "
        /// Properties" to the detail's BindingSource and shows it; a DataSource that is not a
        /// BindingSource is passed on as null.
        /// </summary>
        static void view_MasterRowExpanded(object sender, DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventArgs e) {
            var sourceView = sender as WxGridView;
            if (sourceView == null)
                return;
            var view = sourceView.GetVisibleDetailView(e.RowHandle) as WxGridView;
            if (view != null) {

                view.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(view_MasterRowExpanded);
                foreach (DockPanel dp in DockMgr.Panels) {
                    if (dp.Name == view.EntityType.ToString() + " Properties") {
                        ControlFactory.SetBindingSource(dp, view.DataSource as BindingSource);
                        dp.Show();
                        return;
                    }
                }
            }
        }

        static void view_MasterRowExpanding(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowCanExpandEventArgs e) {

        }

        /// <summary>
        /// Saves the closing form's child grid column layout through ControlFactory.
        /// </summary>
        static void f_FormClosing(object sender, FormClosingEventArgs e) {
            if (sender is Form) {
                ControlFactory.SaveChildGridColumns(sender as Form);
            }
        }
    }
}
