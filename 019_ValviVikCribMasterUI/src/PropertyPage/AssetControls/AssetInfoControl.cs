/*
 * Shows one asset's fields in an editable form and binds them to the asset picked from an outer
 * binding source. UpdateBindingSource takes that source's current item and reads the asset from
 * it, either directly or through ILinkToAsset. It points assetBindingSource and the custom fields
 * panel at that asset, then calls CheckAssetType. CheckAssetType sets which editors are read-only
 * from the asset's AssetTypeNo. PrebindControls hides the custom fields panel when no custom
 * fields are defined for "ASSET".
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.AssetControls
{
	public class AssetInfoControl : ValviVik.CribMaster.UI.Controls.DelayedBindingControl 
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private System.Windows.Forms.BindingSource assetBindingSource;
		private DevExpress.XtraEditors.TextEdit assetModelNumberTextEdit;
		private DevExpress.XtraEditors.DateEdit assetWarrantyDateDateEdit;
		private DevExpress.XtraEditors.TextEdit assetManufacturerTextEdit;
		private DevExpress.XtraEditors.DateEdit assetDateInServiceDateEdit;
		private DevExpress.XtraEditors.TextEdit assetSerialNumberTextEdit;
		private DevExpress.XtraEditors.TextEdit assetLocationTextEdit;
		private DevExpress.XtraEditors.TextEdit assetDescriptionTextEdit;
		private DevExpress.XtraEditors.TextEdit assetNoTextEdit;
		private DevExpress.XtraEditors.TextEdit assetIDTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private ValviVik.CribMaster.UI.Controls.CustomFieldsPanel customFieldsPanel1;
		private DevExpress.XtraEditors.MemoEdit lockOutTagOutMemoEdit;
		private DevExpress.XtraEditors.CheckEdit assetInactiveCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
		private DevExpress.XtraEditors.SpinEdit assetMeterRunUnitsNullableTextEdit;
		private DevExpress.XtraEditors.SpinEdit assetMaxRunUnitsNullableTextEdit;
		private DevExpress.XtraEditors.SpinEdit assetRunUnitsNullableTextEdit;

		public AssetInfoControl()
		{
			InitializeComponent();
		}

		protected override void PrebindControls()
		{
			IList cflist = ContextHelper.CustomFieldManager.GetFieldList("ASSET");

			// A null or empty list sets the panel's layout item to Never. Otherwise the item keeps
			// its designer visibility.
			if (cflist == null || cflist.Count == 0)
				layoutControl1.GetItemByControl(customFieldsPanel1).Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;


		}

		protected override void UpdateBindingSource(BindingSource src)
		{
			Asset a;

			// An ILinkToAsset item is unwrapped through AssetObject. Any other item that is not an
			// Asset gives null through the as cast.
			if (src.Current is ILinkToAsset)
				a = ((ILinkToAsset)src.Current).AssetObject;
			else
				a = src.Current as Asset;

			// A null asset clears both data sources so no earlier asset stays bound.
			if (a != null)
			{
				assetBindingSource.DataSource = a;
				customFieldsPanel1.DataSource = a;
			}
			else
			{
				// Binding to the type gives the source no item but keeps the editors' property
				// bindings valid.
				assetBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Asset);
				customFieldsPanel1.DataSource = null;
			}

			// This runs even when no asset was found; no Asset is then current, so the read-only
			// state is left as it was.
			CheckAssetType();
		}

		private void CheckAssetType()
		{
			Asset a = assetBindingSource.Current as Asset;

			if (a != null)
			{
				// A null AssetTypeNo counts as 0. For example, null or 0 leaves ID and description
				// editable, while 3 or 7 makes them read-only.
				bool isLocal = (a.AssetTypeNo ?? 0) == 0;

				this.assetIDTextEdit.Properties.ReadOnly =
					this.assetDescriptionTextEdit.Properties.ReadOnly = !isLocal;

				// isLocal is reused for a second test, which is true for every type except 7. Type
				// 7 makes manufacturer, serial number, date in service and model number read-only,
				// and ID and description too, since 7 is not 0. Type 0 leaves all six editable.
				isLocal = !((a.AssetTypeNo ?? 0) == 7);

				this.assetManufacturerTextEdit.Properties.ReadOnly =
					this.assetSerialNumberTextEdit.Properties.ReadOnly =
					this.assetDateInServiceDateEdit.Properties.ReadOnly =
					this.assetModelNumberTextEdit.Properties.ReadOnly = !isLocal;
			}
		}

		/// <summary>
		/// components owns assetBindingSource, because the designer creates it with
		/// this.components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Each editor binds EditValue to a same-named Asset property with formatting on. The
		/// AssetNo editor is always read-only. Of the three spin editors, only the max run units
		/// one accepts null input.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.customFieldsPanel1 = new ValviVik.CribMaster.UI.Controls.CustomFieldsPanel();
			this.lockOutTagOutMemoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.assetBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.assetInactiveCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.assetModelNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.assetWarrantyDateDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.assetManufacturerTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.assetDateInServiceDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.assetSerialNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.assetLocationTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.assetDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.assetNoTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.assetIDTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.assetMeterRunUnitsNullableTextEdit = new DevExpress.XtraEditors.SpinEdit();
			this.assetMaxRunUnitsNullableTextEdit = new DevExpress.XtraEditors.SpinEdit();
			this.assetRunUnitsNullableTextEdit = new DevExpress.XtraEditors.SpinEdit();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lockOutTagOutMemoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetInactiveCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetModelNumberTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetWarrantyDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetWarrantyDateDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetManufacturerTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetDateInServiceDateEdit.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetDateInServiceDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetSerialNumberTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetLocationTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetDescriptionTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetNoTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetIDTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetMeterRunUnitsNullableTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetMaxRunUnitsNullableTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assetRunUnitsNullableTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl1
			// 
			this.layoutControl1.Controls.Add(this.customFieldsPanel1);
			this.layoutControl1.Controls.Add(this.lockOutTagOutMemoEdit);
			this.layoutControl1.Controls.Add(this.assetInactiveCheckEdit);
			this.layoutControl1.Controls.Add(this.assetModelNumberTextEdit);
			this.layoutControl1.Controls.Add(this.assetWarrantyDateDateEdit);
			this.layoutControl1.Controls.Add(this.assetManufacturerTextEdit);
			this.layoutControl1.Controls.Add(this.assetDateInServiceDateEdit);
			this.layoutControl1.Controls.Add(this.assetSerialNumberTextEdit);
			this.layoutControl1.Controls.Add(this.assetLocationTextEdit);
			this.layoutControl1.Controls.Add(this.assetDescriptionTextEdit);
			this.layoutControl1.Controls.Add(this.assetNoTextEdit);
			this.layoutControl1.Controls.Add(this.assetIDTextEdit);
			this.layoutControl1.Controls.Add(this.assetMeterRunUnitsNullableTextEdit);
			this.layoutControl1.Controls.Add(this.assetMaxRunUnitsNullableTextEdit);
			this.layoutControl1.Controls.Add(this.assetRunUnitsNullableTextEdit);
			this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl1.Location = new System.Drawing.Point(0, 0);
			this.layoutControl1.Margin = new System.Windows.Forms.Padding(4);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new System.Drawing.Size(590, 522);
			this.layoutControl1.TabIndex = 0;
			this.layoutControl1.Text = "layoutControl1";
			// 
			// customFieldsPanel1
			// 
			this.customFieldsPanel1.AutoUpdateDatasource = true;
			this.customFieldsPanel1.DataSource = null;
			this.customFieldsPanel1.Location = new System.Drawing.Point(12, 364);
			this.customFieldsPanel1.MainLayoutControl = null;
			this.customFieldsPanel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.customFieldsPanel1.Name = "customFieldsPanel1";
			this.customFieldsPanel1.Size = new System.Drawing.Size(566, 146);
			this.customFieldsPanel1.TabIndex = 17;
			this.customFieldsPanel1.TableName = null;
			this.customFieldsPanel1.VisibilityIndex = 0;
			// 
			// lockOutTagOutMemoEdit
			// 
			this.lockOutTagOutMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.assetBindingSource, "LockOutTagOut", true));
			this.lockOutTagOutMemoEdit.Location = new System.Drawing.Point(12, 241);
			this.lockOutTagOutMemoEdit.Margin = new System.Windows.Forms.Padding(4);
			this.lockOutTagOutMemoEdit.Name = "lockOutTagOutMemoEdit";
			this.lockOutTagOutMemoEdit.Size = new System.Drawing.Size(566, 119);
			this.lockOutTagOutMemoEdit.StyleController = this.layoutControl1;
			this.lockOutTagOutMemoEdit.TabIndex = 16;
			// 
			// assetBindingSource
			// 
			this.assetBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Asset);
			// 
			// assetInactiveCheckEdit
			// 
			this.assetInactiveCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.assetBindingSource, "AssetInactive", true));
			this.assetInactiveCheckEdit.Location = new System.Drawing.Point(12, 194);
			this.assetInactiveCheckEdit.Margin = new System.Windows.Forms.Padding(4);
			this.assetInactiveCheckEdit.Name = "assetInactiveCheckEdit";
			this.assetInactiveCheckEdit.Properties.Caption = "&Remove from active asset list";
			this.assetInactiveCheckEdit.Size = new System.Drawing.Size(281, 21);
			this.assetInactiveCheckEdit.StyleController = this.layoutControl1;
			this.assetInactiveCheckEdit.TabIndex = 15;
			// 
			// assetModelNumberTextEdit
			// 
			this.assetModelNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.assetBindingSource, "AssetModelNumber", true));
			this.assetModelNumberTextEdit.Location = new System.Drawing.Point(124, 142);
			this.assetModelNumberTextEdit.Margin = new System.Windows.Forms.Padding(4);
			this.assetModelNumberTextEdit.Name = "assetModelNumberTextEdit";
			this.assetModelNumberTextEdit.Size = new System.Drawing.Size(169, 22);
			this.assetModelNumberTextEdit.StyleController = this.layoutControl1;
			this.assetModelNumberTextEdit.TabIndex = 13;
			// 
			// assetWarrantyDateDateEdit
			// 
			this.assetWarrantyDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.assetBindingSource, "AssetWarrantyDate", true));
			this.assetWarrantyDateDateEdit.EditValue = null;
			this.assetWarrantyDateDateEdit.Location = new System.Drawing.Point(409, 116);
			this.assetWarrantyDateDateEdit.Margin = new System.Windows.Forms.Padding(4);
			this.assetWarrantyDateDateEdit.Name = "assetWarrantyDateDateEdit";
			this.assetWarrantyDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.assetWarrantyDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.assetWarrantyDateDateEdit.Size = new System.Drawing.Size(169, 22);
			this.assetWarrantyDateDateEdit.StyleController = this.layoutControl1;
			this.assetWarrantyDateDateEdit.TabIndex = 12;
			// 
			// assetManufacturerTextEdit
			// 
			this.assetManufacturerTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.assetBindingSource, "AssetManufacturer", true));
			this.assetManufacturerTextEdit.Location = new System.Drawing.Point(124, 116);
			this.assetManufacturerTextEdit.Margin = new System.Windows.Forms.Padding(4);
			this.assetManufacturerTextEdit.Name = "assetManufacturerTextEdit";
			this.assetManufacturerTextEdit.Size = new System.Drawing.Size(169, 22);
			this.assetManufacturerTextEdit.StyleController = this.layoutControl1;
			this.assetManufacturerTextEdit.TabIndex = 11;
			// 
			// assetDateInServiceDateEdit
			// 
			this.assetDateInServiceDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.assetBindingSource, "AssetDateInService", true));
			this.assetDateInServiceDateEdit.EditValue = null;
			this.assetDateInServiceDateEdit.Location = new System.Drawing.Point(409, 90);
			this.assetDateInServiceDateEdit.Margin = new System.Windows.Forms.Padding(4);
			this.assetDateInServiceDateEdit.Name = "assetDateInServiceDateEdit";
			this.assetDateInServiceDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.assetDateInServiceDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.assetDateInServiceDateEdit.Size = new System.Drawing.Size(169, 22);
			this.assetDateInServiceDateEdit.StyleController = this.layoutControl1;
			this.assetDateInServiceDateEdit.TabIndex = 10;
			// 
			// assetSerialNumberTextEdit
			// 
			this.assetSerialNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.assetBindingSource, "AssetSerialNumber", true));
			this.assetSerialNumberTextEdit.Location = new System.Drawing.Point(124, 90);
			this.assetSerialNumberTextEdit.Margin = new System.Windows.Forms.Padding(4);
			this.assetSerialNumberTextEdit.Name = "assetSerialNumberTextEdit";
			this.assetSerialNumberTextEdit.Size = new System.Drawing.Size(169, 22);
			this.assetSerialNumberTextEdit.StyleController = this.layoutControl1;
			this.assetSerialNumberTextEdit.TabIndex = 9;
			// 
			// assetLocationTextEdit
			// 
			this.assetLocationTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.assetBindingSource, "AssetLocation", true));
			this.assetLocationTextEdit.Location = new System.Drawing.Point(124, 64);
			this.assetLocationTextEdit.Margin = new System.Windows.Forms.Padding(4);
			this.assetLocationTextEdit.Name = "assetLocationTextEdit";
			this.assetLocationTextEdit.Size = new System.Drawing.Size(454, 22);
			this.assetLocationTextEdit.StyleController = this.layoutControl1;
			this.assetLocationTextEdit.TabIndex = 8;
			// 
			// assetDescriptionTextEdit
			// 
			this.assetDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.assetBindingSource, "AssetDescription", true));
			this.assetDescriptionTextEdit.Location = new System.Drawing.Point(124, 38);
			this.assetDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(4);
			this.assetDescriptionTextEdit.Name = "assetDescriptionTextEdit";
			this.assetDescriptionTextEdit.Size = new System.Drawing.Size(454, 22);
			this.assetDescriptionTextEdit.StyleController = this.layoutControl1;
			this.assetDescriptionTextEdit.TabIndex = 7;
			// 
			// assetNoTextEdit
			// 
			this.assetNoTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.assetBindingSource, "AssetNo", true));
			this.assetNoTextEdit.Location = new System.Drawing.Point(409, 12);
			this.assetNoTextEdit.Margin = new System.Windows.Forms.Padding(4);
			this.assetNoTextEdit.Name = "assetNoTextEdit";
			this.assetNoTextEdit.Properties.ReadOnly = true;
			this.assetNoTextEdit.Size = new System.Drawing.Size(169, 22);
			this.assetNoTextEdit.StyleController = this.layoutControl1;
			this.assetNoTextEdit.TabIndex = 6;
			// 
			// assetIDTextEdit
			// 
			this.assetIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.assetBindingSource, "AssetID", true));
			this.assetIDTextEdit.Location = new System.Drawing.Point(124, 12);
			this.assetIDTextEdit.Margin = new System.Windows.Forms.Padding(4);
			this.assetIDTextEdit.Name = "assetIDTextEdit";
			this.assetIDTextEdit.Size = new System.Drawing.Size(169, 22);
			this.assetIDTextEdit.StyleController = this.layoutControl1;
			this.assetIDTextEdit.TabIndex = 5;
			// 
			// assetMeterRunUnitsNullableTextEdit
			// 
			this.assetMeterRunUnitsNullableTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.assetBindingSource, "AssetMeterRunUnits", true));
			this.assetMeterRunUnitsNullableTextEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.assetMeterRunUnitsNullableTextEdit.Location = new System.Drawing.Point(409, 142);
			this.assetMeterRunUnitsNullableTextEdit.Name = "assetMeterRunUnitsNullableTextEdit";
			this.assetMeterRunUnitsNullableTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.assetMeterRunUnitsNullableTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.assetMeterRunUnitsNullableTextEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.assetMeterRunUnitsNullableTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
			this.assetMeterRunUnitsNullableTextEdit.Size = new System.Drawing.Size(169, 22);
			this.assetMeterRunUnitsNullableTextEdit.StyleController = this.layoutControl1;
			this.assetMeterRunUnitsNullableTextEdit.TabIndex = 19;
			this.assetMeterRunUnitsNullableTextEdit.TabStop = false;
			// 
			// assetMaxRunUnitsNullableTextEdit
			// 
			this.assetMaxRunUnitsNullableTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.assetBindingSource, "AssetMaxRunUnits", true));
			this.assetMaxRunUnitsNullableTextEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.assetMaxRunUnitsNullableTextEdit.Location = new System.Drawing.Point(409, 168);
			this.assetMaxRunUnitsNullableTextEdit.Name = "assetMaxRunUnitsNullableTextEdit";
			this.assetMaxRunUnitsNullableTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.assetMaxRunUnitsNullableTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.assetMaxRunUnitsNullableTextEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.assetMaxRunUnitsNullableTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
			this.assetMaxRunUnitsNullableTextEdit.Size = new System.Drawing.Size(169, 22);
			this.assetMaxRunUnitsNullableTextEdit.StyleController = this.layoutControl1;
			this.assetMaxRunUnitsNullableTextEdit.TabIndex = 18;
			this.assetMaxRunUnitsNullableTextEdit.TabStop = false;
			// 
			// assetRunUnitsNullableTextEdit
			// 
			this.assetRunUnitsNullableTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.assetBindingSource, "AssetRunUnits", true));
            this.assetRunUnitsNullableTextEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.assetRunUnitsNullableTextEdit.Location = new System.Drawing.Point(409, 194);
			this.assetRunUnitsNullableTextEdit.Name = "assetRunUnitsNullableTextEdit";
			this.assetRunUnitsNullableTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.assetRunUnitsNullableTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.assetRunUnitsNullableTextEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.assetRunUnitsNullableTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
			this.assetRunUnitsNullableTextEdit.Size = new System.Drawing.Size(169, 22);
			this.assetRunUnitsNullableTextEdit.StyleController = this.layoutControl1;
			this.assetRunUnitsNullableTextEdit.TabIndex = 20;
			this.assetRunUnitsNullableTextEdit.TabStop = false;
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem1,
            this.layoutControlItem16,
            this.layoutControlItem15,
            this.layoutControlItem14});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(590, 522);
			this.layoutControlGroup1.Text = "layoutControlGroup1";
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.assetIDTextEdit;
			this.layoutControlItem2.CustomizationFormText = "Asset ID:";
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(285, 26);
			this.layoutControlItem2.Text = "Asset ID:";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(108, 16);
			this.layoutControlItem2.TextToControlDistance = 4;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.assetNoTextEdit;
			this.layoutControlItem3.CustomizationFormText = "Asset No:";
			this.layoutControlItem3.Location = new System.Drawing.Point(285, 0);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(285, 26);
			this.layoutControlItem3.Text = "No:";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(108, 16);
			this.layoutControlItem3.TextToControlDistance = 4;
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.assetDescriptionTextEdit;
			this.layoutControlItem4.CustomizationFormText = "Asset Description:";
			this.layoutControlItem4.Location = new System.Drawing.Point(0, 26);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(570, 26);
			this.layoutControlItem4.Text = "Description:";
			this.layoutControlItem4.TextSize = new System.Drawing.Size(108, 16);
			this.layoutControlItem4.TextToControlDistance = 4;
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.assetLocationTextEdit;
			this.layoutControlItem5.CustomizationFormText = "Asset Location:";
			this.layoutControlItem5.Location = new System.Drawing.Point(0, 52);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(570, 26);
			this.layoutControlItem5.Text = "Location:";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(108, 16);
			this.layoutControlItem5.TextToControlDistance = 4;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.assetSerialNumberTextEdit;
			this.layoutControlItem6.CustomizationFormText = "Asset Serial Number:";
			this.layoutControlItem6.Location = new System.Drawing.Point(0, 78);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(285, 26);
			this.layoutControlItem6.Text = "Serial Number:";
			this.layoutControlItem6.TextSize = new System.Drawing.Size(108, 16);
			this.layoutControlItem6.TextToControlDistance = 4;
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.assetDateInServiceDateEdit;
			this.layoutControlItem7.CustomizationFormText = "Asset Date In Service:";
			this.layoutControlItem7.Location = new System.Drawing.Point(285, 78);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(285, 26);
			this.layoutControlItem7.Text = "Date In Service:";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(108, 16);
			this.layoutControlItem7.TextToControlDistance = 4;
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.assetManufacturerTextEdit;
			this.layoutControlItem8.CustomizationFormText = "Asset Manufacturer:";
			this.layoutControlItem8.Location = new System.Drawing.Point(0, 104);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(285, 26);
			this.layoutControlItem8.Text = "Manufacturer:";
			this.layoutControlItem8.TextSize = new System.Drawing.Size(108, 16);
			this.layoutControlItem8.TextToControlDistance = 4;
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.assetWarrantyDateDateEdit;
			this.layoutControlItem9.CustomizationFormText = "Asset Warranty Date:";
			this.layoutControlItem9.Location = new System.Drawing.Point(285, 104);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(285, 26);
			this.layoutControlItem9.Text = "Warranty Expires:";
			this.layoutControlItem9.TextSize = new System.Drawing.Size(108, 16);
			this.layoutControlItem9.TextToControlDistance = 4;
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.assetModelNumberTextEdit;
			this.layoutControlItem10.CustomizationFormText = "Asset Model Number:";
			this.layoutControlItem10.Location = new System.Drawing.Point(0, 130);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(285, 52);
			this.layoutControlItem10.Text = "Model Number:";
			this.layoutControlItem10.TextSize = new System.Drawing.Size(108, 16);
			this.layoutControlItem10.TextToControlDistance = 4;
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.assetInactiveCheckEdit;
			this.layoutControlItem12.CustomizationFormText = "Asset Inactive:";
			this.layoutControlItem12.Location = new System.Drawing.Point(0, 182);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(285, 26);
			this.layoutControlItem12.Text = "Asset Inactive:";
			this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem12.TextToControlDistance = 0;
			this.layoutControlItem12.TextVisible = false;
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.lockOutTagOutMemoEdit;
			this.layoutControlItem13.CustomizationFormText = "Lock Out Tag Out:";
			this.layoutControlItem13.Location = new System.Drawing.Point(0, 208);
			this.layoutControlItem13.MinSize = new System.Drawing.Size(103, 86);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(570, 144);
			this.layoutControlItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem13.Text = "Lock Out/Tag Out Information (if applicable)";
			this.layoutControlItem13.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.layoutControlItem13.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem13.TextSize = new System.Drawing.Size(252, 16);
			this.layoutControlItem13.TextToControlDistance = 5;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.customFieldsPanel1;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 352);
			this.layoutControlItem1.MinSize = new System.Drawing.Size(172, 71);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(570, 150);
			this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem1.Text = "layoutControlItem1";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.assetMeterRunUnitsNullableTextEdit;
			this.layoutControlItem16.CustomizationFormText = "Run Units (Meter):";
			this.layoutControlItem16.Location = new System.Drawing.Point(285, 130);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Size = new System.Drawing.Size(285, 26);
			this.layoutControlItem16.Text = "Run Units (Meter):";
			this.layoutControlItem16.TextSize = new System.Drawing.Size(108, 16);
			this.layoutControlItem16.TextToControlDistance = 4;
			// 
			// layoutControlItem15
			// 
			this.layoutControlItem15.Control = this.assetMaxRunUnitsNullableTextEdit;
			this.layoutControlItem15.CustomizationFormText = "Asset Max Run Units:";
			this.layoutControlItem15.Location = new System.Drawing.Point(285, 156);
			this.layoutControlItem15.Name = "layoutControlItem15";
			this.layoutControlItem15.Size = new System.Drawing.Size(285, 26);
			this.layoutControlItem15.Text = "Run Units (Max):";
			this.layoutControlItem15.TextSize = new System.Drawing.Size(108, 16);
			this.layoutControlItem15.TextToControlDistance = 4;
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.assetRunUnitsNullableTextEdit;
			this.layoutControlItem14.CustomizationFormText = "Run Units (Actual):";
			this.layoutControlItem14.Location = new System.Drawing.Point(285, 182);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Size = new System.Drawing.Size(285, 26);
			this.layoutControlItem14.Text = "Run Units (Actual):";
			this.layoutControlItem14.TextSize = new System.Drawing.Size(108, 16);
			this.layoutControlItem14.TextToControlDistance = 4;
			// 
			// AssetInfoControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl1);
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.Name = "AssetInfoControl";
			this.Size = new System.Drawing.Size(590, 522);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lockOutTagOutMemoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetInactiveCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetModelNumberTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetWarrantyDateDateEdit.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetWarrantyDateDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetManufacturerTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetDateInServiceDateEdit.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetDateInServiceDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetSerialNumberTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetLocationTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetDescriptionTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetNoTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetIDTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetMeterRunUnitsNullableTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetMaxRunUnitsNullableTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assetRunUnitsNullableTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
