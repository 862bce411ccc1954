/*
 * Provides a panel for editing an ItemSerial's home crib, return option, assembly status and
 * maintenance flag, using DevExpress editors bound through itemSerialBindingSource.
 * PrebindControls fills the crib and assembly-status lookup sources, hides the maintenance row
 * when not licensed, and hooks the return-option binding. UpdateBindingSource then points the
 * binding at the current ItemSerial. The home-crib handlers map blank input and the Delete button
 * to null and format the shown text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.BOL;

namespace ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls
{
	public class SerialAdvanced: ReadOnlyCapableBindingControl
	{
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private IContainer components;
		private BindingSource itemSerialBindingSource;
		private RadioGroup returnOptionRadioGroup;
		private LookUpEdit homeCribLookUpEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private LookUpEdit assemblyStatusLookUpEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private BindingSource cribBindingSource;
		private BindingSource assemblyStatusListBindingSource;
		private CheckEdit enablePreventiveMaintenanceCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEnablePM;
		public SerialAdvanced()
		{
			InitializeComponent();
		}

		protected override void UpdateBindingSource(BindingSource src)
		{
			ItemSerial item = src.Current as ItemSerial;
			itemSerialBindingSource.DataSource = item;
			// Assembly status is editable only for items of the Assemblies type; the check repeats
			// on each rebinding, so moving to another serial updates it.
			assemblyStatusLookUpEdit.Enabled = item.IsItemType(ItemTypes.Assemblies);
		}

		protected override void PrebindControls()
		{
			cribBindingSource.DataSource = Crib.GetAllCachedCribs(true);
			assemblyStatusListBindingSource.DataSource = AssemblyStatusList.GetList();
			base.PrebindControls();

			#region PM Licensing
			if (!ContextHelper.IsPMLicensed)
			{
				layoutControlItemEnablePM.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			}
			#endregion

			// DataBindings[0] is the ReturnOption binding, the only one added to the radio group
			// in InitializeComponent.
			returnOptionRadioGroup.DataBindings[0].BindingComplete += ReturnOptionRadioGroup_BindingComplete;
		}

		private void ReturnOptionRadioGroup_BindingComplete(object sender, BindingCompleteEventArgs e)
		{
			if (e.Binding == returnOptionRadioGroup.DataBindings[0] &&
				e.BindingCompleteContext == BindingCompleteContext.ControlUpdate)
			{
				// A null or DBNull ReturnOption pushed to the control is shown as byte 0, the "Use
				// the Global/Crib default setting" item, so one option is selected.
				if (returnOptionRadioGroup.EditValue == null || returnOptionRadioGroup.EditValue == DBNull.Value)
				{
					returnOptionRadioGroup.EditValue = (byte)0;
				}
			}
		}

		private void homeCribLookUpEdit_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
		{
			// The value arrives either as an Int32 crib number resolved from the cache or as a
			// Crib; a crib with CribMember 5 and Name "Main" shows "5 - Main". Other values keep
			// the default text.
			if (e.Value != null)
			{
				Crib cachedCrib = null;
				if (e.Value is Int32)
				{
					cachedCrib = Crib.GetCachedCrib((Int32)e.Value);
				}
				else if (e.Value is Crib)
				{
					cachedCrib = (Crib)e.Value;
				}

				if (cachedCrib != null)
				{
					e.DisplayText = string.Format("{0} - {1}", cachedCrib.CribMember, cachedCrib.Name);
				}
			}
		}

		private void homeCribLookUpEdit_ParseEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			// Marking the event handled stops default parsing, so text that is empty or only
			// whitespace becomes a null home crib instead of a failed lookup.
			if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString().Trim()))
			{
				e.Handled = true;
				e.Value = null;
			}
		}

		private void homeCribLookUpEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
			{
				homeCribLookUpEdit.EditValue = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout rows stack top to bottom: home crib at Y 0, return option at 33 with a fixed
		/// height of 115, assembly status at 148, the maintenance checkbox at 181, and empty filler
		/// from 213.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			itemSerialBindingSource = new BindingSource(components);
			layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			enablePreventiveMaintenanceCheckEdit = new CheckEdit();
			assemblyStatusLookUpEdit = new LookUpEdit();
			assemblyStatusListBindingSource = new BindingSource(components);
			returnOptionRadioGroup = new RadioGroup();
			homeCribLookUpEdit = new LookUpEdit();
			cribBindingSource = new BindingSource(components);
			layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItemEnablePM = new DevExpress.XtraLayout.LayoutControlItem();
			((ISupportInitialize)itemSerialBindingSource).BeginInit();
			((ISupportInitialize)layoutControl1).BeginInit();
			layoutControl1.SuspendLayout();
			((ISupportInitialize)enablePreventiveMaintenanceCheckEdit.Properties).BeginInit();
			((ISupportInitialize)assemblyStatusLookUpEdit.Properties).BeginInit();
			((ISupportInitialize)assemblyStatusListBindingSource).BeginInit();
			((ISupportInitialize)returnOptionRadioGroup.Properties).BeginInit();
			((ISupportInitialize)homeCribLookUpEdit.Properties).BeginInit();
			((ISupportInitialize)cribBindingSource).BeginInit();
			((ISupportInitialize)layoutControlGroup1).BeginInit();
			((ISupportInitialize)layoutControlItem2).BeginInit();
			((ISupportInitialize)emptySpaceItem1).BeginInit();
			((ISupportInitialize)layoutControlItem4).BeginInit();
			((ISupportInitialize)layoutControlItem3).BeginInit();
			((ISupportInitialize)layoutControlItemEnablePM).BeginInit();
			SuspendLayout();
			// 
			// itemSerialBindingSource
			// 
			itemSerialBindingSource.DataSource = typeof(ItemSerial);
			// 
			// layoutControl1
			// 
			layoutControl1.Controls.Add(enablePreventiveMaintenanceCheckEdit);
			layoutControl1.Controls.Add(assemblyStatusLookUpEdit);
			layoutControl1.Controls.Add(returnOptionRadioGroup);
			layoutControl1.Controls.Add(homeCribLookUpEdit);
			layoutControl1.Dock = DockStyle.Fill;
			layoutControl1.Location = new System.Drawing.Point(0, 0);
			layoutControl1.Margin = new Padding(4, 4, 4, 4);
			layoutControl1.Name = "layoutControl1";
			layoutControl1.Root = layoutControlGroup1;
			layoutControl1.Size = new System.Drawing.Size(699, 438);
			layoutControl1.TabIndex = 0;
			layoutControl1.Text = "layoutControl1";
			// 
			// enablePreventiveMaintenanceCheckEdit
			// 
			enablePreventiveMaintenanceCheckEdit.DataBindings.Add(new Binding("EditValue", itemSerialBindingSource, "EnablePreventiveMaintenance", true));
			enablePreventiveMaintenanceCheckEdit.Location = new System.Drawing.Point(7, 188);
			enablePreventiveMaintenanceCheckEdit.Name = "enablePreventiveMaintenanceCheckEdit";
			enablePreventiveMaintenanceCheckEdit.Properties.Caption = "&Enable preventive or corrective maintenance on this item";
			enablePreventiveMaintenanceCheckEdit.Size = new System.Drawing.Size(686, 21);
			enablePreventiveMaintenanceCheckEdit.StyleController = layoutControl1;
			enablePreventiveMaintenanceCheckEdit.TabIndex = 8;
			// 
			// assemblyStatusLookUpEdit
			// 
			assemblyStatusLookUpEdit.DataBindings.Add(new Binding("EditValue", itemSerialBindingSource, "AssemblyStatus", true));
			assemblyStatusLookUpEdit.Location = new System.Drawing.Point(111, 155);
			assemblyStatusLookUpEdit.Margin = new Padding(4, 4, 4, 4);
			assemblyStatusLookUpEdit.Name = "assemblyStatusLookUpEdit";
			assemblyStatusLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			assemblyStatusLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "Key", 39, DevExpress.Utils.FormatType.Numeric, "", true, DevExpress.Utils.HorzAlignment.Far, DevExpress.Data.ColumnSortOrder.None), new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value", 38, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near) });
			assemblyStatusLookUpEdit.Properties.DataSource = assemblyStatusListBindingSource;
			assemblyStatusLookUpEdit.Properties.DisplayMember = "Value";
			assemblyStatusLookUpEdit.Properties.NullText = "";
			assemblyStatusLookUpEdit.Properties.ValueMember = "Key";
			assemblyStatusLookUpEdit.Size = new System.Drawing.Size(582, 22);
			assemblyStatusLookUpEdit.StyleController = layoutControl1;
			assemblyStatusLookUpEdit.TabIndex = 7;
			// 
			// assemblyStatusListBindingSource
			// 
			assemblyStatusListBindingSource.DataSource = typeof(Csla.NameValueListBase<int, string>.NameValuePair);
			// 
			// returnOptionRadioGroup
			// 
			returnOptionRadioGroup.DataBindings.Add(new Binding("EditValue", itemSerialBindingSource, "ReturnOption", true));
			returnOptionRadioGroup.Location = new System.Drawing.Point(111, 40);
			returnOptionRadioGroup.Margin = new Padding(4, 4, 4, 4);
			returnOptionRadioGroup.Name = "returnOptionRadioGroup";
			returnOptionRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem((byte)0, "Use the Global/Crib default setting"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem((byte)1, "Return allowed only to home crib"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem((byte)2, "Return anywhere with automatic transfer back to Home Crib"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem((byte)3, "Return anywhere with Home Crib assignment change to return location")});
			returnOptionRadioGroup.Properties.NullText = "0";
			returnOptionRadioGroup.Size = new System.Drawing.Size(582, 104);
			returnOptionRadioGroup.StyleController = layoutControl1;
			returnOptionRadioGroup.TabIndex = 6;
			// 
			// homeCribLookUpEdit
			// 
			homeCribLookUpEdit.DataBindings.Add(new Binding("EditValue", itemSerialBindingSource, "HomeCrib", true));
			homeCribLookUpEdit.Location = new System.Drawing.Point(111, 7);
			homeCribLookUpEdit.Margin = new Padding(4, 4, 4, 4);
			homeCribLookUpEdit.Name = "homeCribLookUpEdit";
			homeCribLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			homeCribLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			homeCribLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CribMember", "Crib", 15),
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 40)});
			homeCribLookUpEdit.Properties.DataSource = cribBindingSource;
			homeCribLookUpEdit.Properties.DisplayMember = "CribMember";
			homeCribLookUpEdit.Properties.NullText = "";
			homeCribLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			homeCribLookUpEdit.Properties.ValueMember = "CribMember";
			homeCribLookUpEdit.Size = new System.Drawing.Size(582, 22);
			homeCribLookUpEdit.StyleController = layoutControl1;
			homeCribLookUpEdit.TabIndex = 5;
			homeCribLookUpEdit.CustomDisplayText += homeCribLookUpEdit_CustomDisplayText;
			homeCribLookUpEdit.ParseEditValue += homeCribLookUpEdit_ParseEditValue;
			homeCribLookUpEdit.ButtonClick += homeCribLookUpEdit_ButtonClick;
			// 
			// cribBindingSource
			// 
			cribBindingSource.DataSource = typeof(Crib);
			// 
			// layoutControlGroup1
			// 
			layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2, emptySpaceItem1, layoutControlItem4, layoutControlItem3, layoutControlItemEnablePM });
			layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			layoutControlGroup1.Name = "layoutControlGroup1";
			layoutControlGroup1.Size = new System.Drawing.Size(699, 438);
			layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			layoutControlGroup1.Text = "layoutControlGroup1";
			layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			layoutControlItem2.Control = homeCribLookUpEdit;
			layoutControlItem2.CustomizationFormText = "Home Crib:";
			layoutControlItem2.Location = new System.Drawing.Point(0, 0);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new System.Drawing.Size(697, 33);
			layoutControlItem2.Text = "Home Crib:";
			layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
			layoutControlItem2.TextSize = new System.Drawing.Size(99, 20);
			// 
			// emptySpaceItem1
			// 
			emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			emptySpaceItem1.Location = new System.Drawing.Point(0, 213);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new System.Drawing.Size(697, 223);
			emptySpaceItem1.Text = "emptySpaceItem1";
			emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem4
			// 
			layoutControlItem4.Control = assemblyStatusLookUpEdit;
			layoutControlItem4.CustomizationFormText = "Assembly Status:";
			layoutControlItem4.Location = new System.Drawing.Point(0, 148);
			layoutControlItem4.Name = "layoutControlItem4";
			layoutControlItem4.Size = new System.Drawing.Size(697, 33);
			layoutControlItem4.Text = "Assembly Status:";
			layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
			layoutControlItem4.TextSize = new System.Drawing.Size(99, 20);
			// 
			// layoutControlItem3
			// 
			layoutControlItem3.Control = returnOptionRadioGroup;
			layoutControlItem3.CustomizationFormText = "Return Option:";
			layoutControlItem3.Location = new System.Drawing.Point(0, 33);
			layoutControlItem3.MaxSize = new System.Drawing.Size(0, 115);
			layoutControlItem3.MinSize = new System.Drawing.Size(165, 115);
			layoutControlItem3.Name = "layoutControlItem3";
			layoutControlItem3.Size = new System.Drawing.Size(697, 115);
			layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			layoutControlItem3.Text = "Return Option:";
			layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
			layoutControlItem3.TextSize = new System.Drawing.Size(99, 20);
			// 
			// layoutControlItemEnablePM
			// 
			layoutControlItemEnablePM.Control = enablePreventiveMaintenanceCheckEdit;
			layoutControlItemEnablePM.CustomizationFormText = "Enable Preventive Maintenance:";
			layoutControlItemEnablePM.Location = new System.Drawing.Point(0, 181);
			layoutControlItemEnablePM.Name = "layoutControlItemEnablePM";
			layoutControlItemEnablePM.Size = new System.Drawing.Size(697, 32);
			layoutControlItemEnablePM.Text = "Enable Preventive Maintenance:";
			layoutControlItemEnablePM.TextLocation = DevExpress.Utils.Locations.Left;
			layoutControlItemEnablePM.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItemEnablePM.TextToControlDistance = 0;
			layoutControlItemEnablePM.TextVisible = false;
			// 
			// SerialAdvanced
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(layoutControl1);
			Margin = new Padding(5, 5, 5, 5);
			Name = "SerialAdvanced";
			Size = new System.Drawing.Size(699, 438);
			((ISupportInitialize)itemSerialBindingSource).EndInit();
			((ISupportInitialize)layoutControl1).EndInit();
			layoutControl1.ResumeLayout(false);
			((ISupportInitialize)enablePreventiveMaintenanceCheckEdit.Properties).EndInit();
			((ISupportInitialize)assemblyStatusLookUpEdit.Properties).EndInit();
			((ISupportInitialize)assemblyStatusListBindingSource).EndInit();
			((ISupportInitialize)returnOptionRadioGroup.Properties).EndInit();
			((ISupportInitialize)homeCribLookUpEdit.Properties).EndInit();
			((ISupportInitialize)cribBindingSource).EndInit();
			((ISupportInitialize)layoutControlGroup1).EndInit();
			((ISupportInitialize)layoutControlItem2).EndInit();
			((ISupportInitialize)emptySpaceItem1).EndInit();
			((ISupportInitialize)layoutControlItem4).EndInit();
			((ISupportInitialize)layoutControlItem3).EndInit();
			((ISupportInitialize)layoutControlItemEnablePM).EndInit();
			ResumeLayout(false);

		}
	}
}
