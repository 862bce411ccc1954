/*
 * Lays out a base selection control above a report list and binds both to one RangerBO through a
 * BindingSource. Before binding, PrebindControls makes sure a business object exists. SetRangerBO
 * then passes that object to the base control, selects the cycle count dialog, and points the
 * binding source at the object.
 */
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
	/// <summary>
	/// Controls that allows users to select data for and then print the
	/// Cycle Count Report
	/// </summary>
	public class RptCycleCountControl : DelayedBindingControl, IRptControl
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		private RangerBaseControl rangerBaseControl1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private BindingSource rangerBOBindingSource;
		private RangerReportListControl rangerReportListControl1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;

		/// <summary>
		/// C-tor making InitializeComponent available
		/// </summary>
		public RptCycleCountControl()
		{
			InitializeComponent();
		}

		#region DelayedBindingControl members and support

		/// <summary>
		/// allow base re-set of the bound business object
		/// </summary>
		protected override void PrebindControls()
		{
			// A new object is created only when the base control has none, so an object already
			// passed in through SetRangerBO is kept.
			if (rangerBaseControl1.GetRangerBO() == null)
			{
				SetRangerBO(RangerBO.Create());
			}
		}

		/// <summary>
		/// Rebind to the current business object of the given source
		/// </summary>
		/// <param name="src"></param>
		protected override void UpdateBindingSource(BindingSource src)
		{
			// A null source, or a current item that is not a RangerBO, leaves the existing binding
			// unchanged. The base control is not updated here.
			if (src != null && src.Current is RangerBO)
				rangerBOBindingSource.DataSource = src.Current;
		}
		#endregion

		#region IRptControl interface
		/// <summary>
		/// Pass BO down to controls that need it and bind this object to that BO
		/// </summary>
		public void SetRangerBO(RangerBO therangerbo)
		{
			// base will call report selection control
			rangerBaseControl1.SetBaseRangerBO(therangerbo);
			rangerBaseControl1.SetReportDialog(RptDlg.CYCLE_COUNT);
			// This replaces the type placeholder set in InitializeComponent with the live object.
			rangerBOBindingSource.DataSource = therangerbo;
		}

		/// <summary>
		/// end the binding
		/// </summary>
		public void EndEdit()
		{
			// This commits values still pending in bound editors, so they reach the RangerBO.
			rangerBOBindingSource.EndEdit();
		}

		/// <summary>
		/// at this time, all controls use a SEARCH|More structure
		/// </summary>
		/// <returns></returns>
		public bool UsesMoreDialog()
		{
			return true;
		}

		/// <summary>
		/// This report allows scheduling, therefore true;
		/// </summary>
		/// <returns>true</returns>
		public bool CanSchedule()
		{
			return true;
		}

		/// <summary>
		/// this is finer than CanSchedule, determines if the control is appropriate
		/// for immediate printing
		/// </summary>
		/// <returns></returns>
		public bool AllowsWarehouse()
		{
			// This returns false even though CanSchedule returns true.
			return false;
		}


		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The only item in components is the binding source.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The base control is held at 66 pixels high by its min and max sizes. Below it, the
		/// report list is centered between two empty spaces: 94 + 419 + 87 = 600 wide.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			rangerBaseControl1 = new RangerBaseControl();
			mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			rangerBOBindingSource = new BindingSource(components);
			rangerReportListControl1 = new RangerReportListControl();
			layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			((System.ComponentModel.ISupportInitialize)mainLayoutControl).BeginInit();
			mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)mainLayoutControlGroup).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
			((System.ComponentModel.ISupportInitialize)rangerBOBindingSource).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
			SuspendLayout();
			// 
			// mainLayoutControl
			// 
			mainLayoutControl.Controls.Add(rangerReportListControl1);
			mainLayoutControl.Controls.Add(rangerBaseControl1);
			mainLayoutControl.Dock = DockStyle.Fill;
			mainLayoutControl.Location = new System.Drawing.Point(0, 0);
			mainLayoutControl.Name = "mainLayoutControl";
			mainLayoutControl.Root = mainLayoutControlGroup;
			mainLayoutControl.Size = new System.Drawing.Size(602, 564);
			mainLayoutControl.TabIndex = 0;
			mainLayoutControl.Text = "layoutControl1";
			// 
			// rangerBaseControl1
			// 
			rangerBaseControl1.AutoScroll = true;
			rangerBaseControl1.Location = new System.Drawing.Point(7, 7);
			rangerBaseControl1.MainLayoutControl = null;
			rangerBaseControl1.Margin = new Padding(4);
			rangerBaseControl1.MaximumSize = new System.Drawing.Size(0, 66);
			rangerBaseControl1.MinimumSize = new System.Drawing.Size(0, 66);
			rangerBaseControl1.Name = "rangerBaseControl1";
			rangerBaseControl1.Size = new System.Drawing.Size(589, 66);
			rangerBaseControl1.TabIndex = 4;
			rangerBaseControl1.VisibilityIndex = 0;
			// 
			// mainLayoutControlGroup
			// 
			mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
			mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				emptySpaceItem1,
				emptySpaceItem2,
				layoutControlItem1,
				layoutControlItem2});
			mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			mainLayoutControlGroup.Name = "mainLayoutControlGroup";
			mainLayoutControlGroup.Size = new System.Drawing.Size(602, 564);
			mainLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			mainLayoutControlGroup.Text = "mainLayoutControlGroup";
			mainLayoutControlGroup.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			layoutControlItem1.Control = rangerBaseControl1;
			layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new System.Drawing.Size(600, 77);
			layoutControlItem1.Text = "layoutControlItem1";
			layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
			layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem1.TextToControlDistance = 0;
			layoutControlItem1.TextVisible = false;
			// 
			// rangerBOBindingSource
			// 
			rangerBOBindingSource.DataSource = typeof(RangerBO);
			// 
			// rangerReportListControl1
			// 
			rangerReportListControl1.Location = new System.Drawing.Point(101, 84);
			rangerReportListControl1.MainLayoutControl = null;
			rangerReportListControl1.Margin = new Padding(4);
			rangerReportListControl1.Name = "rangerReportListControl1";
			rangerReportListControl1.Size = new System.Drawing.Size(408, 474);
			rangerReportListControl1.TabIndex = 5;
			rangerReportListControl1.VisibilityIndex = 0;
			// 
			// layoutControlItem2
			// 
			layoutControlItem2.Control = rangerReportListControl1;
			layoutControlItem2.CustomizationFormText = "layoutControlItem2";
			layoutControlItem2.Location = new System.Drawing.Point(94, 77);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new System.Drawing.Size(419, 485);
			layoutControlItem2.Text = "layoutControlItem2";
			layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Top;
			layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem2.TextToControlDistance = 0;
			layoutControlItem2.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			emptySpaceItem1.Location = new System.Drawing.Point(0, 77);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new System.Drawing.Size(94, 485);
			emptySpaceItem1.Text = "emptySpaceItem1";
			emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem2
			// 
			emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
			emptySpaceItem2.Location = new System.Drawing.Point(513, 77);
			emptySpaceItem2.Name = "emptySpaceItem2";
			emptySpaceItem2.Size = new System.Drawing.Size(87, 485);
			emptySpaceItem2.Text = "emptySpaceItem2";
			emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// RptCycleCountControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(mainLayoutControl);
			Name = "RptCycleCountControl";
			Size = new System.Drawing.Size(602, 564);
			((System.ComponentModel.ISupportInitialize)mainLayoutControl).EndInit();
			mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)mainLayoutControlGroup).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
			((System.ComponentModel.ISupportInitialize)rangerBOBindingSource).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
