/*
 * Lets the user choose a printer, a sort sequence and a From/To range for a report, and binds
 * those choices to a RangerBO through data-bound editors. The constructor builds the layout and
 * fills the printer list. SetBaseRangerBO attaches the business object and passes it to sibling
 * and ancestor controls. SetReportDialog then rebuilds the selection lists through SetSelData,
 * which calls setFromTo to set up the From/To editors for the current sequence. _rangerBO1 must be
 * set before SetReportDialog, the warehouse toggle or a report-list selection event runs, because
 * each of them reads it. The changingDataSource flag links SetReportDialog, setFromTo and the
 * lookup's change handler.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Csla;
using ValviVik;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.Crystal.Interface;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    public class RangerBaseControl : DelayedBindingControl, IBindRangerBO
    {
        /// <summary>
        /// Set by SetReportDialog. While it is true, setFromTo will not clear an empty sequence.
        /// The next sequence EditValueChanged resets it and is otherwise ignored.
        /// </summary>
        private bool changingDataSource;

        /// <summary>
        /// Null until SetBaseRangerBO runs; most methods below dereference it without checking.
        /// </summary>
        protected RangerBO _rangerBO1;

        /// <summary>
        /// Every selection item loaded for the current section, used by setFromTo to resolve a
        /// sequence name.
        /// </summary>
        private readonly SelDataClass _selData = new SelDataClass();
        /// <summary>
        /// Blank entry plus the items that have a sort direction; this is the data source for the
        /// sequence lookup.
        /// </summary>
        private readonly SelDataClass _selDataCanSequence = new SelDataClass();
        /// <summary>
        /// Blank entry plus the items whose Type is not Noparms.
        /// </summary>
        private readonly SelDataClass _selDataCanSelect = new SelDataClass();
        internal SelDataClass SelData { get { return _selData; } }
        internal SelDataClass SelDataCanSequence { get { return _selDataCanSequence; } }
        internal SelDataClass SelDataCanSelect { get { return _selDataCanSelect; } } 
        
        /// <summary>
        /// Section id of the cached _reportList. It starts at 0, so a request for section 0 before
        /// any load returns the still-null _reportList.
        /// </summary>
        private int _nReportListSection;
        private IList<Reports> _reportList; 

        private IContainer components;
        private LayoutControl mainLayoutControl;
        private LayoutControlGroup mainLayoutControlGroup;
        private BindingSource rangerBOBindingSource;
        private LookUpEdit sequenceLookUpEdit;
        private LayoutControlItem layoutControlItem4;
        private PopupGridEdit popupGridEditTo;
        private PopupGridEdit popupGridEditFrom;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem5;
        private CheckButton checkButton1;
        private LayoutControlItem layoutControlItem6;
        private ComboBoxEdit comboBoxPrinter;
        private LayoutControlItem layoutControlItem1;
        private BindingSource selDataClassBindingSource;

        public RangerBaseControl()
        {
            InitializeComponent();

            LoadPrinterCombo(comboBoxPrinter);
        }

        #region Load Printer Combo

        /// <summary>
        /// Adds the default-printer entry, then the installed printers.
        /// </summary>
        public static void LoadPrinterCombo(ComboBoxEdit cb)
        {
            RangerBaseControl.LoadPrinterCombo(cb, true);
        }

        public static void LoadPrinterCombo(ComboBoxEdit cb, bool bIncludeDefault)
        {
            RangerBaseControl.LoadPrinterCombo(cb, bIncludeDefault, string.Empty);
        }

        /// <summary>
        /// Appends to whatever items the combo already holds. Listing failures are reported but not
        /// rethrown, so the default entry and currentPrinter are still added. A saved printer that
        /// is no longer installed is appended so the bound value can still be shown.
        /// </summary>
        public static void LoadPrinterCombo(ComboBoxEdit cb, bool bIncludeDefault, string currentPrinter)
        {
            if (bIncludeDefault)
            {
                cb.Properties.Items.Add(Resources.IDS_DEFAULTPRINTERFORREPORT);
            }

            try
            {
                for (var i=0; i < PrinterSettings.InstalledPrinters.Count; ++i)
                {
                    cb.Properties.Items.Add(PrinterSettings.InstalledPrinters[i]);
                }
            }
            catch (System.Exception)
            {
                WxMessageBox.Show("Unable to list installed printers");
            }

            if ((!string.IsNullOrEmpty(currentPrinter))
                && (!cb.Properties.Items.Contains(currentPrinter)))
            {
                cb.Properties.Items.Add(currentPrinter);
            }

            // Shrinks the drop-down to fit; for example, 4 items with 15 rows configured leaves 4
            // rows.
            if (cb.Properties.Items.Count < cb.Properties.DropDownRows)
            {
                cb.Properties.DropDownRows = cb.Properties.Items.Count;
            }
        }

        #endregion

        #region find an IRptControl

        /// <summary>
        /// Walks up the Parent chain starting at the child's parent, so the child itself is never
        /// tested. Returns the nearest IRptControl ancestor, or null at the top.
        /// </summary>
        internal static IRptControl FindIRptControl(Control child)
        {      
            IRptControl crpt = null;
            while (child.Parent != null)
            {
                if (child.Parent is IRptControl)
                {
                    crpt = (IRptControl) child.Parent;
                    break;
                }
                child = child.Parent;
            }

            return crpt;
        }
        #endregion

        #region Overriden  / Base Class Methods

        /// <summary>
        /// Hides the warehouse toggle when the client lacks warehouse or the report control
        /// disallows it. Nothing is hidden when no IRptControl ancestor exists.
        /// </summary>
        protected override void PrebindControls()
        {
            var pIC = FindIRptControl(this);
            if (pIC != null)
            {
                if (!RangerBO.ClientHasPurchasedWarehouse() || !pIC.AllowsWarehouse())
                {
                    // The no-sequence subclass lays out its own toggle item, so that item is
                    // hidden instead of layoutControlItem6.
                    if (this is RangerBaseNoSequenceControl)
                    {
                        ((RangerBaseNoSequenceControl)this).LayoutControlItem6NS.Visibility = LayoutVisibility.Never;
                    }
                    else
                    {
                        this.layoutControlItem6.Visibility = LayoutVisibility.Never;
                    }     
                }
            }
        }

        /// <summary>
        /// Rebinds only when the current item is a RangerBO; otherwise the previous data source
        /// stays. _rangerBO1 is not changed here.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
        {
            if (src != null && src.Current is RangerBO)
            {
                rangerBOBindingSource.DataSource = src.Current;
            }
        }

        #endregion

        #region IBindRangerBO Members

        public RangerBO GetRangerBO()
        {
            return _rangerBO1;
        }

        public void SetBaseRangerBO(RangerBO therangerbo)
        {
            _rangerBO1 = therangerbo;
            rangerBOBindingSource.DataSource = therangerbo;

            // Requires Parent to be set. Siblings that are LayoutControls are searched one level
            // deep for report list controls.
            foreach (Control c in Parent.Controls)
            {
                if (c is LayoutControl)
                {
                    foreach (Control f in ((LayoutControl) c).Controls)
                    {
                        if (f is RangerReportListControl)
                        {
                            ((IKnowRangerBO)f).SetRangerBO(therangerbo);

                            ((RangerReportListControl)f).CheckGridReportList.SelectionChanged += checkGridReportList_SelectionChanged;
                        }
                    }
                }
                else if (c is IKnowRangerBO)
                {
                    ((IKnowRangerBO)c).SetRangerBO(therangerbo);
                }

                // A report list placed directly among the siblings also gets the selection
                // handler, so NoSort changes reach the sequence lookup.
                if (c is RangerReportListControl)
                {
                    ((RangerReportListControl)c).CheckGridReportList.SelectionChanged += checkGridReportList_SelectionChanged;
                }
            }

            // Includes the immediate parent and every ancestor above it.
            for (Control p = Parent; p != null; p = p.Parent)
            {
                if (p is IKnowRangerBO)
                {
                    ((IKnowRangerBO)p).SetRangerBO(therangerbo);
                }
            }

            // Setting Checked raises CheckedChanged when the state changes, which writes
            // IsWarehouse back and rebuilds the selection data. The toggle is only ever set to
            // true here.
            if (_rangerBO1.IsWarehouse)
            {
                checkButton1.Checked = true;
            }
            _rangerBO1.ReportListChanged();

        }

        #endregion

        #region Report Dialog Events

        /// <summary>
        /// The flag is raised first so that the SetSelData call, and the EditValueChanged caused by
        /// swapping the lookup's data source, do not clear the sequence.
        /// </summary>
        public void SetReportDialog(RptDlg theDlg)
        {
            changingDataSource = true;
            _rangerBO1.RptDialog = theDlg;
            SetSelData();
            selDataClassBindingSource.DataSource = _selDataCanSequence;
        }

        /// <summary>
        /// Caches by section id. The load uses _rangerBO1.SectionId rather than the argument;
        /// SetSelData passes the same value. Superusers get the full list, and other users get it
        /// filtered by their employee record. For example, asking for section 5 twice loads once
        /// and returns the cached list the second time, even after the warehouse toggle changes.
        /// </summary>
        IList<Reports> GetReportList(int sectionId)
        {
            IList<Reports> reportList;
            if (sectionId != _nReportListSection)
            {
                var reportsection = ReportSection.Get(_rangerBO1.SectionId);
                if (WxSystem.UserManager.CurrentUser.Identity.IsSuperUser)
                {
                    reportList = reportsection.ReportList;
                }
                else
                {
                    reportList = reportsection.GetEmployeeFilteredReportList(WxSystem.UserManager.CurrentUser.Employee);
                }
                _nReportListSection = sectionId;
            }
            else
            {
                reportList = _reportList;
            }

            return reportList;
        }

        /// <summary>
        /// The list last assigned by SetSelData; null before the first call.
        /// </summary>
        public IList<Reports> ReportList
        {
            get { return _reportList; }


        }

        /// <summary>
        /// Must run after _rangerBO1 and Parent are set.
        /// </summary>
        public void SetSelData()
        {
            _selDataCanSelect.Clear();
            _selDataCanSequence.Clear();
            _selData.LoadForSection(_rangerBO1.SectionId);

            // The blank first row lets the lookups show no selection.
            _selDataCanSelect.Add(new RangerSelectionData());
            _selDataCanSequence.Add(new RangerSelectionData());

            // An item can land in both lists, or in neither.
            foreach(var selitem in _selData)
            {
                if (selitem.Type != RType.Noparms)
                {
                    _selDataCanSelect.Add(selitem);
                }

                if (selitem.Dir != RSort.None)
                {
                    _selDataCanSequence.Add(selitem);
                }
            }

            // Row count includes the blank row. For example, 22 entries give 15 rows, while 6
            // entries give 6.
            if (_selDataCanSequence.Count > 15)
            {
                sequenceLookUpEdit.Properties.DropDownRows = 15;
            }
            else
            {
                sequenceLookUpEdit.Properties.DropDownRows = _selDataCanSequence.Count;
            }

            setFromTo(_rangerBO1.Sequence1);

            _reportList = GetReportList(_rangerBO1.SectionId);
            // A report list sitting directly among the siblings is refreshed through
            // UpdateReportList. One inside a LayoutControl sibling has its binding source
            // replaced.
            foreach (Control c in Parent.Controls)
            {
                if (c is RangerReportListControl)
                {
                    ((RangerReportListControl)c).UpdateReportList(_reportList);
                }
                else if (c is LayoutControl)
                {
                    foreach (Control f in ((LayoutControl) c).Controls)
                    {
                        if (f is RangerReportListControl)
                        {
                            ((RangerReportListControl)f).ReportsBindingSource.DataSource = _reportList;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes either a DataName or a LabelName.
        /// </summary>
        public void setFromTo(string TheSequence)
        {   
            // When the sequence is empty outside a data-source change, the business object's
            // sequence is cleared and both range editors are locked: no text, no drop-down and no
            // button.
            if (!changingDataSource && string.IsNullOrEmpty(TheSequence))
            {
                _rangerBO1.ClearSequence();
                popupGridEditFrom.EditControl.ResetText();
                popupGridEditTo.EditControl.ResetText();
                popupGridEditFrom.EditControl.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                popupGridEditTo.EditControl.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                popupGridEditFrom.EditControl.Properties.ShowDropDown = ShowDropDown.Never;
                popupGridEditTo.EditControl.Properties.ShowDropDown = ShowDropDown.Never;
                popupGridEditFrom.EditorButton.Visible = false;
                popupGridEditTo.EditorButton.Visible = false;
                return;
            }

            // Stays an empty item when nothing matches, and its Type then decides which branch
            // runs below.
            RangerSelectionData s = new RangerSelectionData();
            foreach (RangerSelectionData item in _selData)
            {
                // Matches LabelName as well because the lookup handler passes the display text,
                // while Sequence1 stores DataName.
                if ((item.DataName == TheSequence) || (item.LabelName == TheSequence)) 
                {
                    s = item;
                    // A match that differs only in case leaves Sequence1 unchanged.
                    if ((_rangerBO1.Sequence1 != null) && _rangerBO1.Sequence1.Equals(item.DataName, System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        break;
                    }
                    _rangerBO1.Sequence1 = item.DataName;
                    break;
                }
            }

            // Skipped in the designer, since the sizing below reads ParentForm and Parent.
            if (!this.DesignMode)
            {
                if (s.Type != RType.Noparms)
                {
                    popupGridEditFrom.EditControl.Enabled = true;
                    popupGridEditTo.EditControl.Enabled = true;

                    // The popup is three quarters of the form height; for example, an 800-pixel
                    // form gives 600.
                    popupGridEditFrom.PopupGrid.Height = (int) (this.ParentForm.Height*0.75);
                    popupGridEditTo.PopupGrid.Height = (int) (this.ParentForm.Height*0.75);

                    popupGridEditFrom.EditControl.Properties.TextEditStyle = TextEditStyles.Standard;
                    popupGridEditTo.EditControl.Properties.TextEditStyle = TextEditStyles.Standard;
                    // A lookup table means the range is picked from a popup grid; without one the
                    // editors take plain text.
                    if (s.LuTable.Length > 0)
                    {
                        popupGridEditFrom.EditorButton.Visible = true;
                        popupGridEditTo.EditorButton.Visible = true;
                        popupGridEditFrom.EditControl.Properties.ShowDropDown = ShowDropDown.DoubleClick;
                        popupGridEditTo.EditControl.Properties.ShowDropDown = ShowDropDown.DoubleClick;

                        var theFilter = s.GetFilter();
                        popupGridEditFrom.PopupGrid.Filter = theFilter;
                        popupGridEditTo.PopupGrid.Filter = theFilter;

                        popupGridEditFrom.PopupGrid.ColumnNames = s.LuColumns.Split(',');
                        popupGridEditTo.PopupGrid.ColumnNames = popupGridEditFrom.PopupGrid.ColumnNames;

                        // Each column gets 100 pixels, capped at a third of the parent width. For
                        // example, 5 columns give 500, and a 900-wide parent caps that at 300.
                        int maxgridWidth = this.Parent.Size.Width/3;

                        popupGridEditFrom.PopupGrid.Width = 100*popupGridEditFrom.PopupGrid.ColumnNames.Length;

                        if (popupGridEditFrom.PopupGrid.Width > maxgridWidth)
                        {
                            popupGridEditFrom.PopupGrid.Width = maxgridWidth;
                        }

                        popupGridEditTo.PopupGrid.Width = popupGridEditFrom.PopupGrid.Width;

                        popupGridEditFrom.DisplayMember = s.LuColumn;
                        popupGridEditTo.DisplayMember = s.LuColumn;
                        // Clears the previous range so that values from another sequence do not
                        // carry over.
                        popupGridEditFrom.EditValue = null;
                        popupGridEditTo.EditValue = null;

                        popupGridEditFrom.PopupGrid.TableName = s.LuTable;
                        popupGridEditTo.PopupGrid.TableName = s.LuTable;

                        popupGridEditFrom.ResetMaxLength();
                        popupGridEditTo.ResetMaxLength();
                    }
                    else
                    {
                        popupGridEditFrom.EditorButton.Visible = false;
                        popupGridEditTo.EditorButton.Visible = false;
                        popupGridEditFrom.EditControl.Properties.ShowDropDown = ShowDropDown.Never;
                        popupGridEditTo.EditControl.Properties.ShowDropDown = ShowDropDown.Never;
                        popupGridEditFrom.EditValue = null;
                        popupGridEditTo.EditValue = null;

                        popupGridEditFrom.TableName = string.Empty;
                        popupGridEditTo.TableName = string.Empty;

                        popupGridEditFrom.ResetMaxLength();
                        popupGridEditTo.ResetMaxLength();
                    }
                }
                else
                {
                    // A Noparms sequence takes no range, so both editors are disabled.
                    popupGridEditFrom.EditControl.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                    popupGridEditTo.EditControl.Properties.TextEditStyle = TextEditStyles.HideTextEditor;

                    popupGridEditFrom.EditControl.Enabled = false;
                    popupGridEditTo.EditControl.Enabled = false;
                    popupGridEditFrom.EditControl.Properties.ShowDropDown = ShowDropDown.Never;
                    popupGridEditTo.EditControl.Properties.ShowDropDown = ShowDropDown.Never;
                    popupGridEditFrom.EditorButton.Visible = false;
                    popupGridEditTo.EditorButton.Visible = false;
                }
            }
        }


        #endregion

        #region Events

        /// <summary>
        /// The first change after SetReportDialog is swallowed and resets the flag.
        /// </summary>
        private void sequenceLookUpEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            if (changingDataSource)
            {
                changingDataSource = false;
                return;
            }

            LookUpEdit lu = (LookUpEdit)sender;
            // ItemIndex is -1 when no row is selected.
            if (lu.ItemIndex > -1)
            {
                setFromTo(lu.Text);
            }
        }

        /// <summary>
        /// Writes the toggle state to the business object, then rebuilds the lists and report list
        /// for it.
        /// </summary>
        protected void checkButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckButton cb = sender as CheckButton;
            _rangerBO1.IsWarehouse = cb.Checked;
            SetSelData();
        }

        /// <summary>
        /// When the chosen reports allow no sorting, the sequence lookup is disabled and any
        /// sequence is cleared.
        /// </summary>
        void checkGridReportList_SelectionChanged(object sender, GridCheckMarksSelection.CheckEventArgs e)
        {
            sequenceLookUpEdit.Enabled = !_rangerBO1.NoSort;

            if (_rangerBO1.NoSort)
            {
                _rangerBO1.ClearSequence();
            }
        }

        #endregion

        /// <summary>
        /// Commits pending edits from the bound editors into the RangerBO.
        /// </summary>
        public void EndEdit()
        {
            rangerBOBindingSource.EndEdit();
        }

        /// <summary>
        /// The components container owns both binding sources.
        /// </summary>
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
        /// Printer and Sequence1 bind through EditValue, and From and To bind through DisplayText.
        /// The sequence lookup stores DataName and shows LabelName. The control's height is fixed
        /// at 64.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainLayoutControl = new LayoutControl();
            this.comboBoxPrinter = new ComboBoxEdit();
            this.rangerBOBindingSource = new BindingSource(this.components);
            this.checkButton1 = new CheckButton();
            this.popupGridEditTo = new PopupGridEdit();
            this.popupGridEditFrom = new PopupGridEdit();
            this.sequenceLookUpEdit = new LookUpEdit();
            this.selDataClassBindingSource = new BindingSource(this.components);
            this.mainLayoutControlGroup = new LayoutControlGroup();
            this.layoutControlItem3 = new LayoutControlItem();
            this.layoutControlItem5 = new LayoutControlItem();
            this.layoutControlItem1 = new LayoutControlItem();
            this.layoutControlItem6 = new LayoutControlItem();
            this.layoutControlItem4 = new LayoutControlItem();
            ((ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((ISupportInitialize)(this.comboBoxPrinter.Properties)).BeginInit();
            ((ISupportInitialize)(this.rangerBOBindingSource)).BeginInit();
            ((ISupportInitialize)(this.popupGridEditTo)).BeginInit();
            ((ISupportInitialize)(this.popupGridEditTo.Properties)).BeginInit();
            ((ISupportInitialize)(this.popupGridEditFrom)).BeginInit();
            ((ISupportInitialize)(this.popupGridEditFrom.Properties)).BeginInit();
            ((ISupportInitialize)(this.sequenceLookUpEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.selDataClassBindingSource)).BeginInit();
            ((ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.comboBoxPrinter);
            this.mainLayoutControl.Controls.Add(this.checkButton1);
            this.mainLayoutControl.Controls.Add(this.popupGridEditTo);
            this.mainLayoutControl.Controls.Add(this.popupGridEditFrom);
            this.mainLayoutControl.Controls.Add(this.sequenceLookUpEdit);
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.mainLayoutControl.Location = new Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new Size(641, 64);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // comboBoxPrinter
            // 
            this.comboBoxPrinter.DataBindings.Add(new Binding("EditValue", this.rangerBOBindingSource, "Printer", true) { NullValue = string.Empty, DataSourceNullValue = null });
            this.comboBoxPrinter.Location = new Point(59, 7);
            this.comboBoxPrinter.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxPrinter.Name = "comboBoxPrinter";
            this.comboBoxPrinter.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.comboBoxPrinter.Properties.DropDownRows = 15;
            this.comboBoxPrinter.Size = new Size(491, 20);
            this.comboBoxPrinter.StyleController = this.mainLayoutControl;
            this.comboBoxPrinter.TabIndex = 11;
            // 
            // rangerBOBindingSource
            // 
            this.rangerBOBindingSource.DataSource = typeof(RangerBO);
            // 
            // checkButton1
            // 
            this.checkButton1.Location = new Point(561, 7);
            this.checkButton1.Margin = new System.Windows.Forms.Padding(2);
            this.checkButton1.Name = "checkButton1";
            this.checkButton1.Size = new Size(57, 22);
            this.checkButton1.StyleController = this.mainLayoutControl;
            this.checkButton1.TabIndex = 10;
            this.checkButton1.Text = "DW";
            this.checkButton1.ToolTip = "Data Warehouse Reports";
            this.checkButton1.CheckedChanged += new System.EventHandler(this.checkButton1_CheckedChanged);
            // 
            // popupGridEditTo
            // 
            this.popupGridEditTo.AutoMinPopupSize = true;
            this.popupGridEditTo.AutoUpdateOnPopupClosed = false;
            this.popupGridEditTo.ColumnNames = null;
            this.popupGridEditTo.ColumnProfileKey = null;
            this.popupGridEditTo.DataBindings.Add(new Binding("DisplayText", this.rangerBOBindingSource, "To", true) { DataSourceNullValue = null });
            this.popupGridEditTo.DataSource = null;
            this.popupGridEditTo.DisplayMember = null;
            this.popupGridEditTo.DisplayText = "";
            this.popupGridEditTo.EditValue = "";
            this.popupGridEditTo.Filter = null;
            this.popupGridEditTo.Location = new Point(444, 40);
            this.popupGridEditTo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.popupGridEditTo.MaximumSize = new Size(0, 18);
            this.popupGridEditTo.MinimumSize = new Size(120, 20);
            this.popupGridEditTo.Name = "popupGridEditTo";
            this.popupGridEditTo.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.popupGridEditTo.Properties.CloseOnLostFocus = false;
            this.popupGridEditTo.Properties.CloseOnOuterMouseClick = false;
            this.popupGridEditTo.Properties.ShowDropDown = ShowDropDown.DoubleClick;
            this.popupGridEditTo.Size = new Size(174, 20);
            this.popupGridEditTo.StyleController = null;
            this.popupGridEditTo.TabIndex = 9;
            this.popupGridEditTo.TableName = null;
            this.popupGridEditTo.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // popupGridEditFrom
            // 
            this.popupGridEditFrom.AutoMinPopupSize = true;
            this.popupGridEditFrom.AutoUpdateOnPopupClosed = false;
            this.popupGridEditFrom.ColumnNames = null;
            this.popupGridEditFrom.ColumnProfileKey = null;
            this.popupGridEditFrom.DataBindings.Add(new Binding("DisplayText", this.rangerBOBindingSource, "From", true) { DataSourceNullValue = null });
            this.popupGridEditFrom.DataSource = null;
            this.popupGridEditFrom.DisplayMember = null;
            this.popupGridEditFrom.DisplayText = null;
            this.popupGridEditFrom.EditValue = null;
            this.popupGridEditFrom.Filter = null;
            this.popupGridEditFrom.Location = new Point(206, 40);
            this.popupGridEditFrom.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.popupGridEditFrom.MaximumSize = new Size(0, 18);
            this.popupGridEditFrom.MinimumSize = new Size(120, 20);
            this.popupGridEditFrom.Name = "popupGridEditFrom";
            this.popupGridEditFrom.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.popupGridEditFrom.Properties.CloseOnLostFocus = false;
            this.popupGridEditFrom.Properties.CloseOnOuterMouseClick = false;
            this.popupGridEditFrom.Properties.ShowDropDown = ShowDropDown.DoubleClick;
            this.popupGridEditFrom.Size = new Size(175, 20);
            this.popupGridEditFrom.StyleController = null;
            this.popupGridEditFrom.TabIndex = 8;
            this.popupGridEditFrom.TableName = null;
            this.popupGridEditFrom.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // sequenceLookUpEdit
            // 
            this.sequenceLookUpEdit.DataBindings.Add(new Binding("EditValue", this.rangerBOBindingSource, "Sequence1", true) { NullValue = string.Empty, DataSourceNullValue = null });
            this.sequenceLookUpEdit.Location = new Point(59, 40);
            this.sequenceLookUpEdit.Margin = new System.Windows.Forms.Padding(2);
            this.sequenceLookUpEdit.Name = "sequenceLookUpEdit";
            this.sequenceLookUpEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.sequenceLookUpEdit.Properties.Columns.AddRange(new LookUpColumnInfo[] {
            new LookUpColumnInfo("LabelName", "", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.sequenceLookUpEdit.Properties.DataSource = this.selDataClassBindingSource;
            this.sequenceLookUpEdit.Properties.DisplayMember = "LabelName";
            this.sequenceLookUpEdit.Properties.NullText = "";
            this.sequenceLookUpEdit.Properties.ValueMember = "DataName";
            this.sequenceLookUpEdit.Size = new Size(84, 20);
            this.sequenceLookUpEdit.StyleController = this.mainLayoutControl;
            this.sequenceLookUpEdit.TabIndex = 7;
            this.sequenceLookUpEdit.EditValueChanged += new System.EventHandler(this.sequenceLookUpEdit_EditValueChanged);
            // 
            // selDataClassBindingSource
            // 
            this.selDataClassBindingSource.DataSource = typeof(RangerSelectionData);
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem5,
            this.layoutControlItem1,
            this.layoutControlItem6,
            this.layoutControlItem4});
            this.mainLayoutControlGroup.Location = new Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new Size(624, 66);
            this.mainLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.popupGridEditFrom;
            this.layoutControlItem3.CustomizationFormText = "From";
            this.layoutControlItem3.Location = new Point(147, 33);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new Size(238, 31);
            this.layoutControlItem3.Text = "From";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new Size(47, 20);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.popupGridEditTo;
            this.layoutControlItem5.CustomizationFormText = "To";
            this.layoutControlItem5.Location = new Point(385, 33);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new Size(237, 31);
            this.layoutControlItem5.Text = "To";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem5.TextSize = new Size(47, 20);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.comboBoxPrinter;
            this.layoutControlItem1.CustomizationFormText = "Printer";
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(554, 33);
            this.layoutControlItem1.Text = "Printer";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new Size(47, 20);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.checkButton1;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItemEnablePM";
            this.layoutControlItem6.Location = new Point(554, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new Size(68, 33);
            this.layoutControlItem6.Text = "layoutControlItemEnablePM";
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem6.TextSize = new Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.sequenceLookUpEdit;
            this.layoutControlItem4.CustomizationFormText = "Sequence";
            this.layoutControlItem4.Location = new Point(0, 33);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new Size(147, 31);
            this.layoutControlItem4.Text = "Sequence";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new Size(47, 20);
            // 
            // RangerBaseControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.mainLayoutControl);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximumSize = new Size(0, 64);
            this.MinimumSize = new Size(0, 64);
            this.Name = "RangerBaseControl";
            this.Size = new Size(641, 64);
            ((ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((ISupportInitialize)(this.comboBoxPrinter.Properties)).EndInit();
            ((ISupportInitialize)(this.rangerBOBindingSource)).EndInit();
            ((ISupportInitialize)(this.popupGridEditTo.Properties)).EndInit();
            ((ISupportInitialize)(this.popupGridEditTo)).EndInit();
            ((ISupportInitialize)(this.popupGridEditFrom.Properties)).EndInit();
            ((ISupportInitialize)(this.popupGridEditFrom)).EndInit();
            ((ISupportInitialize)(this.sequenceLookUpEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.selDataClassBindingSource)).EndInit();
            ((ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
