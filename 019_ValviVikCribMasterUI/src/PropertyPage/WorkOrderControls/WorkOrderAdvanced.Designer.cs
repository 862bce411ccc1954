using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.PropertyPage;
using ValviVik.CribMaster.UI.Util;
using Csla.WORMapper;


namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
	partial class WorkOrderAdvanced
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.outputItemNumberPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
			this.wOBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.outputItemDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.partsCribDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.actualQuantitySpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.requestedQuantitySpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.reservationNoPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
			this.partsCribLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.cribBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.wOLocationDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.wOLocationBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.specialInstructionsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.drawingNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.wOLocationIDLookUpEdit = new ValviVik.CribMaster.UI.Controls.WxGridLookUpEdit();
			this.gridLookUpEdit1View = new ValviVik.CribMaster.UI.WxGridView();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
			this.mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.outputItemNumberPopupGridEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.outputItemNumberPopupGridEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wOBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.outputItemDescriptionTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.partsCribDescriptionTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actualQuantitySpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.requestedQuantitySpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reservationNoPopupGridEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reservationNoPopupGridEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.partsCribLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wOLocationDescriptionTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wOLocationBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.specialInstructionsMemoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.drawingNumberTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wOLocationIDLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
			this.SuspendLayout();
			// 
			// mainLayoutControl
			// 
			this.mainLayoutControl.Controls.Add(this.outputItemNumberPopupGridEdit);
			this.mainLayoutControl.Controls.Add(this.outputItemDescriptionTextEdit);
			this.mainLayoutControl.Controls.Add(this.partsCribDescriptionTextEdit);
			this.mainLayoutControl.Controls.Add(this.actualQuantitySpinEdit);
			this.mainLayoutControl.Controls.Add(this.requestedQuantitySpinEdit);
			this.mainLayoutControl.Controls.Add(this.reservationNoPopupGridEdit);
			this.mainLayoutControl.Controls.Add(this.partsCribLookUpEdit);
			this.mainLayoutControl.Controls.Add(this.wOLocationDescriptionTextEdit);
			this.mainLayoutControl.Controls.Add(this.specialInstructionsMemoEdit);
			this.mainLayoutControl.Controls.Add(this.drawingNumberTextEdit);
			this.mainLayoutControl.Controls.Add(this.wOLocationIDLookUpEdit);
			this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControl.Name = "mainLayoutControl";
			this.mainLayoutControl.Root = this.mainLayoutControlGroup;
			this.mainLayoutControl.Size = new System.Drawing.Size(607, 518);
			this.mainLayoutControl.TabIndex = 0;
			this.mainLayoutControl.Text = "layoutControl1";
			// 
			// outputItemNumberPopupGridEdit
			// 
			this.outputItemNumberPopupGridEdit.AutoMinPopupSize = true;
			this.outputItemNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
			this.outputItemNumberPopupGridEdit.ColumnNames = null;
			this.outputItemNumberPopupGridEdit.ColumnProfileKey = "INVENTRY-POPUPGRIDEDIT";
			this.outputItemNumberPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.wOBindingSource, "OutputItemNumber", true));
			this.outputItemNumberPopupGridEdit.DataSource = null;
			this.outputItemNumberPopupGridEdit.DisplayMember = null;
			this.outputItemNumberPopupGridEdit.DisplayText = null;
			this.outputItemNumberPopupGridEdit.EditValue = null;
			this.outputItemNumberPopupGridEdit.Filter = null;
			this.outputItemNumberPopupGridEdit.Location = new System.Drawing.Point(130, 136);
			this.outputItemNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.outputItemNumberPopupGridEdit.Name = "outputItemNumberPopupGridEdit";
			this.outputItemNumberPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.outputItemNumberPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
			this.outputItemNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
			this.outputItemNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
			this.outputItemNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.outputItemNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.outputItemNumberPopupGridEdit.Size = new System.Drawing.Size(120, 20);
			this.outputItemNumberPopupGridEdit.StyleController = null;
			this.outputItemNumberPopupGridEdit.TabIndex = 21;
			this.outputItemNumberPopupGridEdit.TableName = "INVENTRY";
			this.outputItemNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.outputItemNumberPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.outputItemNumberPopupGridEdit_ButtonClick);
			// 
			// wOBindingSource
			// 
			this.wOBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.WO);
			// 
			// outputItemDescriptionTextEdit
			// 
			this.outputItemDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "OutputItemDescription", true));
			this.outputItemDescriptionTextEdit.Location = new System.Drawing.Point(254, 136);
			this.outputItemDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.outputItemDescriptionTextEdit.Name = "outputItemDescriptionTextEdit";
			this.outputItemDescriptionTextEdit.Properties.ReadOnly = true;
			this.outputItemDescriptionTextEdit.Size = new System.Drawing.Size(329, 20);
			this.outputItemDescriptionTextEdit.StyleController = this.mainLayoutControl;
			this.outputItemDescriptionTextEdit.TabIndex = 20;
			// 
			// partsCribDescriptionTextEdit
			// 
			this.partsCribDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "PartsCribDescription", true));
			this.partsCribDescriptionTextEdit.Location = new System.Drawing.Point(417, 12);
			this.partsCribDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.partsCribDescriptionTextEdit.Name = "partsCribDescriptionTextEdit";
			this.partsCribDescriptionTextEdit.Properties.ReadOnly = true;
			this.partsCribDescriptionTextEdit.Size = new System.Drawing.Size(178, 20);
			this.partsCribDescriptionTextEdit.StyleController = this.mainLayoutControl;
			this.partsCribDescriptionTextEdit.TabIndex = 19;
			// 
			// actualQuantitySpinEdit
			// 
			this.actualQuantitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "ActualQuantity", true));
			this.actualQuantitySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.actualQuantitySpinEdit.Location = new System.Drawing.Point(130, 208);
			this.actualQuantitySpinEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.actualQuantitySpinEdit.Name = "actualQuantitySpinEdit";
			this.actualQuantitySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.actualQuantitySpinEdit.Size = new System.Drawing.Size(65, 20);
			this.actualQuantitySpinEdit.StyleController = this.mainLayoutControl;
			this.actualQuantitySpinEdit.TabIndex = 18;
			// 
			// requestedQuantitySpinEdit
			// 
			this.requestedQuantitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "RequestedQuantity", true));
			this.requestedQuantitySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.requestedQuantitySpinEdit.Location = new System.Drawing.Point(130, 184);
			this.requestedQuantitySpinEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.requestedQuantitySpinEdit.Name = "requestedQuantitySpinEdit";
			this.requestedQuantitySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.requestedQuantitySpinEdit.Size = new System.Drawing.Size(65, 20);
			this.requestedQuantitySpinEdit.StyleController = this.mainLayoutControl;
			this.requestedQuantitySpinEdit.TabIndex = 17;
			// 
			// reservationNoPopupGridEdit
			// 
			this.reservationNoPopupGridEdit.AutoMinPopupSize = true;
			this.reservationNoPopupGridEdit.AutoUpdateOnPopupClosed = false;
			this.reservationNoPopupGridEdit.ColumnNames = null;
			this.reservationNoPopupGridEdit.ColumnProfileKey = "RESERVATION-POPUPGRIDEDIT";
			this.reservationNoPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.wOBindingSource, "ReservationNo", true));
			this.reservationNoPopupGridEdit.DataSource = null;
			this.reservationNoPopupGridEdit.DisplayMember = null;
			this.reservationNoPopupGridEdit.DisplayText = null;
			this.reservationNoPopupGridEdit.EditValue = null;
			this.reservationNoPopupGridEdit.Filter = null;
			this.reservationNoPopupGridEdit.Location = new System.Drawing.Point(118, 12);
			this.reservationNoPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.reservationNoPopupGridEdit.Name = "reservationNoPopupGridEdit";
			this.reservationNoPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.reservationNoPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
			this.reservationNoPopupGridEdit.Properties.CloseOnLostFocus = false;
			this.reservationNoPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
			this.reservationNoPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.reservationNoPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.reservationNoPopupGridEdit.Size = new System.Drawing.Size(120, 20);
			this.reservationNoPopupGridEdit.StyleController = null;
			this.reservationNoPopupGridEdit.TabIndex = 16;
			this.reservationNoPopupGridEdit.TableName = "RESERVATION";
			this.reservationNoPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.reservationNoPopupGridEdit.ButtonClick += this.reservationNoPopupGridEdit_ButtonClick;
			// 
			// partsCribLookUpEdit
			// 
			this.partsCribLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "PartsCrib", true));
			this.partsCribLookUpEdit.Location = new System.Drawing.Point(348, 12);
			this.partsCribLookUpEdit.Name = "partsCribLookUpEdit";
			this.partsCribLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Delete)});
			this.partsCribLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                    new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CribMember", "Crib"),
                    new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", 40, "Name")});
			this.partsCribLookUpEdit.Properties.DataSource = this.cribBindingSource;
			this.partsCribLookUpEdit.Properties.DisplayMember = "CribMember";
			this.partsCribLookUpEdit.Properties.NullText = "";
			this.partsCribLookUpEdit.Properties.ValueMember = "CribMember";
			this.partsCribLookUpEdit.Size = new System.Drawing.Size(65, 20);
			this.partsCribLookUpEdit.StyleController = this.mainLayoutControl;
			this.partsCribLookUpEdit.TabIndex = 15;
			this.partsCribLookUpEdit.ButtonClick += this.partsCribLookUpEdit_ButtonClick;
			// 
			// cribBindingSource
			// 
			this.cribBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Crib);
			// 
			// wOLocationDescriptionTextEdit
			// 
			this.wOLocationDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "WOLocationDescription", true));
			this.wOLocationDescriptionTextEdit.Location = new System.Drawing.Point(246, 68);
			this.wOLocationDescriptionTextEdit.Name = "wOLocationDescriptionTextEdit";
			this.wOLocationDescriptionTextEdit.Properties.ReadOnly = true;
			this.wOLocationDescriptionTextEdit.Size = new System.Drawing.Size(337, 20);
			this.wOLocationDescriptionTextEdit.StyleController = this.mainLayoutControl;
			this.wOLocationDescriptionTextEdit.TabIndex = 14;
			// 
			// wOLocationBindingSource
			// 
			this.wOLocationBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.WOLocation);
			// 
			// specialInstructionsMemoEdit
			// 
			this.specialInstructionsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "SpecialInstructions", true));
			this.specialInstructionsMemoEdit.Location = new System.Drawing.Point(130, 232);
			this.specialInstructionsMemoEdit.Name = "specialInstructionsMemoEdit";
			this.specialInstructionsMemoEdit.Size = new System.Drawing.Size(453, 262);
			this.specialInstructionsMemoEdit.StyleController = this.mainLayoutControl;
			this.specialInstructionsMemoEdit.TabIndex = 12;
			// 
			// drawingNumberTextEdit
			// 
			this.drawingNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "DrawingNumber", true));
			this.drawingNumberTextEdit.Location = new System.Drawing.Point(130, 160);
			this.drawingNumberTextEdit.Name = "drawingNumberTextEdit";
			this.drawingNumberTextEdit.Size = new System.Drawing.Size(453, 20);
			this.drawingNumberTextEdit.StyleController = this.mainLayoutControl;
			this.drawingNumberTextEdit.TabIndex = 9;
			// 
			// mainLayoutControlGroup
			// 
			this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
			this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup1,
            this.layoutControlGroup2,
            this.layoutControlItem3,
            this.layoutControlItem11,
            this.layoutControlItem8});
			this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.Size = new System.Drawing.Size(607, 518);
			this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.TextVisible = false;
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "Manufacturing/Grind Order Details";
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlItem9,
            this.emptySpaceItem2,
            this.emptySpaceItem1,
            this.layoutControlItem2,
            this.layoutControlItem7,
            this.layoutControlItem12,
            this.layoutControlItem13});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 92);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(587, 406);
			this.layoutControlGroup1.Text = "Manufacturing/Grind Order Details";
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.drawingNumberTextEdit;
			this.layoutControlItem6.CustomizationFormText = "Drawing Number:";
			this.layoutControlItem6.Location = new System.Drawing.Point(0, 24);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(563, 24);
			this.layoutControlItem6.Text = "Drawing Number:";
			this.layoutControlItem6.TextSize = new System.Drawing.Size(103, 13);
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.specialInstructionsMemoEdit;
			this.layoutControlItem9.CustomizationFormText = "Special Instructions:";
			this.layoutControlItem9.Location = new System.Drawing.Point(0, 96);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(563, 266);
			this.layoutControlItem9.Text = "Special Instructions:";
			this.layoutControlItem9.TextSize = new System.Drawing.Size(103, 13);
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
			this.emptySpaceItem2.Location = new System.Drawing.Point(175, 72);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(388, 24);
			this.emptySpaceItem2.Text = "emptySpaceItem2";
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(175, 48);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(388, 24);
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.requestedQuantitySpinEdit;
			this.layoutControlItem2.CustomizationFormText = "Requested Quantity:";
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 48);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(175, 24);
			this.layoutControlItem2.Text = "Requested Quantity:";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(103, 13);
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.actualQuantitySpinEdit;
			this.layoutControlItem7.CustomizationFormText = "Actual Quantity:";
			this.layoutControlItem7.Location = new System.Drawing.Point(0, 72);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(175, 24);
			this.layoutControlItem7.Text = "Actual Quantity:";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(103, 13);
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.outputItemDescriptionTextEdit;
			this.layoutControlItem12.CustomizationFormText = "Output Item Description:";
			this.layoutControlItem12.Location = new System.Drawing.Point(230, 0);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(333, 24);
			this.layoutControlItem12.Text = "Output Item Description:";
			this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem12.TextToControlDistance = 0;
			this.layoutControlItem12.TextVisible = false;
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.outputItemNumberPopupGridEdit;
			this.layoutControlItem13.CustomizationFormText = "Output Item Number:";
			this.layoutControlItem13.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(230, 24);
			this.layoutControlItem13.Text = "Output Item Number:";
			this.layoutControlItem13.TextSize = new System.Drawing.Size(103, 13);
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.CustomizationFormText = "Current Location";
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem10});
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 24);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Size = new System.Drawing.Size(587, 68);
			this.layoutControlGroup2.Text = "Current Location";
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.wOLocationIDLookUpEdit;
			this.layoutControlItem4.CustomizationFormText = "Location ID";
			this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(222, 24);
			this.layoutControlItem4.Text = "Location ID";
			this.layoutControlItem4.TextSize = new System.Drawing.Size(103, 13);
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.wOLocationDescriptionTextEdit;
			this.layoutControlItem10.CustomizationFormText = "WOLocation Description:";
			this.layoutControlItem10.Location = new System.Drawing.Point(222, 0);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(341, 24);
			this.layoutControlItem10.Text = "WOLocation Description:";
			this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem10.TextToControlDistance = 0;
			this.layoutControlItem10.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.partsCribLookUpEdit;
			this.layoutControlItem3.CustomizationFormText = "Parts Crib:";
			this.layoutControlItem3.Location = new System.Drawing.Point(230, 0);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(175, 24);
			this.layoutControlItem3.Text = "Overrride Parts Crib:";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(103, 13);
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.reservationNoPopupGridEdit;
			this.layoutControlItem11.CustomizationFormText = "Reservation No:";
			this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new System.Drawing.Size(230, 24);
			this.layoutControlItem11.Text = "Reservation No:";
			this.layoutControlItem11.TextSize = new System.Drawing.Size(103, 13);
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.partsCribDescriptionTextEdit;
			this.layoutControlItem8.CustomizationFormText = "Parts Crib Description:";
			this.layoutControlItem8.Location = new System.Drawing.Point(405, 0);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(182, 24);
			this.layoutControlItem8.Text = "Parts Crib Description:";
			this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem8.TextToControlDistance = 0;
			this.layoutControlItem8.TextVisible = false;
			// 
			// wOLocationIDLookUpEdit
			// 
			this.wOLocationIDLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.wOBindingSource, "WOLocationID", true));
			this.wOLocationIDLookUpEdit.Location = new System.Drawing.Point(130, 68);
			this.wOLocationIDLookUpEdit.Name = "wOLocationIDLookUpEdit";
			this.wOLocationIDLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.wOLocationIDLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.wOLocationIDLookUpEdit.Properties.DataSource = this.wOLocationBindingSource;
			this.wOLocationIDLookUpEdit.Properties.DisplayMember = "WOLocationId";
			this.wOLocationIDLookUpEdit.Properties.NullText = "";
			this.wOLocationIDLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.wOLocationIDLookUpEdit.Properties.ValueMember = "WOLocationId";
			this.wOLocationIDLookUpEdit.Properties.View = this.gridLookUpEdit1View;
			this.wOLocationIDLookUpEdit.Size = new System.Drawing.Size(112, 20);
			this.wOLocationIDLookUpEdit.StyleController = this.mainLayoutControl;
			this.wOLocationIDLookUpEdit.ButtonClick += new ButtonPressedEventHandler(wOLocationIDLookUpEdit_ButtonClick);
			this.wOLocationIDLookUpEdit.TabIndex = 13;
			this.wOLocationIDLookUpEdit.TabStop = false;
			// 
			// gridLookUpEdit1View
			// 
			this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
			this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
			// 
			// WorkOrderAdvanced
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutControl);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "WorkOrderAdvanced";
			this.Size = new System.Drawing.Size(607, 518);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
			this.mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.outputItemNumberPopupGridEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.outputItemNumberPopupGridEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wOBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.outputItemDescriptionTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.partsCribDescriptionTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.actualQuantitySpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.requestedQuantitySpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reservationNoPopupGridEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reservationNoPopupGridEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.partsCribLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wOLocationDescriptionTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wOLocationBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.specialInstructionsMemoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.drawingNumberTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wOLocationIDLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		private System.Windows.Forms.BindingSource wOBindingSource;
		private DevExpress.XtraEditors.MemoEdit specialInstructionsMemoEdit;
		private DevExpress.XtraEditors.TextEdit drawingNumberTextEdit;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraEditors.TextEdit wOLocationDescriptionTextEdit;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraEditors.LookUpEdit partsCribLookUpEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private System.Windows.Forms.BindingSource wOLocationBindingSource;
		private System.Windows.Forms.BindingSource cribBindingSource;
		private PopupGridEdit reservationNoPopupGridEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraEditors.SpinEdit actualQuantitySpinEdit;
		private DevExpress.XtraEditors.SpinEdit requestedQuantitySpinEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraEditors.TextEdit partsCribDescriptionTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private PopupGridEdit outputItemNumberPopupGridEdit;
		private DevExpress.XtraEditors.TextEdit outputItemDescriptionTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private WxGridLookUpEdit wOLocationIDLookUpEdit;
		private WxGridView gridLookUpEdit1View;
	}
}
