/*
 * A DevExpress layout control that asks the user to confirm deleting a transfer. Read-only edits
 * show fields of the bound TransferDeleter's TransferRequest, and a lookup edit writes the chosen
 * reason code to its ReasonCode. PrebindControls fills the lookup from the TransReason cache.
 * UpdateBindingSource or SetCurrentObject then point the shared transferDeleterBindingSource at
 * the current object. Until one of them runs, that source holds only the TransferDeleter type, so
 * the bindings have a schema but no data.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.UI.Controls
{
    public class ConfirmTransferDeletionControl : DelayedBindingControl
    {
        /// <summary>
        /// Creates an instance.
        /// </summary>
        public ConfirmTransferDeletionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Occurs after the screen has been created.
        /// </summary>
        protected override void PrebindControls()
        {
            // The lookup's columns and ValueMember read TransReasonCode and
            // TransReasonDescription, so every cached list item must expose those properties.
            reasonCodelookUpEdit.Properties.DataSource = TransReason.ReasonCodeCache.GetList();
        }

        /// <summary>
        /// Updates the binding source that this screen is bound to.
        /// </summary>
        /// <param name="src"></param>
        protected override void UpdateBindingSource(BindingSource src)
        {
            // If src.Current is null or not a TransferDeleter, the cast yields null and the local
            // binding source keeps its previous data source.
            TransferDeleter item = src.Current as TransferDeleter;
            if (item != null)
            {
                SetCurrentObject(item);
            }

            if (src.Current is TransferDeleter)
            {
                transferDeleterBindingSource.DataSource = src.Current as TransferDeleter;
            }
        }

        /// <summary>
        /// Replaces the binding source's data source outright, including the design-time type, so
        /// every bound edit refreshes from this object.
        /// </summary>
        internal void SetCurrentObject(TransferDeleter current)
        {
            transferDeleterBindingSource.DataSource = current;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the binding source, so it is released only on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LayoutControl mainLayoutControl;
        private LayoutControlGroup mainLayoutControlGroup;
        private TextEdit itemNumberTextEdit;
        /// <summary>
        /// Bindings use nested paths such as TransferRequest.Quantity, so TransferRequest must be
        /// non-null for those edits to show values.
        /// </summary>
        private BindingSource transferDeleterBindingSource;
        private LayoutControlItem layoutControlItem2;
        private TextEdit cribBinToTextEdit;
        private TextEdit cribBinFromTextEdit;
        private TextEdit description1TextEdit;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem6;
        private TextEdit quantityTextEdit;
        private TextEdit whyTextEdit;
        private LayoutControlItem layoutControlItem7;
        private LayoutControlItem layoutControlItem8;
        private EmptySpaceItem emptySpaceItem1;
        private EmptySpaceItem emptySpaceItem2;
        private EmptySpaceItem emptySpaceItem3;
        private EmptySpaceItem emptySpaceItem5;
        private LabelControl labelControl1;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        /// <summary>
        /// AllowNullInput is off, so the editor does not let the user clear a chosen reason back to
        /// null, and an unset value shows blank through NullText.
        /// </summary>
        private LookUpEdit reasonCodelookUpEdit;
        private LayoutControlItem layoutControlItem9;
        private TextEdit counterTextEdit;
        private LayoutControlItem layoutControlItem10;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new global::System.ComponentModel.Container();
            mainLayoutControl = new global::DevExpress.XtraLayout.LayoutControl();
            counterTextEdit = new global::DevExpress.XtraEditors.TextEdit();
            transferDeleterBindingSource = new global::System.Windows.Forms.BindingSource(components);
            reasonCodelookUpEdit = new global::DevExpress.XtraEditors.LookUpEdit();
            labelControl1 = new global::DevExpress.XtraEditors.LabelControl();
            quantityTextEdit = new global::DevExpress.XtraEditors.TextEdit();
            whyTextEdit = new global::DevExpress.XtraEditors.TextEdit();
            cribBinToTextEdit = new global::DevExpress.XtraEditors.TextEdit();
            cribBinFromTextEdit = new global::DevExpress.XtraEditors.TextEdit();
            description1TextEdit = new global::DevExpress.XtraEditors.TextEdit();
            itemNumberTextEdit = new global::DevExpress.XtraEditors.TextEdit();
            mainLayoutControlGroup = new global::DevExpress.XtraLayout.LayoutControlGroup();
            emptySpaceItem5 = new global::DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlGroup1 = new global::DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem2 = new global::DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new global::DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new global::DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new global::DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem6 = new global::DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem3 = new global::DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem8 = new global::DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new global::DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem10 = new global::DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new global::DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem1 = new global::DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem9 = new global::DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControl)).BeginInit();
            mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(counterTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(transferDeleterBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(reasonCodelookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(quantityTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(whyTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cribBinToTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cribBinFromTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(description1TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemNumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem9)).BeginInit();
            SuspendLayout();
            // 
            // mainLayoutControl
            // 
            mainLayoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = global::System.Drawing.SystemColors.GrayText;
            mainLayoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            mainLayoutControl.Appearance.DisabledLayoutItem.ForeColor = global::System.Drawing.SystemColors.GrayText;
            mainLayoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            mainLayoutControl.Controls.Add(counterTextEdit);
            mainLayoutControl.Controls.Add(reasonCodelookUpEdit);
            mainLayoutControl.Controls.Add(labelControl1);
            mainLayoutControl.Controls.Add(quantityTextEdit);
            mainLayoutControl.Controls.Add(whyTextEdit);
            mainLayoutControl.Controls.Add(cribBinToTextEdit);
            mainLayoutControl.Controls.Add(cribBinFromTextEdit);
            mainLayoutControl.Controls.Add(description1TextEdit);
            mainLayoutControl.Controls.Add(itemNumberTextEdit);
            mainLayoutControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            mainLayoutControl.Location = new global::System.Drawing.Point(0, 0);
            mainLayoutControl.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            mainLayoutControl.Name = "mainLayoutControl";
            mainLayoutControl.Root = mainLayoutControlGroup;
            mainLayoutControl.Size = new global::System.Drawing.Size(626, 330);
            mainLayoutControl.TabIndex = 0;
            mainLayoutControl.Text = "layoutControl1";
            // 
            // counterTextEdit
            // 
            counterTextEdit.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", transferDeleterBindingSource, "TransferRequest.Counter", true));
            counterTextEdit.Location = new global::System.Drawing.Point(491, 90);
            counterTextEdit.Name = "counterTextEdit";
            counterTextEdit.Properties.ReadOnly = true;
            counterTextEdit.Size = new global::System.Drawing.Size(126, 22);
            counterTextEdit.StyleController = mainLayoutControl;
            counterTextEdit.TabIndex = 26;
            // 
            // transferDeleterBindingSource
            // 
            transferDeleterBindingSource.DataSource = typeof(global::ValviVik.CribMaster.BOL.Managers.TransferDeleter);
            // 
            // reasonCodelookUpEdit
            // 
            reasonCodelookUpEdit.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", transferDeleterBindingSource, "ReasonCode", true));
            reasonCodelookUpEdit.Location = new global::System.Drawing.Point(92, 34);
            reasonCodelookUpEdit.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            reasonCodelookUpEdit.Name = "reasonCodelookUpEdit";
            reasonCodelookUpEdit.Properties.AllowNullInput = global::DevExpress.Utils.DefaultBoolean.False;
            reasonCodelookUpEdit.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            reasonCodelookUpEdit.Properties.Columns.AddRange(new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransReasonCode", "Code"),
            new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransReasonDescription", "Description")});
            reasonCodelookUpEdit.Properties.NullText = "";
            reasonCodelookUpEdit.Properties.ValueMember = "TransReasonCode";
            reasonCodelookUpEdit.Size = new global::System.Drawing.Size(243, 22);
            reasonCodelookUpEdit.StyleController = mainLayoutControl;
            reasonCodelookUpEdit.TabIndex = 25;
            // 
            // labelControl1
            // 
            labelControl1.Location = new global::System.Drawing.Point(7, 7);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new global::System.Drawing.Size(296, 16);
            labelControl1.StyleController = mainLayoutControl;
            labelControl1.TabIndex = 12;
            labelControl1.Text = "Please confirm the deletion of the indicated transfer";
            // 
            // quantityTextEdit
            // 
            quantityTextEdit.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", transferDeleterBindingSource, "TransferRequest.Quantity", true));
            quantityTextEdit.Location = new global::System.Drawing.Point(95, 255);
            quantityTextEdit.Name = "quantityTextEdit";
            quantityTextEdit.Properties.ReadOnly = true;
            quantityTextEdit.Size = new global::System.Drawing.Size(522, 22);
            quantityTextEdit.StyleController = mainLayoutControl;
            quantityTextEdit.TabIndex = 11;
            // 
            // whyTextEdit
            // 
            whyTextEdit.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", transferDeleterBindingSource, "TransferRequest.Why", true));
            whyTextEdit.Location = new global::System.Drawing.Point(95, 222);
            whyTextEdit.Name = "whyTextEdit";
            whyTextEdit.Properties.ReadOnly = true;
            whyTextEdit.Size = new global::System.Drawing.Size(522, 22);
            whyTextEdit.StyleController = mainLayoutControl;
            whyTextEdit.TabIndex = 10;
            // 
            // cribBinToTextEdit
            // 
            cribBinToTextEdit.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", transferDeleterBindingSource, "TransferRequest.CribBinTo", true));
            cribBinToTextEdit.Location = new global::System.Drawing.Point(95, 189);
            cribBinToTextEdit.Name = "cribBinToTextEdit";
            cribBinToTextEdit.Properties.ReadOnly = true;
            cribBinToTextEdit.Size = new global::System.Drawing.Size(214, 22);
            cribBinToTextEdit.StyleController = mainLayoutControl;
            cribBinToTextEdit.TabIndex = 9;
            // 
            // cribBinFromTextEdit
            // 
            cribBinFromTextEdit.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", transferDeleterBindingSource, "TransferRequest.CribBinFrom", true));
            cribBinFromTextEdit.Location = new global::System.Drawing.Point(95, 156);
            cribBinFromTextEdit.Name = "cribBinFromTextEdit";
            cribBinFromTextEdit.Properties.ReadOnly = true;
            cribBinFromTextEdit.Size = new global::System.Drawing.Size(214, 22);
            cribBinFromTextEdit.StyleController = mainLayoutControl;
            cribBinFromTextEdit.TabIndex = 8;
            // 
            // description1TextEdit
            // 
            description1TextEdit.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", transferDeleterBindingSource, "TransferRequest.Description1", true));
            description1TextEdit.Location = new global::System.Drawing.Point(95, 123);
            description1TextEdit.Name = "description1TextEdit";
            description1TextEdit.Properties.ReadOnly = true;
            description1TextEdit.Size = new global::System.Drawing.Size(522, 22);
            description1TextEdit.StyleController = mainLayoutControl;
            description1TextEdit.TabIndex = 7;
            // 
            // itemNumberTextEdit
            // 
            itemNumberTextEdit.DataBindings.Add(new global::System.Windows.Forms.Binding("EditValue", transferDeleterBindingSource, "TransferRequest.ItemNumber", true));
            itemNumberTextEdit.Location = new global::System.Drawing.Point(95, 90);
            itemNumberTextEdit.Name = "itemNumberTextEdit";
            itemNumberTextEdit.Properties.ReadOnly = true;
            itemNumberTextEdit.Size = new global::System.Drawing.Size(170, 22);
            itemNumberTextEdit.StyleController = mainLayoutControl;
            itemNumberTextEdit.TabIndex = 5;
            // 
            // mainLayoutControlGroup
            // 
            mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            mainLayoutControlGroup.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            emptySpaceItem5,
            layoutControlGroup1,
            layoutControlItem1,
            layoutControlItem9});
            mainLayoutControlGroup.Location = new global::System.Drawing.Point(0, 0);
            mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            mainLayoutControlGroup.Size = new global::System.Drawing.Size(626, 330);
            mainLayoutControlGroup.Spacing = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            mainLayoutControlGroup.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            emptySpaceItem5.Location = new global::System.Drawing.Point(339, 27);
            emptySpaceItem5.Name = "emptySpaceItem5";
            emptySpaceItem5.Size = new global::System.Drawing.Size(285, 33);
            emptySpaceItem5.Text = "emptySpaceItem5";
            emptySpaceItem5.TextSize = new global::System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "Transfer Details";
            layoutControlGroup1.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem2,
            layoutControlItem4,
            layoutControlItem5,
            emptySpaceItem2,
            layoutControlItem6,
            emptySpaceItem3,
            layoutControlItem8,
            layoutControlItem7,
            layoutControlItem10,
            emptySpaceItem1});
            layoutControlGroup1.Location = new global::System.Drawing.Point(0, 60);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new global::System.Drawing.Size(624, 268);
            layoutControlGroup1.Text = "Transfer Details";
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = itemNumberTextEdit;
            layoutControlItem2.CustomizationFormText = "Item Number:";
            layoutControlItem2.Location = new global::System.Drawing.Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new global::System.Drawing.Size(266, 33);
            layoutControlItem2.Text = "Item Number:";
            layoutControlItem2.TextLocation = global::DevExpress.Utils.Locations.Left;
            layoutControlItem2.TextSize = new global::System.Drawing.Size(80, 16);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = description1TextEdit;
            layoutControlItem4.CustomizationFormText = "Description1:";
            layoutControlItem4.Location = new global::System.Drawing.Point(0, 33);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new global::System.Drawing.Size(618, 33);
            layoutControlItem4.Text = "Description1:";
            layoutControlItem4.TextLocation = global::DevExpress.Utils.Locations.Left;
            layoutControlItem4.TextSize = new global::System.Drawing.Size(80, 16);
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = cribBinFromTextEdit;
            layoutControlItem5.CustomizationFormText = "From Bin:";
            layoutControlItem5.Location = new global::System.Drawing.Point(0, 66);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new global::System.Drawing.Size(310, 33);
            layoutControlItem5.Text = "From Bin:";
            layoutControlItem5.TextLocation = global::DevExpress.Utils.Locations.Left;
            layoutControlItem5.TextSize = new global::System.Drawing.Size(80, 16);
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            emptySpaceItem2.Location = new global::System.Drawing.Point(310, 66);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new global::System.Drawing.Size(308, 33);
            emptySpaceItem2.Text = "emptySpaceItem2";
            emptySpaceItem2.TextSize = new global::System.Drawing.Size(0, 0);
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = cribBinToTextEdit;
            layoutControlItem6.CustomizationFormText = "To Bin:";
            layoutControlItem6.Location = new global::System.Drawing.Point(0, 99);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new global::System.Drawing.Size(310, 33);
            layoutControlItem6.Text = "To Bin:";
            layoutControlItem6.TextLocation = global::DevExpress.Utils.Locations.Left;
            layoutControlItem6.TextSize = new global::System.Drawing.Size(80, 16);
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            emptySpaceItem3.Location = new global::System.Drawing.Point(310, 99);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new global::System.Drawing.Size(308, 33);
            emptySpaceItem3.Text = "emptySpaceItem3";
            emptySpaceItem3.TextSize = new global::System.Drawing.Size(0, 0);
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = quantityTextEdit;
            layoutControlItem8.CustomizationFormText = "Quantity:";
            layoutControlItem8.Location = new global::System.Drawing.Point(0, 165);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new global::System.Drawing.Size(618, 77);
            layoutControlItem8.Text = "Quantity:";
            layoutControlItem8.TextLocation = global::DevExpress.Utils.Locations.Left;
            layoutControlItem8.TextSize = new global::System.Drawing.Size(80, 16);
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = whyTextEdit;
            layoutControlItem7.CustomizationFormText = "Comments:";
            layoutControlItem7.Location = new global::System.Drawing.Point(0, 132);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new global::System.Drawing.Size(618, 33);
            layoutControlItem7.Text = "Comments:";
            layoutControlItem7.TextLocation = global::DevExpress.Utils.Locations.Left;
            layoutControlItem7.TextSize = new global::System.Drawing.Size(80, 16);
            // 
            // layoutControlItem10
            // 
            layoutControlItem10.Control = counterTextEdit;
            layoutControlItem10.CustomizationFormText = "No.:";
            layoutControlItem10.Location = new global::System.Drawing.Point(452, 0);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Size = new global::System.Drawing.Size(166, 33);
            layoutControlItem10.Text = "No.:";
            layoutControlItem10.TextAlignMode = global::DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem10.TextLocation = global::DevExpress.Utils.Locations.Left;
            layoutControlItem10.TextSize = new global::System.Drawing.Size(24, 16);
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new global::System.Drawing.Point(266, 0);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new global::System.Drawing.Size(186, 33);
            emptySpaceItem1.Text = "emptySpaceItem1";
            emptySpaceItem1.TextSize = new global::System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = labelControl1;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new global::System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new global::System.Drawing.Size(624, 27);
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextLocation = global::DevExpress.Utils.Locations.Left;
            layoutControlItem1.TextSize = new global::System.Drawing.Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = reasonCodelookUpEdit;
            layoutControlItem9.CustomizationFormText = "Reason Code:";
            layoutControlItem9.Location = new global::System.Drawing.Point(0, 27);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new global::System.Drawing.Size(339, 33);
            layoutControlItem9.Text = "Reason Code:";
            layoutControlItem9.TextLocation = global::DevExpress.Utils.Locations.Left;
            layoutControlItem9.TextSize = new global::System.Drawing.Size(80, 16);
            // 
            // ConfirmTransferDeletionControl
            // 
            AutoScaleDimensions = new global::System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(mainLayoutControl);
            Margin = new global::System.Windows.Forms.Padding(3, 5, 3, 5);
            Name = "ConfirmTransferDeletionControl";
            Size = new global::System.Drawing.Size(626, 330);
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControl)).EndInit();
            mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(counterTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(transferDeleterBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(reasonCodelookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(quantityTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(whyTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cribBinToTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cribBinFromTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(description1TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemNumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem9)).EndInit();
            ResumeLayout(false);

        }
        #endregion
    }
}
