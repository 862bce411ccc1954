/*
 * Displays and edits one RFID object through rFIDBindingSource, using DevExpress editors laid out
 * in a single layout control. The base class hands in a BindingSource through UpdateBindingSource,
 * which is used only when its current object is an RFID, and PrebindControls fills the override
 * crib list from cached cribs. The serial and crib bin popup grids load their lists on demand,
 * filtered by the RFID's item number. Private fields remember the values used for the last load so
 * each grid can ask for a reload when those values change. Property changes in the employee, item
 * and serial editors recompute which editors are read-only.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Util;
using DevExpress.XtraEditors.Repository;

namespace ValviVik.CribMaster.UI.Controls
{
    public class RFIDPropertiesControl : DelayedBindingControl
    {
        #region Attributes

        /// <summary>
        /// Serial ID of the current RFID when the serial list was last loaded; compared in
        /// serialIDPopupGridEdit_OnGetForceReload.
        /// </summary>
        private string _prevSerialID;
        /// <summary>
        /// Item number used for the last crib bin list load; it stays null until the first load.
        /// </summary>
        private string _itemForCribBinLookup;
        /// <summary>
        /// Item number used for the last serial list load; the serial reload check compares it
        /// together with _prevSerialID.
        /// </summary>
        private string _itemForSerialLookup;
        
        /// <summary>
        /// Created on first use by ROControls and reused by every UpdateControlStates call.
        /// </summary>
        private ReadOnlyControlCollection _controls;

        #endregion

        #region Constructor

        public RFIDPropertiesControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            // Load up the Crib list
            overrideCribLookUpEdit.Properties.DataSource = Crib.GetAllCachedCribs(true);
        }

        /// <summary>
        /// If the current object is not an RFID, rFIDBindingSource keeps whatever data source it
        /// already had, which is the RFID type set in InitializeComponent.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
        {
            if (src.Current is RFID)
            {
                rFIDBindingSource.DataSource = src.Current;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The current RFID on the view.
        /// </summary>
        private RFID CurrentItem
        {
            get
            {
                // Null when nothing is current or the current object is not an RFID, so every
                // handler below checks for null before using it.
                return rFIDBindingSource.Current as RFID;
            }
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Records the item and serial in use before loading, so the reload check can detect later
        /// edits. For example, item "A1" gives a list filtered by "ItemSerial.ItemNumber={0}" with
        /// "A1", while an empty item gives the unfiltered list. With no current RFID,
        /// args.DataSource is left unset.
        /// </summary>
        private void serialIDPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
        {
            RFID rfid = CurrentItem;
            if (rfid != null)
            {
                _itemForSerialLookup = rfid.ItemNumber;
                _prevSerialID = rfid.SerialID;
                if (! string.IsNullOrEmpty(_itemForSerialLookup))
                {
                    args.DataSource = ObjectListFactory.GetLookupList(typeof(ItemSerial), "ItemSerial.ItemNumber={0}",
                                                                       "SERIALID", _itemForSerialLookup);
                }
                else
                {
                    args.DataSource = ObjectListFactory.GetLookupList(typeof(ItemSerial), "");
                }
            }
        }

        /// <summary>
        /// The result is true when either value differs from the last load. For example, after
        /// loading with item A1 and serial S1, changing the item to B2 forces a reload. With no
        /// current RFID, args.Result is left untouched.
        /// </summary>
        private void serialIDPopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args)
        {
            RFID rfid = CurrentItem;
            if (rfid != null)
            {
                args.Result = ! string.Equals(_prevSerialID, rfid.SerialID) || ! string.Equals(_itemForSerialLookup, rfid.ItemNumber);
            }
        }

        /// <summary>
        /// Unlike the serial list, the crib bin list depends only on the item number, so only
        /// _itemForCribBinLookup is recorded.
        /// </summary>
        private void cribBinPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
        {
            RFID rfid = CurrentItem;
            if (rfid != null)
            {
                _itemForCribBinLookup = rfid.ItemNumber;
                if (!string.IsNullOrEmpty(_itemForCribBinLookup))
                {
                    args.DataSource = ObjectListFactory.GetLookupList(typeof(STATION), "ITEM={0}", "CRIBBIN", _itemForCribBinLookup);
                }
                else
                {
                    args.DataSource = ObjectListFactory.GetLookupList(typeof(STATION), "");
                }
            }
        }

        private void cribBinPopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args)
        {
            RFID rfid = CurrentItem;
            if (rfid != null)
            {
                args.Result = ! string.Equals(_itemForCribBinLookup, rfid.ItemNumber);
            }
        }

        /// <summary>
        /// Only the ellipsis button opens the dialog. On OK, a null LotNo from the form is stored
        /// as 0 through GetValueOrDefault.
        /// </summary>
        private void lotNumberButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Ellipsis)
            {
                RFID rfid = CurrentItem;
                if (rfid != null)
                {
                    using (SelectLotNumberForm form = new SelectLotNumberForm(rfid.ItemNumber))
                    {
                        form.StartPosition = FormStartPosition.CenterParent;
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            rfid.LotNo = form.LotNo.GetValueOrDefault();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The employee, serial and item editors all route to UpdateControlStates. The crib bin
        /// editor has no such handler.
        /// </summary>
        private void employeeIDPopupGridEdit_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateControlStates();
        }

        private void serialIDPopupGridEdit_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateControlStates();
        }

        private void itemNumberPopupGridEdit_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateControlStates();
        }

        private ReadOnlyControlCollection ROControls
        {
            get
            {
                if (_controls == null)
                {
                    _controls = new ReadOnlyControlCollection();
                }

                return _controls;
            }
        }

        /// <summary>
        /// When an RFID has at least one linked employee, serial or item object, each flag passed
        /// to SetReadOnly is derived from which IDs are empty. For example, EmployeeID "E1" with
        /// empty ItemNumber and SerialID passes false for employee and true for item, serial, crib
        /// bin and lot number. Otherwise, the lookups get false while lot number and override crib
        /// get true.
        /// </summary>
        private void UpdateControlStates()
        {
            if (CurrentItem != null && (CurrentItem.EmployeeObject != null || CurrentItem.ItemSerialObject != null
                || CurrentItem.ItemObject != null))
            {
                bool serial = string.IsNullOrEmpty(CurrentItem.SerialID);
                ROControls.SetReadOnly(employeeIDPopupGridEdit, string.IsNullOrEmpty(CurrentItem.EmployeeID));
                // The item editor is flagged only when both the item number and the serial ID are
                // empty.
                ROControls.SetReadOnly(itemNumberPopupGridEdit, string.IsNullOrEmpty(CurrentItem.ItemNumber) && serial);
                ROControls.SetReadOnly(serialIDPopupGridEdit, serial);
                ROControls.SetReadOnly(cribBinPopupGridEdit, string.IsNullOrEmpty(CurrentItem.ItemNumber));
                ROControls.SetReadOnly(lotNumberButtonEdit1, string.IsNullOrEmpty(CurrentItem.EmployeeID) || (string.IsNullOrEmpty(CurrentItem.ItemNumber) && serial));
                // A null LotNo or a LotNo of 0 disables the ellipsis button, so a lot can be
                // picked only once LotNo is positive.
                lotNumberButtonEdit1.Properties.Buttons[0].Enabled = CurrentItem.LotNo != null && CurrentItem.LotNo > 0;
                // The override crib editor gets false only for temporary tags.
                ROControls.SetReadOnly(overrideCribLookUpEdit, CurrentItem.TagType != RFID.TagTypes.Temporary);
            }
            else
            {
                ROControls.SetReadOnly(employeeIDPopupGridEdit, false);
                ROControls.SetReadOnly(itemNumberPopupGridEdit, false);
                ROControls.SetReadOnly(cribBinPopupGridEdit, false);
                ROControls.SetReadOnly(serialIDPopupGridEdit, false);
                ROControls.SetReadOnly(lotNumberButtonEdit1, true);
                ROControls.SetReadOnly(overrideCribLookUpEdit, true);
            }
        }

        /// <summary>
        /// The lookup's display member is CribMember, so the text finds the matching Crib row, and
        /// that row's Name fills the read-only description box.
        /// </summary>
        private void overrideCribLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(overrideCribLookUpEdit.Text))
            {
                overrideCribDescriptionTextEdit.Text = "";
            }
            else
            {
                overrideCribDescriptionTextEdit.Text =
                ((Crib) overrideCribLookUpEdit.Properties.GetDataSourceRowByDisplayValue(overrideCribLookUpEdit.Text)).Name;
            }
        }

        /// <summary>
        /// Clearing EditValue empties the bound OverrideCrib value. When the value changes,
        /// EditValueChanged blanks the description because NullText is "".
        /// </summary>
        private void overrideCribLookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                overrideCribLookUpEdit.EditValue = null;
            }
        }

        #endregion

        #region Component Designer generated code

        private IContainer components;
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private BindingSource rFIDBindingSource;
        private DevExpress.XtraEditors.TextEdit rFIDNoTextEdit;
        private DevExpress.XtraEditors.TextEdit rFIDMemberTextEdit;
        private PopupGridEdit itemNumberPopupGridEdit;
        private PopupGridEdit employeeIDPopupGridEdit;
        private PopupGridEdit cribBinPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private PopupGridEdit serialIDPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.TextEdit employeeNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.TextEdit itemObjectDescriptionTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.ButtonEdit lotNumberButtonEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        /// <summary>
        /// Set up in InitializeComponent to re-read the values of rFIDBindingSource whenever a
        /// bound value changes.
        /// </summary>
        private Csla.Windows.BindingSourceRefresh bindingSourceRefresh1;
        private DevExpress.XtraEditors.LookUpEdit overrideCribLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.TextEdit overrideCribDescriptionTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds each editor to an RFID property, with the popup grids binding DisplayText instead
        /// of EditValue, and attaches the event handlers above. The BeginInit and EndInit calls
        /// bracket all settings so the components apply them together at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            overrideCribLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            rFIDBindingSource = new BindingSource(components);
            lotNumberButtonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            itemObjectDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            employeeNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            overrideCribDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            serialIDPopupGridEdit = new PopupGridEdit();
            rFIDNoTextEdit = new DevExpress.XtraEditors.TextEdit();
            rFIDMemberTextEdit = new DevExpress.XtraEditors.TextEdit();
            itemNumberPopupGridEdit = new PopupGridEdit();
            employeeIDPopupGridEdit = new PopupGridEdit();
            cribBinPopupGridEdit = new PopupGridEdit();
            mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            bindingSourceRefresh1 = new Csla.Windows.BindingSourceRefresh(components);
            ((ISupportInitialize)mainLayoutControl).BeginInit();
            mainLayoutControl.SuspendLayout();
            ((ISupportInitialize)overrideCribLookUpEdit.Properties).BeginInit();
            ((ISupportInitialize)rFIDBindingSource).BeginInit();
            ((ISupportInitialize)lotNumberButtonEdit1.Properties).BeginInit();
            ((ISupportInitialize)itemObjectDescriptionTextEdit.Properties).BeginInit();
            ((ISupportInitialize)employeeNameTextEdit.Properties).BeginInit();
            ((ISupportInitialize)overrideCribDescriptionTextEdit.Properties).BeginInit();
            ((ISupportInitialize)serialIDPopupGridEdit).BeginInit();
            ((ISupportInitialize)serialIDPopupGridEdit.Properties).BeginInit();
            ((ISupportInitialize)rFIDNoTextEdit.Properties).BeginInit();
            ((ISupportInitialize)rFIDMemberTextEdit.Properties).BeginInit();
            ((ISupportInitialize)itemNumberPopupGridEdit).BeginInit();
            ((ISupportInitialize)itemNumberPopupGridEdit.Properties).BeginInit();
            ((ISupportInitialize)employeeIDPopupGridEdit).BeginInit();
            ((ISupportInitialize)employeeIDPopupGridEdit.Properties).BeginInit();
            ((ISupportInitialize)cribBinPopupGridEdit).BeginInit();
            ((ISupportInitialize)cribBinPopupGridEdit.Properties).BeginInit();
            ((ISupportInitialize)mainLayoutControlGroup).BeginInit();
            ((ISupportInitialize)layoutControlItem2).BeginInit();
            ((ISupportInitialize)layoutControlItem5).BeginInit();
            ((ISupportInitialize)layoutControlItem6).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)layoutControlItem3).BeginInit();
            ((ISupportInitialize)layoutControlItem4).BeginInit();
            ((ISupportInitialize)layoutControlItem7).BeginInit();
            ((ISupportInitialize)layoutControlItem9).BeginInit();
            ((ISupportInitialize)layoutControlItem10).BeginInit();
            ((ISupportInitialize)emptySpaceItem2).BeginInit();
            ((ISupportInitialize)layoutControlItem11).BeginInit();
            ((ISupportInitialize)layoutControlItem8).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)emptySpaceItem3).BeginInit();
            ((ISupportInitialize)emptySpaceItem4).BeginInit();
            ((ISupportInitialize)bindingSourceRefresh1).BeginInit();
            SuspendLayout();
            // 
            // mainLayoutControl
            // 
            mainLayoutControl.Controls.Add(overrideCribLookUpEdit);
            mainLayoutControl.Controls.Add(lotNumberButtonEdit1);
            mainLayoutControl.Controls.Add(itemObjectDescriptionTextEdit);
            mainLayoutControl.Controls.Add(employeeNameTextEdit);
            mainLayoutControl.Controls.Add(overrideCribDescriptionTextEdit);
            mainLayoutControl.Controls.Add(serialIDPopupGridEdit);
            mainLayoutControl.Controls.Add(rFIDNoTextEdit);
            mainLayoutControl.Controls.Add(rFIDMemberTextEdit);
            mainLayoutControl.Controls.Add(itemNumberPopupGridEdit);
            mainLayoutControl.Controls.Add(employeeIDPopupGridEdit);
            mainLayoutControl.Controls.Add(cribBinPopupGridEdit);
            mainLayoutControl.Dock = DockStyle.Fill;
            mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            mainLayoutControl.Margin = new Padding(3, 4, 3, 4);
            mainLayoutControl.Name = "mainLayoutControl";
            mainLayoutControl.Root = mainLayoutControlGroup;
            mainLayoutControl.Size = new System.Drawing.Size(957, 661);
            mainLayoutControl.TabIndex = 0;
            mainLayoutControl.Text = "layoutControl1";
            // 
            // overrideCribLookUpEdit
            // 
            overrideCribLookUpEdit.DataBindings.Add(new Binding("EditValue", rFIDBindingSource, "OverrideCrib", true));
            overrideCribLookUpEdit.Location = new System.Drawing.Point(97, 180);
            overrideCribLookUpEdit.Name = "overrideCribLookUpEdit";
            overrideCribLookUpEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Delete)});
            overrideCribLookUpEdit.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("CribMember", "Crib"),
                new LookUpColumnInfo("Name", "Name")});
            overrideCribLookUpEdit.Properties.DisplayMember = "CribMember";
            overrideCribLookUpEdit.Properties.NullText = "";
            overrideCribLookUpEdit.Properties.ValueMember = "CribMember";
            overrideCribLookUpEdit.Size = new System.Drawing.Size(148, 22);
            overrideCribLookUpEdit.StyleController = mainLayoutControl;
            overrideCribLookUpEdit.TabIndex = 16;
            overrideCribLookUpEdit.ButtonClick += new ButtonPressedEventHandler(overrideCribLookUpEdit_ButtonClick);
            overrideCribLookUpEdit.EditValueChanged += new EventHandler(overrideCribLookUpEdit_EditValueChanged);
            // 
            // rFIDBindingSource
            // 
            rFIDBindingSource.DataSource = typeof(RFID);
            bindingSourceRefresh1.SetReadValuesOnChange(rFIDBindingSource, true);
            // 
            // lotNumberButtonEdit1
            // 
            lotNumberButtonEdit1.DataBindings.Add(new Binding("EditValue", rFIDBindingSource, "LotNumber", true));
            lotNumberButtonEdit1.Location = new System.Drawing.Point(97, 125);
            lotNumberButtonEdit1.Margin = new Padding(3, 4, 3, 4);
            lotNumberButtonEdit1.Name = "lotNumberButtonEdit1";
            lotNumberButtonEdit1.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            lotNumberButtonEdit1.Size = new System.Drawing.Size(149, 22);
            lotNumberButtonEdit1.StyleController = mainLayoutControl;
            lotNumberButtonEdit1.TabIndex = 15;
            lotNumberButtonEdit1.ButtonClick += new ButtonPressedEventHandler(lotNumberButtonEdit1_ButtonClick);
            // 
            // itemObjectDescriptionTextEdit
            // 
            itemObjectDescriptionTextEdit.DataBindings.Add(new Binding("EditValue", rFIDBindingSource, "ItemObjectDescription", true));
            itemObjectDescriptionTextEdit.Location = new System.Drawing.Point(251, 67);
            itemObjectDescriptionTextEdit.Margin = new Padding(3, 4, 3, 4);
            itemObjectDescriptionTextEdit.Name = "itemObjectDescriptionTextEdit";
            itemObjectDescriptionTextEdit.Properties.ReadOnly = true;
            itemObjectDescriptionTextEdit.Size = new System.Drawing.Size(694, 22);
            itemObjectDescriptionTextEdit.StyleController = mainLayoutControl;
            itemObjectDescriptionTextEdit.TabIndex = 13;
            // 
            // employeeNameTextEdit
            // 
            employeeNameTextEdit.DataBindings.Add(new Binding("EditValue", rFIDBindingSource, "EmployeeName", true));
            employeeNameTextEdit.Location = new System.Drawing.Point(251, 38);
            employeeNameTextEdit.Margin = new Padding(3, 4, 3, 4);
            employeeNameTextEdit.Name = "employeeNameTextEdit";
            employeeNameTextEdit.Properties.ReadOnly = true;
            employeeNameTextEdit.Size = new System.Drawing.Size(694, 22);
            employeeNameTextEdit.StyleController = mainLayoutControl;
            employeeNameTextEdit.TabIndex = 12;
            // 
            // overrideCribDescriptionTextEdit
            // 
            overrideCribDescriptionTextEdit.Location = new System.Drawing.Point(249, 180);
            overrideCribDescriptionTextEdit.Name = "overrideCribDescriptionTextEdit";
            overrideCribDescriptionTextEdit.Properties.ReadOnly = true;
            overrideCribDescriptionTextEdit.Size = new System.Drawing.Size(696, 22);
            overrideCribDescriptionTextEdit.StyleController = mainLayoutControl;
            overrideCribDescriptionTextEdit.TabIndex = 17;
            // 
            // serialIDPopupGridEdit
            // 
            serialIDPopupGridEdit.AutoMinPopupSize = true;
            serialIDPopupGridEdit.AutoUpdateOnPopupClosed = false;
            serialIDPopupGridEdit.ColumnNames = null;
            serialIDPopupGridEdit.ColumnProfileKey = null;
            serialIDPopupGridEdit.DataBindings.Add(new Binding("DisplayText", rFIDBindingSource, "SerialID", true));
            serialIDPopupGridEdit.DataSource = null;
            serialIDPopupGridEdit.DisplayMember = null;
            serialIDPopupGridEdit.DisplayText = null;
            serialIDPopupGridEdit.EditValue = null;
            serialIDPopupGridEdit.Filter = null;
            serialIDPopupGridEdit.Location = new System.Drawing.Point(97, 96);
            serialIDPopupGridEdit.Margin = new Padding(3, 2, 3, 2);
            serialIDPopupGridEdit.Name = "serialIDPopupGridEdit";
            serialIDPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            serialIDPopupGridEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            serialIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            serialIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            serialIDPopupGridEdit.Properties.ShowDropDown = ShowDropDown.DoubleClick;
            serialIDPopupGridEdit.Properties.TextEditStyle = TextEditStyles.Standard;
            serialIDPopupGridEdit.Size = new System.Drawing.Size(848, 25);
            serialIDPopupGridEdit.StyleController = null;
            serialIDPopupGridEdit.TabIndex = 10;
            serialIDPopupGridEdit.TableName = null;
            serialIDPopupGridEdit.TextEditStyle = TextEditStyles.Standard;
            serialIDPopupGridEdit.PropertyChanged += new PropertyChangedEventHandler(serialIDPopupGridEdit_PropertyChanged);
            serialIDPopupGridEdit.OnGetForceReload += new GetResultEventHandler(serialIDPopupGridEdit_OnGetForceReload);
            serialIDPopupGridEdit.GetDataEvent += new GetDataEventHandler(serialIDPopupGridEdit_GetDataEvent);
            // 
            // rFIDNoTextEdit
            // 
            rFIDNoTextEdit.DataBindings.Add(new Binding("EditValue", rFIDBindingSource, "RFIDNo", true));
            rFIDNoTextEdit.Location = new System.Drawing.Point(801, 12);
            rFIDNoTextEdit.Margin = new Padding(3, 4, 3, 4);
            rFIDNoTextEdit.Name = "rFIDNoTextEdit";
            rFIDNoTextEdit.Properties.ReadOnly = true;
            rFIDNoTextEdit.Size = new System.Drawing.Size(144, 22);
            rFIDNoTextEdit.StyleController = mainLayoutControl;
            rFIDNoTextEdit.TabIndex = 9;
            // 
            // rFIDMemberTextEdit
            // 
            rFIDMemberTextEdit.DataBindings.Add(new Binding("EditValue", rFIDBindingSource, "RFIDMember", true));
            rFIDMemberTextEdit.Location = new System.Drawing.Point(97, 12);
            rFIDMemberTextEdit.Margin = new Padding(3, 4, 3, 4);
            rFIDMemberTextEdit.Name = "rFIDMemberTextEdit";
            rFIDMemberTextEdit.Size = new System.Drawing.Size(383, 22);
            rFIDMemberTextEdit.StyleController = mainLayoutControl;
            rFIDMemberTextEdit.TabIndex = 8;
            // 
            // itemNumberPopupGridEdit
            // 
            itemNumberPopupGridEdit.AutoMinPopupSize = true;
            itemNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
            itemNumberPopupGridEdit.ColumnNames = null;
            itemNumberPopupGridEdit.ColumnProfileKey = "INVENTRY-POPUPGRIDEDIT";
            itemNumberPopupGridEdit.DataBindings.Add(new Binding("DisplayText", rFIDBindingSource, "ItemNumber", true));
            itemNumberPopupGridEdit.DataSource = null;
            itemNumberPopupGridEdit.DisplayMember = null;
            itemNumberPopupGridEdit.DisplayText = null;
            itemNumberPopupGridEdit.EditValue = null;
            itemNumberPopupGridEdit.Filter = null;
            itemNumberPopupGridEdit.Location = new System.Drawing.Point(97, 67);
            itemNumberPopupGridEdit.Margin = new Padding(3, 2, 3, 2);
            itemNumberPopupGridEdit.Name = "itemNumberPopupGridEdit";
            itemNumberPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            itemNumberPopupGridEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            itemNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
            itemNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            itemNumberPopupGridEdit.Properties.ShowDropDown = ShowDropDown.DoubleClick;
            itemNumberPopupGridEdit.Properties.TextEditStyle = TextEditStyles.Standard;
            itemNumberPopupGridEdit.Size = new System.Drawing.Size(150, 25);
            itemNumberPopupGridEdit.StyleController = null;
            itemNumberPopupGridEdit.TabIndex = 7;
            itemNumberPopupGridEdit.TableName = "INVENTRY";
            itemNumberPopupGridEdit.TextEditStyle = TextEditStyles.Standard;
            itemNumberPopupGridEdit.PropertyChanged += new PropertyChangedEventHandler(itemNumberPopupGridEdit_PropertyChanged);
            // 
            // employeeIDPopupGridEdit
            // 
            employeeIDPopupGridEdit.AutoMinPopupSize = true;
            employeeIDPopupGridEdit.AutoUpdateOnPopupClosed = false;
            employeeIDPopupGridEdit.ColumnNames = null;
            employeeIDPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            employeeIDPopupGridEdit.DataBindings.Add(new Binding("DisplayText", rFIDBindingSource, "EmployeeID", true));
            employeeIDPopupGridEdit.DataSource = null;
            employeeIDPopupGridEdit.DisplayMember = null;
            employeeIDPopupGridEdit.DisplayText = null;
            employeeIDPopupGridEdit.EditValue = null;
            employeeIDPopupGridEdit.Filter = "EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL";
            employeeIDPopupGridEdit.Location = new System.Drawing.Point(97, 38);
            employeeIDPopupGridEdit.Margin = new Padding(3, 2, 3, 2);
            employeeIDPopupGridEdit.Name = "employeeIDPopupGridEdit";
            employeeIDPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            employeeIDPopupGridEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            employeeIDPopupGridEdit.Properties.CloseOnLostFocus = false;
            employeeIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            employeeIDPopupGridEdit.Properties.ShowDropDown = ShowDropDown.DoubleClick;
            employeeIDPopupGridEdit.Properties.TextEditStyle = TextEditStyles.Standard;
            employeeIDPopupGridEdit.Size = new System.Drawing.Size(150, 25);
            employeeIDPopupGridEdit.StyleController = null;
            employeeIDPopupGridEdit.TabIndex = 6;
            employeeIDPopupGridEdit.TableName = "EMPLOYEE";
            employeeIDPopupGridEdit.TextEditStyle = TextEditStyles.Standard;
            employeeIDPopupGridEdit.PropertyChanged += new PropertyChangedEventHandler(employeeIDPopupGridEdit_PropertyChanged);
            // 
            // cribBinPopupGridEdit
            // 
            cribBinPopupGridEdit.AutoMinPopupSize = true;
            cribBinPopupGridEdit.AutoUpdateOnPopupClosed = false;
            cribBinPopupGridEdit.ColumnNames = null;
            cribBinPopupGridEdit.ColumnProfileKey = null;
            cribBinPopupGridEdit.DataBindings.Add(new Binding("DisplayText", rFIDBindingSource, "CribBin", true));
            cribBinPopupGridEdit.DataSource = null;
            cribBinPopupGridEdit.DisplayMember = null;
            cribBinPopupGridEdit.DisplayText = null;
            cribBinPopupGridEdit.EditValue = null;
            cribBinPopupGridEdit.Filter = null;
            cribBinPopupGridEdit.Location = new System.Drawing.Point(97, 151);
            cribBinPopupGridEdit.Margin = new Padding(3, 2, 3, 2);
            cribBinPopupGridEdit.Name = "cribBinPopupGridEdit";
            cribBinPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            cribBinPopupGridEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            cribBinPopupGridEdit.Properties.CloseOnLostFocus = false;
            cribBinPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            cribBinPopupGridEdit.Properties.ShowDropDown = ShowDropDown.DoubleClick;
            cribBinPopupGridEdit.Properties.TextEditStyle = TextEditStyles.Standard;
            cribBinPopupGridEdit.Size = new System.Drawing.Size(280, 25);
            cribBinPopupGridEdit.StyleController = null;
            cribBinPopupGridEdit.TabIndex = 5;
            cribBinPopupGridEdit.TableName = null;
            cribBinPopupGridEdit.TextEditStyle = TextEditStyles.Standard;
            cribBinPopupGridEdit.OnGetForceReload += new GetResultEventHandler(cribBinPopupGridEdit_OnGetForceReload);
            cribBinPopupGridEdit.GetDataEvent += new GetDataEventHandler(cribBinPopupGridEdit_GetDataEvent);
            // 
            // mainLayoutControlGroup
            // 
            mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                layoutControlItem2,
                layoutControlItem5,
                layoutControlItem6,
                emptySpaceItem1,
                layoutControlItem3,
                layoutControlItem4,
                layoutControlItem7,
                layoutControlItem9,
                layoutControlItem10,
                emptySpaceItem2,
                layoutControlItem11,
                layoutControlItem8,
                layoutControlItem1,
                emptySpaceItem3,
                emptySpaceItem4});
            mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            mainLayoutControlGroup.Size = new System.Drawing.Size(957, 661);
            mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = cribBinPopupGridEdit;
            layoutControlItem2.CustomizationFormText = "Crib Bin:";
            layoutControlItem2.Location = new System.Drawing.Point(0, 139);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(369, 29);
            layoutControlItem2.Text = "Crib Bin:";
            layoutControlItem2.TextSize = new System.Drawing.Size(81, 16);
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = rFIDMemberTextEdit;
            layoutControlItem5.CustomizationFormText = "RFIDMember:";
            layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(472, 26);
            layoutControlItem5.Text = "RF ID:";
            layoutControlItem5.TextSize = new System.Drawing.Size(81, 16);
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = rFIDNoTextEdit;
            layoutControlItem6.CustomizationFormText = "RFIDNo:";
            layoutControlItem6.Location = new System.Drawing.Point(704, 0);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(233, 26);
            layoutControlItem6.Text = "RFID No:";
            layoutControlItem6.TextSize = new System.Drawing.Size(81, 16);
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(472, 0);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(232, 26);
            emptySpaceItem1.Text = "emptySpaceItem1";
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = employeeIDPopupGridEdit;
            layoutControlItem3.CustomizationFormText = "Employee ID:";
            layoutControlItem3.Location = new System.Drawing.Point(0, 26);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(239, 29);
            layoutControlItem3.Text = "Employee ID:";
            layoutControlItem3.TextSize = new System.Drawing.Size(81, 16);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = itemNumberPopupGridEdit;
            layoutControlItem4.CustomizationFormText = "Item Number:";
            layoutControlItem4.Location = new System.Drawing.Point(0, 55);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(239, 29);
            layoutControlItem4.Text = "Item ID:";
            layoutControlItem4.TextSize = new System.Drawing.Size(81, 16);
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = serialIDPopupGridEdit;
            layoutControlItem7.CustomizationFormText = "Serial ID:";
            layoutControlItem7.Location = new System.Drawing.Point(0, 84);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new System.Drawing.Size(937, 29);
            layoutControlItem7.Text = "Serial ID:";
            layoutControlItem7.TextSize = new System.Drawing.Size(81, 16);
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = employeeNameTextEdit;
            layoutControlItem9.CustomizationFormText = "Employee Name:";
            layoutControlItem9.Location = new System.Drawing.Point(239, 26);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new System.Drawing.Size(698, 29);
            layoutControlItem9.Text = "Employee Name:";
            layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem9.TextToControlDistance = 0;
            layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            layoutControlItem10.Control = itemObjectDescriptionTextEdit;
            layoutControlItem10.CustomizationFormText = "Item Object Description:";
            layoutControlItem10.Location = new System.Drawing.Point(239, 55);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Size = new System.Drawing.Size(698, 29);
            layoutControlItem10.Text = "Item Object Description:";
            layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem10.TextToControlDistance = 0;
            layoutControlItem10.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            emptySpaceItem2.Location = new System.Drawing.Point(238, 113);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(699, 26);
            emptySpaceItem2.Text = "emptySpaceItem2";
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem11
            // 
            layoutControlItem11.Control = lotNumberButtonEdit1;
            layoutControlItem11.CustomizationFormText = "Lot Number:";
            layoutControlItem11.Location = new System.Drawing.Point(0, 113);
            layoutControlItem11.Name = "layoutControlItem11";
            layoutControlItem11.Size = new System.Drawing.Size(238, 26);
            layoutControlItem11.Text = "Lot Number:";
            layoutControlItem11.TextSize = new System.Drawing.Size(81, 16);
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = overrideCribLookUpEdit;
            layoutControlItem8.CustomizationFormText = "Override Crib:";
            layoutControlItem8.Location = new System.Drawing.Point(0, 168);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new System.Drawing.Size(237, 26);
            layoutControlItem8.Text = "Override Crib:";
            layoutControlItem8.TextSize = new System.Drawing.Size(81, 16);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = overrideCribDescriptionTextEdit;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(237, 168);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(700, 26);
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            emptySpaceItem3.Location = new System.Drawing.Point(0, 194);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new System.Drawing.Size(937, 447);
            emptySpaceItem3.Text = "emptySpaceItem3";
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            emptySpaceItem4.Location = new System.Drawing.Point(369, 139);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new System.Drawing.Size(568, 29);
            emptySpaceItem4.Text = "emptySpaceItem4";
            emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // bindingSourceRefresh1
            // 
            bindingSourceRefresh1.Host = this;
            // 
            // RFIDPropertiesControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainLayoutControl);
            Margin = new Padding(3, 5, 3, 5);
            Name = "RFIDPropertiesControl";
            Size = new System.Drawing.Size(957, 661);
            ((ISupportInitialize)mainLayoutControl).EndInit();
            mainLayoutControl.ResumeLayout(false);
            ((ISupportInitialize)overrideCribLookUpEdit.Properties).EndInit();
            ((ISupportInitialize)rFIDBindingSource).EndInit();
            ((ISupportInitialize)lotNumberButtonEdit1.Properties).EndInit();
            ((ISupportInitialize)itemObjectDescriptionTextEdit.Properties).EndInit();
            ((ISupportInitialize)employeeNameTextEdit.Properties).EndInit();
            ((ISupportInitialize)overrideCribDescriptionTextEdit.Properties).EndInit();
            ((ISupportInitialize)serialIDPopupGridEdit.Properties).EndInit();
            ((ISupportInitialize)serialIDPopupGridEdit).EndInit();
            ((ISupportInitialize)rFIDNoTextEdit.Properties).EndInit();
            ((ISupportInitialize)rFIDMemberTextEdit.Properties).EndInit();
            ((ISupportInitialize)itemNumberPopupGridEdit.Properties).EndInit();
            ((ISupportInitialize)itemNumberPopupGridEdit).EndInit();
            ((ISupportInitialize)employeeIDPopupGridEdit.Properties).EndInit();
            ((ISupportInitialize)employeeIDPopupGridEdit).EndInit();
            ((ISupportInitialize)cribBinPopupGridEdit.Properties).EndInit();
            ((ISupportInitialize)cribBinPopupGridEdit).EndInit();
            ((ISupportInitialize)mainLayoutControlGroup).EndInit();
            ((ISupportInitialize)layoutControlItem2).EndInit();
            ((ISupportInitialize)layoutControlItem5).EndInit();
            ((ISupportInitialize)layoutControlItem6).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)layoutControlItem3).EndInit();
            ((ISupportInitialize)layoutControlItem4).EndInit();
            ((ISupportInitialize)layoutControlItem7).EndInit();
            ((ISupportInitialize)layoutControlItem9).EndInit();
            ((ISupportInitialize)layoutControlItem10).EndInit();
            ((ISupportInitialize)emptySpaceItem2).EndInit();
            ((ISupportInitialize)layoutControlItem11).EndInit();
            ((ISupportInitialize)layoutControlItem8).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)emptySpaceItem3).EndInit();
            ((ISupportInitialize)emptySpaceItem4).EndInit();
            ((ISupportInitialize)bindingSourceRefresh1).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
