/*
 * Edits one CycleCountClass object in a DevExpress layout. The constructor builds the editors,
 * then points the binding source at the given object. The ID, number, description and comments
 * editors then read and write its properties, and the number editor is read-only. The error
 * provider reads from the same binding source. The OK, Apply & New and Cancel buttons are public
 * fields, and this control attaches no click handlers to them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Cycle Count Class Editor
    /// </summary>
    public class CycleCountClassEditor : XtraUserControl
    {
        /// <summary>
        /// Owns the binding source and error provider, so disposing it releases both.
        /// </summary>
        private IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        public SimpleButton cancelButton;
        public SimpleButton saveAndNewButton;
        public SimpleButton okButton;
        private MemoEdit commentsMemoEdit;
        /// <summary>
        /// The designer sets this to the CycleCountClass type for design-time field lists, and the
        /// constructor replaces it with the live instance.
        /// </summary>
        private System.Windows.Forms.BindingSource cycleCountClassBindingSource;
        private TextEdit descriptionTextEdit;
        private TextEdit cycleCountClassNoTextEdit;
        private TextEdit cycleCountClassIDTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        /// <summary>
        /// Shows errors from the bound object next to the editors, because its DataSource is the
        /// binding source.
        /// </summary>
        private DXErrorProvider dxErrorProvider1;
        
        /// <summary>
        /// CycleCountClassEditor
        /// </summary>
        public CycleCountClassEditor(CycleCountClass cycleCountClass)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the binding source and sets it to the
            // type.
            cycleCountClassBindingSource.DataSource = cycleCountClass;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, managed components are left alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            cancelButton = new SimpleButton();
            saveAndNewButton = new SimpleButton();
            okButton = new SimpleButton();
            commentsMemoEdit = new MemoEdit();
            cycleCountClassBindingSource = new System.Windows.Forms.BindingSource(components);
            descriptionTextEdit = new TextEdit();
            cycleCountClassNoTextEdit = new TextEdit();
            cycleCountClassIDTextEdit = new TextEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            dxErrorProvider1 = new DXErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)commentsMemoEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cycleCountClassBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)descriptionTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cycleCountClassNoTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cycleCountClassIDTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dxErrorProvider1).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Appearance.DisabledLayoutGroupCaption.ForeColor = SystemColors.GrayText;
            layoutControl1.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            layoutControl1.Appearance.DisabledLayoutItem.ForeColor = SystemColors.GrayText;
            layoutControl1.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            layoutControl1.Controls.Add(cancelButton);
            layoutControl1.Controls.Add(saveAndNewButton);
            layoutControl1.Controls.Add(okButton);
            layoutControl1.Controls.Add(commentsMemoEdit);
            layoutControl1.Controls.Add(descriptionTextEdit);
            layoutControl1.Controls.Add(cycleCountClassNoTextEdit);
            layoutControl1.Controls.Add(cycleCountClassIDTextEdit);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Margin = new Padding(3, 4, 3, 4);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(422, 258);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // cancelButton
            // 
            cancelButton.Location = new Point(152, 227);
            cancelButton.Margin = new Padding(3, 4, 3, 4);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(51, 25);
            cancelButton.StyleController = layoutControl1;
            cancelButton.TabIndex = 11;
            cancelButton.Text = "Cancel";
            // 
            // saveAndNewButton
            // 
            saveAndNewButton.Location = new Point(46, 227);
            saveAndNewButton.Margin = new Padding(3, 4, 3, 4);
            saveAndNewButton.Name = "saveAndNewButton";
            saveAndNewButton.Size = new Size(95, 25);
            saveAndNewButton.StyleController = layoutControl1;
            saveAndNewButton.TabIndex = 10;
            saveAndNewButton.Text = "Apply && New";
            // 
            // okButton
            // 
            okButton.Location = new Point(7, 227);
            okButton.Margin = new Padding(3, 4, 3, 4);
            okButton.Name = "okButton";
            okButton.Size = new Size(28, 25);
            okButton.StyleController = layoutControl1;
            okButton.TabIndex = 9;
            okButton.Text = "Ok";
            // 
            // commentsMemoEdit
            // 
            commentsMemoEdit.DataBindings.Add(new Binding("EditValue", cycleCountClassBindingSource, "Comments", true));
            commentsMemoEdit.Location = new Point(7, 94);
            commentsMemoEdit.Margin = new Padding(3, 4, 3, 4);
            commentsMemoEdit.Name = "commentsMemoEdit";
            commentsMemoEdit.Size = new Size(409, 122);
            commentsMemoEdit.StyleController = layoutControl1;
            commentsMemoEdit.TabIndex = 8;
            // 
            // cycleCountClassBindingSource
            // 
            cycleCountClassBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.CycleCountClass);
            // 
            // descriptionTextEdit
            // 
            descriptionTextEdit.DataBindings.Add(new Binding("EditValue", cycleCountClassBindingSource, "Description", true));
            descriptionTextEdit.Location = new Point(80, 40);
            descriptionTextEdit.Margin = new Padding(3, 4, 3, 4);
            descriptionTextEdit.Name = "descriptionTextEdit";
            descriptionTextEdit.Size = new Size(336, 22);
            descriptionTextEdit.StyleController = layoutControl1;
            descriptionTextEdit.TabIndex = 7;
            // 
            // cycleCountClassNoTextEdit
            // 
            cycleCountClassNoTextEdit.DataBindings.Add(new Binding("EditValue", cycleCountClassBindingSource, "CycleCountClassNo", true));
            cycleCountClassNoTextEdit.Location = new Point(305, 7);
            cycleCountClassNoTextEdit.Margin = new Padding(3, 4, 3, 4);
            cycleCountClassNoTextEdit.Name = "cycleCountClassNoTextEdit";
            cycleCountClassNoTextEdit.Properties.ReadOnly = true;
            cycleCountClassNoTextEdit.Size = new Size(111, 22);
            cycleCountClassNoTextEdit.StyleController = layoutControl1;
            cycleCountClassNoTextEdit.TabIndex = 6;
            // 
            // cycleCountClassIDTextEdit
            // 
            cycleCountClassIDTextEdit.DataBindings.Add(new Binding("EditValue", cycleCountClassBindingSource, "CycleCountClassID", true));
            cycleCountClassIDTextEdit.Location = new Point(80, 7);
            cycleCountClassIDTextEdit.Margin = new Padding(3, 4, 3, 4);
            cycleCountClassIDTextEdit.Name = "cycleCountClassIDTextEdit";
            cycleCountClassIDTextEdit.Size = new Size(187, 22);
            cycleCountClassIDTextEdit.StyleController = layoutControl1;
            cycleCountClassIDTextEdit.TabIndex = 5;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2, layoutControlItem4, layoutControlItem5, layoutControlItem3, layoutControlItem1, layoutControlItem6, layoutControlItem7 });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new Size(422, 258);
            layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Text = "layoutControlGroup1";
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = cycleCountClassIDTextEdit;
            layoutControlItem2.CustomizationFormText = "Cycle Count Class ID:";
            layoutControlItem2.Location = new Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(271, 33);
            layoutControlItem2.Text = "ID:";
            layoutControlItem2.TextLocation = Locations.Left;
            layoutControlItem2.TextSize = new Size(68, 16);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = descriptionTextEdit;
            layoutControlItem4.CustomizationFormText = "Description:";
            layoutControlItem4.Location = new Point(0, 33);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new Size(420, 33);
            layoutControlItem4.Text = "Description:";
            layoutControlItem4.TextLocation = Locations.Left;
            layoutControlItem4.TextSize = new Size(68, 16);
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = commentsMemoEdit;
            layoutControlItem5.CustomizationFormText = "Comments:";
            layoutControlItem5.Location = new Point(0, 66);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new Size(420, 154);
            layoutControlItem5.Text = "Comments:";
            layoutControlItem5.TextLocation = Locations.Top;
            layoutControlItem5.TextSize = new Size(68, 16);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = cycleCountClassNoTextEdit;
            layoutControlItem3.CustomizationFormText = "Cycle Count Class No:";
            layoutControlItem3.Location = new Point(271, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new Size(149, 33);
            layoutControlItem3.Text = "No:";
            layoutControlItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            layoutControlItem3.TextLocation = Locations.Left;
            layoutControlItem3.TextSize = new Size(20, 16);
            layoutControlItem3.TextToControlDistance = 7;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = okButton;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new Point(0, 220);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(39, 36);
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextLocation = Locations.Left;
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = saveAndNewButton;
            layoutControlItem6.CustomizationFormText = "layoutControlItemEnablePM";
            layoutControlItem6.Location = new Point(39, 220);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new Size(106, 36);
            layoutControlItem6.Text = "layoutControlItemEnablePM";
            layoutControlItem6.TextLocation = Locations.Left;
            layoutControlItem6.TextSize = new Size(0, 0);
            layoutControlItem6.TextToControlDistance = 0;
            layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = cancelButton;
            layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            layoutControlItem7.Location = new Point(145, 220);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new Size(275, 36);
            layoutControlItem7.Text = "layoutControlItem7";
            layoutControlItem7.TextLocation = Locations.Left;
            layoutControlItem7.TextSize = new Size(0, 0);
            layoutControlItem7.TextToControlDistance = 0;
            layoutControlItem7.TextVisible = false;
            // 
            // dxErrorProvider1
            // 
            dxErrorProvider1.ContainerControl = this;
            dxErrorProvider1.DataSource = cycleCountClassBindingSource;
            // 
            // CycleCountClassEditor
            // 
            AutoScaleDimensions = new SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl1);
            Margin = new Padding(3, 4, 3, 4);
            Name = "CycleCountClassEditor";
            Size = new Size(422, 258);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)commentsMemoEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cycleCountClassBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)descriptionTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cycleCountClassNoTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cycleCountClassIDTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)dxErrorProvider1).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
