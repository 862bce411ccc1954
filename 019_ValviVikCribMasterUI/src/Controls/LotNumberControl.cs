/*
 * A WinForms user control for viewing and editing one LotNumber record: DevExpress editors are
 * bound through a single BindingSource, and the base class supplies the record through
 * UpdateBindingSource. A global option decides whether lot quantity is typed in or derived. When
 * the option is on, the quantity editor is read-only and its second button, Recalculate, is shown.
 * The visibility of that button is the shared state: rebinding reads it to decide editability,
 * adding a lot by hand hides it, and a failed recalculation unlocks the quantity instead.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL.Util;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ValviVik.CribMaster.UI.Controls
{
        /// <summary>
        /// Summary description for LotNumberControl.
        /// </summary>
		public class LotNumberControl : DelayedBindingControl
        {
            /// <summary>
            /// Owns lotNumberBindingSource, so Dispose releases it along with the rest of the
            /// designer components.
            /// </summary>
            private System.ComponentModel.IContainer components;
            private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
            private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
            private DevExpress.XtraEditors.DateEdit lotLastTransDateDateEdit;
            /// <summary>
            /// Every editor binds to this source; SetItemNumber and UpdateBindingSource replace its
            /// DataSource at runtime.
            /// </summary>
            private System.Windows.Forms.BindingSource lotNumberBindingSource;
            private DevExpress.XtraEditors.DateEdit lotCreationDateDateEdit;
            private DevExpress.XtraEditors.DateEdit lotExpirationDateDateEdit;
            /// <summary>
            /// Its ReadOnly flag backs AllowQuantityChange, and its Buttons[1] is the Recalculate
            /// button whose visibility marks one-lot-per-bin mode.
            /// </summary>
            private DevExpress.XtraEditors.SpinEdit lotTotalQuantitySpinEdit;
            private PopupGridEdit lotItemNumberPopupGridEdit;
            private DevExpress.XtraEditors.TextEdit lotNumberMemberTextEdit;
            private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
            private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
            private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
            private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
            private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
            private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
            private DevExpress.XtraEditors.TextEdit lotNoTextEdit;
            private DevExpress.XtraEditors.CheckEdit lotInactiveCheckEdit;
            private DevExpress.XtraEditors.MemoEdit lotCommentsMemoEdit;
            private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
            private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
            private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
            private DevExpress.XtraEditors.TextEdit description1TextEdit;
            private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
            private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

            public LotNumberControl()
            {
                InitializeComponent();

                // The setting falls back to false, so quantity stays editable and Recalculate
                // keeps its designer state unless the option is set.
                bool enforceOneLotperBin = GlobalSettingsCache.Get("Options", "EnforceOneLotperBin", false);

                if (enforceOneLotperBin)
                {
                    // If using one lot per bin, then disable changing the quantity and show the recalculate quantity button
                    AllowQuantityChange = false;
                    lotTotalQuantitySpinEdit.Properties.Buttons[1].Visible = true;
                }
            }

            /// <summary>
            /// Hidden from designer serialization, so InitializeComponent never writes a value
            /// here; it is set only at runtime.
            /// </summary>
            [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool AllowQuantityChange
            {
                get
                {
                    return !lotTotalQuantitySpinEdit.Properties.ReadOnly;
                }
                set
                {
                    lotTotalQuantitySpinEdit.Properties.ReadOnly = !value;
                }
            }

            public LotNumber SetItemNumber( string itemNumber )
            {
                // A null result means nothing is bound yet, for example the designer's type-only
                // DataSource, so a new lot is created.
                LotNumber lot = lotNumberBindingSource.Current as LotNumber;

                if( lot == null )
                {
                    lot = LotNumber.Create();
                    lotNumberBindingSource.DataSource = lot;
                    AllowQuantityChange = true;

                    // If user is manually adding a lot number, then hide the recalculate quantity button
                    lotTotalQuantitySpinEdit.Properties.Buttons[1].Visible = false;
                }
                lot.LotItemNumber = itemNumber;
                // Once an item is assigned, the item picker is locked so the lot can't be moved to
                // another item here.
                lotItemNumberPopupGridEdit.Properties.ReadOnly = true;
                return lot;
            }

            protected override void PrebindControls()
            {
                // Empty method so that base class (DelayedBindingControl) doesn't bind other controls (e.g. textboxes)
            }

            protected override void UpdateBindingSource( BindingSource src )
            {
                if( src.Current is LotNumber )
                {
                    lotNumberBindingSource.DataSource = src.Current;
                    // Ties editability to the button: while Recalculate is visible, quantity is
                    // read-only. After SetItemNumber has hidden it for a new lot, any later rebind
                    // leaves quantity editable.
                    AllowQuantityChange = !lotTotalQuantitySpinEdit.Properties.Buttons[1].Visible;
                }
            }
            private void lotItemNumberPopupGridEdit_GetDataEvent( object sender, GetDataEventArgs args )
            {
                // Supplies the popup grid's rows on demand from the INVENTRY lookup, passing the
                // filter template and key column as given.
                args.DataSource = ObjectListFactory.GetLookupList(typeof(INVENTRY), "TRACKLOTNUMBER={0}", "ITEMNUMBER", true );
            }

            private void lotTotalQuantitySpinEdit_ButtonClick( object sender, ButtonPressedEventArgs e )
            {
                // Only the Recalculate button is handled; clicks on the spin editor's other button
                // fall through.
                if ( e.Button.Kind == ButtonPredefines.Redo )
                {
                    LotNumber lot = lotNumberBindingSource.Current as LotNumber;

                    if (lot != null)
                    {
                        if (lot.IsOneLotperBin())
                        {
                            // recalculate the lot quantity
                            lot.LotTotalQuantity = lot.RecalcOneLotperBinQuantity();
                        }
                        else
                        {
                            // On failure, quantity is unlocked so the user can type it, while the
                            // button stays visible. The next UpdateBindingSource makes quantity
                            // read-only again.
                            AllowQuantityChange = true;
                            // The {0} placeholder is filled with the lot's item number.
                            WxMessageBox.Show( "Lot recalculation failed.  One or more bins containing item {0} currently have quantity and do not have a Lot number associated to them.\r\nPlease manually update the Lot Quantity field or associate a lot number to those bins and retry the recalculation.", System.Windows.Forms.MessageBoxButtons.OK, lot.LotItemNumber );
                        }
                    }
                }
            }

            protected override void Dispose( bool disposing )
            {
                if( disposing && components != null )
                {
                    components.Dispose();
                }
                base.Dispose( disposing );
            }

            /// <summary>
            /// Each editor binds EditValue to a LotNumber property. The item popup instead binds
            /// DisplayText to LotItemNumber. All setup sits between BeginInit and EndInit so the
            /// layout is applied once.
            /// </summary>
            private void InitializeComponent()
            {
                components = new System.ComponentModel.Container();
                DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
                mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
                description1TextEdit = new DevExpress.XtraEditors.TextEdit();
                lotNumberBindingSource = new System.Windows.Forms.BindingSource(components);
                lotNoTextEdit = new DevExpress.XtraEditors.TextEdit();
                lotInactiveCheckEdit = new DevExpress.XtraEditors.CheckEdit();
                lotCommentsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
                lotLastTransDateDateEdit = new DevExpress.XtraEditors.DateEdit();
                lotCreationDateDateEdit = new DevExpress.XtraEditors.DateEdit();
                lotExpirationDateDateEdit = new DevExpress.XtraEditors.DateEdit();
                lotTotalQuantitySpinEdit = new DevExpress.XtraEditors.SpinEdit();
                lotItemNumberPopupGridEdit = new PopupGridEdit();
                lotNumberMemberTextEdit = new DevExpress.XtraEditors.TextEdit();
                mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
                layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
                layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
                layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
                layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
                layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
                layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
                layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
                layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
                layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
                layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
                emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
                ((System.ComponentModel.ISupportInitialize)(mainLayoutControl)).BeginInit();
                mainLayoutControl.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(description1TextEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(lotNumberBindingSource)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(lotNoTextEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(lotInactiveCheckEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(lotCommentsMemoEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(lotLastTransDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(lotLastTransDateDateEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(lotCreationDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(lotCreationDateDateEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(lotExpirationDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(lotExpirationDateDateEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(lotTotalQuantitySpinEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(lotItemNumberPopupGridEdit)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(lotItemNumberPopupGridEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(lotNumberMemberTextEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(mainLayoutControlGroup)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem8)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem9)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem10)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem7)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem11)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
                SuspendLayout();
                //
                // mainLayoutControl
                //
                mainLayoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
                mainLayoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
                mainLayoutControl.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
                mainLayoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
                mainLayoutControl.Controls.Add(description1TextEdit);
                mainLayoutControl.Controls.Add(lotNoTextEdit);
                mainLayoutControl.Controls.Add(lotInactiveCheckEdit);
                mainLayoutControl.Controls.Add(lotCommentsMemoEdit);
                mainLayoutControl.Controls.Add(lotLastTransDateDateEdit);
                mainLayoutControl.Controls.Add(lotCreationDateDateEdit);
                mainLayoutControl.Controls.Add(lotExpirationDateDateEdit);
                mainLayoutControl.Controls.Add(lotTotalQuantitySpinEdit);
                mainLayoutControl.Controls.Add(lotItemNumberPopupGridEdit);
                mainLayoutControl.Controls.Add(lotNumberMemberTextEdit);
                mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
                mainLayoutControl.Location = new System.Drawing.Point(0, 0);
                mainLayoutControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                mainLayoutControl.Name = "mainLayoutControl";
                mainLayoutControl.Root = mainLayoutControlGroup;
                mainLayoutControl.Size = new System.Drawing.Size(621, 454);
                mainLayoutControl.TabIndex = 0;
                mainLayoutControl.Text = "layoutControl1";
                //
                // description1TextEdit
                //
                description1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", lotNumberBindingSource, "Description1", true));
                description1TextEdit.Location = new System.Drawing.Point(270, 49);
                description1TextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                description1TextEdit.Name = "description1TextEdit";
                description1TextEdit.Properties.ReadOnly = true;
                description1TextEdit.Size = new System.Drawing.Size(343, 22);
                description1TextEdit.StyleController = mainLayoutControl;
                description1TextEdit.TabIndex = 14;
                //
                // lotNumberBindingSource
                //
                lotNumberBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.LotNumber);
                //
                // lotNoTextEdit
                //
                lotNoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", lotNumberBindingSource, "LotNo", true));
                lotNoTextEdit.Location = new System.Drawing.Point(532, 10);
                lotNoTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                lotNoTextEdit.Name = "lotNoTextEdit";
                lotNoTextEdit.Properties.ReadOnly = true;
                lotNoTextEdit.Size = new System.Drawing.Size(81, 22);
                lotNoTextEdit.StyleController = mainLayoutControl;
                lotNoTextEdit.TabIndex = 13;
                //
                // lotInactiveCheckEdit
                //
                lotInactiveCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", lotNumberBindingSource, "LotInactive", true));
                lotInactiveCheckEdit.Location = new System.Drawing.Point(9, 424);
                lotInactiveCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                lotInactiveCheckEdit.Name = "lotInactiveCheckEdit";
                lotInactiveCheckEdit.Properties.Caption = "Inactive Lot Number";
                lotInactiveCheckEdit.Size = new System.Drawing.Size(604, 21);
                lotInactiveCheckEdit.StyleController = mainLayoutControl;
                lotInactiveCheckEdit.TabIndex = 12;
                //
                // lotCommentsMemoEdit
                //
                lotCommentsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", lotNumberBindingSource, "LotComments", true));
                lotCommentsMemoEdit.Location = new System.Drawing.Point(115, 169);
                lotCommentsMemoEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                lotCommentsMemoEdit.Name = "lotCommentsMemoEdit";
                lotCommentsMemoEdit.Size = new System.Drawing.Size(498, 238);
                lotCommentsMemoEdit.StyleController = mainLayoutControl;
                lotCommentsMemoEdit.TabIndex = 11;
                //
                // lotLastTransDateDateEdit
                //
                lotLastTransDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", lotNumberBindingSource, "LotLastTransDate", true));
                lotLastTransDateDateEdit.EditValue = null;
                lotLastTransDateDateEdit.Location = new System.Drawing.Point(425, 130);
                lotLastTransDateDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                lotLastTransDateDateEdit.Name = "lotLastTransDateDateEdit";
                lotLastTransDateDateEdit.Properties.ReadOnly = true;
                lotLastTransDateDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
                lotLastTransDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton()});
                lotLastTransDateDateEdit.Size = new System.Drawing.Size(188, 22);
                lotLastTransDateDateEdit.StyleController = mainLayoutControl;
                lotLastTransDateDateEdit.TabIndex = 10;
                //
                // lotCreationDateDateEdit
                //
                lotCreationDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", lotNumberBindingSource, "LotCreationDate", true));
                lotCreationDateDateEdit.EditValue = null;
                lotCreationDateDateEdit.Location = new System.Drawing.Point(425, 91);
                lotCreationDateDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                lotCreationDateDateEdit.Name = "lotCreationDateDateEdit";
                lotCreationDateDateEdit.Properties.ReadOnly = true;
                lotCreationDateDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
                lotCreationDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton()});
                lotCreationDateDateEdit.Size = new System.Drawing.Size(188, 22);
                lotCreationDateDateEdit.StyleController = mainLayoutControl;
                lotCreationDateDateEdit.TabIndex = 9;
                //
                // lotExpirationDateDateEdit
                //
                lotExpirationDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", lotNumberBindingSource, "LotExpirationDate", true));
                lotExpirationDateDateEdit.EditValue = null;
                lotExpirationDateDateEdit.Location = new System.Drawing.Point(115, 130);
                lotExpirationDateDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                lotExpirationDateDateEdit.Name = "lotExpirationDateDateEdit";
                lotExpirationDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
                lotExpirationDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton()});
                lotExpirationDateDateEdit.Size = new System.Drawing.Size(189, 22);
                lotExpirationDateDateEdit.StyleController = mainLayoutControl;
                lotExpirationDateDateEdit.TabIndex = 8;
                //
                // lotTotalQuantitySpinEdit
                //
                lotTotalQuantitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", lotNumberBindingSource, "LotTotalQuantity", true));
                lotTotalQuantitySpinEdit.EditValue = new decimal(new int[] {
                    0,
                    0,
                    0,
                    0});
                lotTotalQuantitySpinEdit.Location = new System.Drawing.Point(98, 60);
                lotTotalQuantitySpinEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                lotTotalQuantitySpinEdit.Name = "lotTotalQuantitySpinEdit";
                lotTotalQuantitySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton(),
                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Recalculate Lot Quantity", null, null, true)});
                lotTotalQuantitySpinEdit.Size = new System.Drawing.Size(75, 20);
                lotTotalQuantitySpinEdit.StyleController = mainLayoutControl;
                lotTotalQuantitySpinEdit.TabIndex = 7;
                lotTotalQuantitySpinEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(lotTotalQuantitySpinEdit_ButtonClick);
                //
                // lotItemNumberPopupGridEdit
                //
                lotItemNumberPopupGridEdit.AutoMinPopupSize = true;
                lotItemNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
                lotItemNumberPopupGridEdit.ColumnNames = null;
                lotItemNumberPopupGridEdit.ColumnProfileKey = "INVENTRY-LOTNUMBERLOOKUP";
                lotItemNumberPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", lotNumberBindingSource, "LotItemNumber", true));
                lotItemNumberPopupGridEdit.DataSource = null;
                lotItemNumberPopupGridEdit.DisplayMember = null;
                lotItemNumberPopupGridEdit.DisplayText = null;
                lotItemNumberPopupGridEdit.EditValue = null;
                lotItemNumberPopupGridEdit.Filter = null;
                lotItemNumberPopupGridEdit.Location = new System.Drawing.Point(115, 49);
                lotItemNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                lotItemNumberPopupGridEdit.Name = "lotItemNumberPopupGridEdit";
                lotItemNumberPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton()});
                lotItemNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
                lotItemNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
                lotItemNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
                lotItemNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                lotItemNumberPopupGridEdit.Size = new System.Drawing.Size(140, 25);
                lotItemNumberPopupGridEdit.StyleController = null;
                lotItemNumberPopupGridEdit.TabIndex = 6;
                lotItemNumberPopupGridEdit.TableName = "INVENTRY";
                lotItemNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                lotItemNumberPopupGridEdit.GetDataEvent += new GetDataEventHandler(lotItemNumberPopupGridEdit_GetDataEvent);
                //
                // lotNumberMemberTextEdit
                //
                lotNumberMemberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", lotNumberBindingSource, "LotNumberMember", true));
                lotNumberMemberTextEdit.Location = new System.Drawing.Point(115, 10);
                lotNumberMemberTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                lotNumberMemberTextEdit.Name = "lotNumberMemberTextEdit";
                lotNumberMemberTextEdit.Size = new System.Drawing.Size(377, 22);
                lotNumberMemberTextEdit.StyleController = mainLayoutControl;
                lotNumberMemberTextEdit.TabIndex = 5;
                //
                // mainLayoutControlGroup
                //
                mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
                mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                    layoutControlItem2,
                    layoutControlItem3,
                    layoutControlItem4,
                    layoutControlItem5,
                    layoutControlItem8,
                    layoutControlItem9,
                    layoutControlItem10,
                    layoutControlItem6,
                    layoutControlItem7,
                    layoutControlItem11,
                    emptySpaceItem1});
                mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
                mainLayoutControlGroup.Name = "mainLayoutControlGroup";
                mainLayoutControlGroup.Size = new System.Drawing.Size(621, 454);
                mainLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
                mainLayoutControlGroup.Text = "mainLayoutControlGroup";
                mainLayoutControlGroup.TextVisible = false;
                //
                // layoutControlItem2
                //
                layoutControlItem2.Control = lotNumberMemberTextEdit;
                layoutControlItem2.CustomizationFormText = "Lot Number:";
                layoutControlItem2.Location = new System.Drawing.Point(0, 0);
                layoutControlItem2.Name = "layoutControlItem2";
                layoutControlItem2.Size = new System.Drawing.Size(498, 39);
                layoutControlItem2.Text = "Lot Number:";
                layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
                layoutControlItem2.TextSize = new System.Drawing.Size(99, 16);
                layoutControlItem2.TextToControlDistance = 7;
                //
                // layoutControlItem3
                //
                layoutControlItem3.Control = lotItemNumberPopupGridEdit;
                layoutControlItem3.CustomizationFormText = "Item Number:";
                layoutControlItem3.Location = new System.Drawing.Point(0, 39);
                layoutControlItem3.Name = "layoutControlItem3";
                layoutControlItem3.Size = new System.Drawing.Size(261, 42);
                layoutControlItem3.Text = "Item Number:";
                layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
                layoutControlItem3.TextSize = new System.Drawing.Size(99, 16);
                layoutControlItem3.TextToControlDistance = 7;
                //
                // layoutControlItem4
                //
                layoutControlItem4.Control = lotTotalQuantitySpinEdit;
                layoutControlItem4.CustomizationFormText = "Quantity:";
                layoutControlItem4.Location = new System.Drawing.Point(0, 81);
                layoutControlItem4.Name = "layoutControlItem4";
                layoutControlItem4.Size = new System.Drawing.Size(200, 39);
                layoutControlItem4.Text = "Quantity:";
                layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
                layoutControlItem4.TextSize = new System.Drawing.Size(99, 16);
                layoutControlItem4.TextToControlDistance = 7;
                //
                // layoutControlItem5
                //
                layoutControlItem5.Control = lotExpirationDateDateEdit;
                layoutControlItem5.CustomizationFormText = "Expiration Date:";
                layoutControlItem5.Location = new System.Drawing.Point(0, 120);
                layoutControlItem5.Name = "layoutControlItem5";
                layoutControlItem5.Size = new System.Drawing.Size(310, 39);
                layoutControlItem5.Text = "Expiration Date:";
                layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Left;
                layoutControlItem5.TextSize = new System.Drawing.Size(99, 16);
                layoutControlItem5.TextToControlDistance = 7;
                //
                // layoutControlItem8
                //
                layoutControlItem8.Control = lotCommentsMemoEdit;
                layoutControlItem8.CustomizationFormText = "Comments:";
                layoutControlItem8.Location = new System.Drawing.Point(0, 159);
                layoutControlItem8.Name = "layoutControlItem8";
                layoutControlItem8.Size = new System.Drawing.Size(619, 255);
                layoutControlItem8.Text = "Comments:";
                layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Left;
                layoutControlItem8.TextSize = new System.Drawing.Size(99, 16);
                layoutControlItem8.TextToControlDistance = 7;
                //
                // layoutControlItem9
                //
                layoutControlItem9.Control = lotInactiveCheckEdit;
                layoutControlItem9.CustomizationFormText = "Lot Inactive:";
                layoutControlItem9.Location = new System.Drawing.Point(0, 414);
                layoutControlItem9.Name = "layoutControlItem9";
                layoutControlItem9.Size = new System.Drawing.Size(619, 38);
                layoutControlItem9.Text = "Lot Inactive:";
                layoutControlItem9.TextLocation = DevExpress.Utils.Locations.Left;
                layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
                layoutControlItem9.TextToControlDistance = 0;
                layoutControlItem9.TextVisible = false;
                //
                // layoutControlItem10
                //
                layoutControlItem10.Control = lotNoTextEdit;
                layoutControlItem10.CustomizationFormText = "No:";
                layoutControlItem10.Location = new System.Drawing.Point(498, 0);
                layoutControlItem10.Name = "layoutControlItem10";
                layoutControlItem10.Size = new System.Drawing.Size(121, 39);
                layoutControlItem10.Text = "No:";
                layoutControlItem10.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
                layoutControlItem10.TextLocation = DevExpress.Utils.Locations.Left;
                layoutControlItem10.TextSize = new System.Drawing.Size(20, 16);
                //
                // layoutControlItem6
                //
                layoutControlItem6.Control = lotCreationDateDateEdit;
                layoutControlItem6.CustomizationFormText = "Date Added:";
                layoutControlItem6.Location = new System.Drawing.Point(310, 81);
                layoutControlItem6.Name = "layoutControlItem6";
                layoutControlItem6.Size = new System.Drawing.Size(309, 39);
                layoutControlItem6.Text = "Date Added:";
                layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Left;
                layoutControlItem6.TextSize = new System.Drawing.Size(99, 16);
                layoutControlItem6.TextToControlDistance = 7;
                //
                // layoutControlItem7
                //
                layoutControlItem7.Control = lotLastTransDateDateEdit;
                layoutControlItem7.CustomizationFormText = "Last Transaction:";
                layoutControlItem7.Location = new System.Drawing.Point(310, 120);
                layoutControlItem7.Name = "layoutControlItem7";
                layoutControlItem7.Size = new System.Drawing.Size(309, 39);
                layoutControlItem7.Text = "Last Transaction:";
                layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Left;
                layoutControlItem7.TextSize = new System.Drawing.Size(99, 16);
                layoutControlItem7.TextToControlDistance = 7;
                //
                // layoutControlItem11
                //
                layoutControlItem11.Control = description1TextEdit;
                layoutControlItem11.CustomizationFormText = "Description1:";
                layoutControlItem11.Location = new System.Drawing.Point(261, 39);
                layoutControlItem11.Name = "layoutControlItem11";
                layoutControlItem11.Size = new System.Drawing.Size(358, 42);
                layoutControlItem11.Text = "Description1:";
                layoutControlItem11.TextLocation = DevExpress.Utils.Locations.Left;
                layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
                layoutControlItem11.TextToControlDistance = 0;
                layoutControlItem11.TextVisible = false;
                //
                // emptySpaceItem1
                //
                emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
                emptySpaceItem1.Location = new System.Drawing.Point(200, 81);
                emptySpaceItem1.Name = "emptySpaceItem1";
                emptySpaceItem1.Size = new System.Drawing.Size(110, 39);
                emptySpaceItem1.Text = "emptySpaceItem1";
                emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
                //
                // LotNumberControl
                //
                AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
                AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                Controls.Add(mainLayoutControl);
                Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
                Name = "LotNumberControl";
                Size = new System.Drawing.Size(621, 454);
                ((System.ComponentModel.ISupportInitialize)(mainLayoutControl)).EndInit();
                mainLayoutControl.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(description1TextEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(lotNumberBindingSource)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(lotNoTextEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(lotInactiveCheckEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(lotCommentsMemoEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(lotLastTransDateDateEdit.Properties.VistaTimeProperties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(lotLastTransDateDateEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(lotCreationDateDateEdit.Properties.VistaTimeProperties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(lotCreationDateDateEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(lotExpirationDateDateEdit.Properties.VistaTimeProperties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(lotExpirationDateDateEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(lotTotalQuantitySpinEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(lotItemNumberPopupGridEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(lotItemNumberPopupGridEdit)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(lotNumberMemberTextEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(mainLayoutControlGroup)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem8)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem9)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem10)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem7)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(layoutControlItem11)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
                ResumeLayout(false);
            }
        }
}
