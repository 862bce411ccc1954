namespace LPRViewer
{
	partial class LPRConfigControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.transmitPower4SpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.transmitPower3SpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.transmitPower2SpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.transmitPower1SpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.tagDirectionStringTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.direction2NameTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.direction1NameTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.calculateTagDirectionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.alertEmailTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.allTagTypesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.readerPortTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.recordEmployeeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.queryReaderButton = new DevExpress.XtraEditors.SimpleButton();
			this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
			this.textEdit4 = new DevExpress.XtraEditors.TextEdit();
			this.textEdit3 = new DevExpress.XtraEditors.TextEdit();
			this.textEdit2 = new DevExpress.XtraEditors.TextEdit();
			this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
			this.hostIDTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.deviceRoutingBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.deviceInactiveCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.revisionIntervalTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.recordPerAntennaCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.recordingIntervalTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.readerNameTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.ipAddressTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.alarmGPOPortTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.alarmDurationTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.readerTypeTextEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.tagDirectionThresholdSpinEdit = new DevExpress.XtraEditors.TextEdit();
			this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
			this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
			this.readerModeIndexTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
			this.settingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
			this.mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.transmitPower4SpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transmitPower3SpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transmitPower2SpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transmitPower1SpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tagDirectionStringTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.direction2NameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.direction1NameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calculateTagDirectionCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alertEmailTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.allTagTypesCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.readerPortTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recordEmployeeCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hostIDTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deviceRoutingBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deviceInactiveCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.revisionIntervalTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recordPerAntennaCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recordingIntervalTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.readerNameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ipAddressTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmGPOPortTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmDurationTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.readerTypeTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tagDirectionThresholdSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.readerModeIndexTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.settingsBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// mainLayoutControl
			// 
			this.mainLayoutControl.Controls.Add(this.readerModeIndexTextEdit);
			this.mainLayoutControl.Controls.Add(this.transmitPower4SpinEdit);
			this.mainLayoutControl.Controls.Add(this.transmitPower3SpinEdit);
			this.mainLayoutControl.Controls.Add(this.transmitPower2SpinEdit);
			this.mainLayoutControl.Controls.Add(this.transmitPower1SpinEdit);
			this.mainLayoutControl.Controls.Add(this.tagDirectionStringTextEdit);
			this.mainLayoutControl.Controls.Add(this.direction2NameTextEdit);
			this.mainLayoutControl.Controls.Add(this.direction1NameTextEdit);
			this.mainLayoutControl.Controls.Add(this.calculateTagDirectionCheckEdit);
			this.mainLayoutControl.Controls.Add(this.alertEmailTextEdit);
			this.mainLayoutControl.Controls.Add(this.allTagTypesCheckEdit);
			this.mainLayoutControl.Controls.Add(this.readerPortTextEdit);
			this.mainLayoutControl.Controls.Add(this.recordEmployeeCheckEdit);
			this.mainLayoutControl.Controls.Add(this.queryReaderButton);
			this.mainLayoutControl.Controls.Add(this.memoEdit1);
			this.mainLayoutControl.Controls.Add(this.textEdit4);
			this.mainLayoutControl.Controls.Add(this.textEdit3);
			this.mainLayoutControl.Controls.Add(this.textEdit2);
			this.mainLayoutControl.Controls.Add(this.textEdit1);
			this.mainLayoutControl.Controls.Add(this.hostIDTextEdit);
			this.mainLayoutControl.Controls.Add(this.deviceInactiveCheckEdit);
			this.mainLayoutControl.Controls.Add(this.revisionIntervalTextEdit);
			this.mainLayoutControl.Controls.Add(this.recordPerAntennaCheckEdit);
			this.mainLayoutControl.Controls.Add(this.recordingIntervalTextEdit);
			this.mainLayoutControl.Controls.Add(this.readerNameTextEdit);
			this.mainLayoutControl.Controls.Add(this.ipAddressTextEdit);
			this.mainLayoutControl.Controls.Add(this.alarmGPOPortTextEdit);
			this.mainLayoutControl.Controls.Add(this.alarmDurationTextEdit);
			this.mainLayoutControl.Controls.Add(this.readerTypeTextEdit);
			this.mainLayoutControl.Controls.Add(this.tagDirectionThresholdSpinEdit);
			this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControl.Name = "mainLayoutControl";
			this.mainLayoutControl.Root = this.mainLayoutControlGroup;
			this.mainLayoutControl.Size = new System.Drawing.Size(676, 712);
			this.mainLayoutControl.TabIndex = 0;
			this.mainLayoutControl.Text = "layoutControl1";
			// 
			// transmitPower4SpinEdit
			// 
			this.transmitPower4SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "TransmitPower4", true));
			this.transmitPower4SpinEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.transmitPower4SpinEdit.Location = new System.Drawing.Point(521, 129);
			this.transmitPower4SpinEdit.Name = "transmitPower4SpinEdit";
			this.transmitPower4SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.transmitPower4SpinEdit.Properties.IsFloatValue = false;
			this.transmitPower4SpinEdit.Properties.Mask.EditMask = "N00";
			this.transmitPower4SpinEdit.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
			this.transmitPower4SpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.transmitPower4SpinEdit.Size = new System.Drawing.Size(140, 20);
			this.transmitPower4SpinEdit.StyleController = this.mainLayoutControl;
			this.transmitPower4SpinEdit.TabIndex = 37;
			// 
			// transmitPower3SpinEdit
			// 
			this.transmitPower3SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "TransmitPower3", true));
			this.transmitPower3SpinEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.transmitPower3SpinEdit.Location = new System.Drawing.Point(521, 105);
			this.transmitPower3SpinEdit.Name = "transmitPower3SpinEdit";
			this.transmitPower3SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.transmitPower3SpinEdit.Properties.IsFloatValue = false;
			this.transmitPower3SpinEdit.Properties.Mask.EditMask = "N00";
			this.transmitPower3SpinEdit.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
			this.transmitPower3SpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.transmitPower3SpinEdit.Size = new System.Drawing.Size(140, 20);
			this.transmitPower3SpinEdit.StyleController = this.mainLayoutControl;
			this.transmitPower3SpinEdit.TabIndex = 36;
			// 
			// transmitPower2SpinEdit
			// 
			this.transmitPower2SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "TransmitPower2", true));
			this.transmitPower2SpinEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.transmitPower2SpinEdit.Location = new System.Drawing.Point(521, 81);
			this.transmitPower2SpinEdit.Name = "transmitPower2SpinEdit";
			this.transmitPower2SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.transmitPower2SpinEdit.Properties.IsFloatValue = false;
			this.transmitPower2SpinEdit.Properties.Mask.EditMask = "N00";
			this.transmitPower2SpinEdit.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
			this.transmitPower2SpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.transmitPower2SpinEdit.Size = new System.Drawing.Size(140, 20);
			this.transmitPower2SpinEdit.StyleController = this.mainLayoutControl;
			this.transmitPower2SpinEdit.TabIndex = 35;
			// 
			// transmitPower1SpinEdit
			// 
			this.transmitPower1SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "TransmitPower1", true));
			this.transmitPower1SpinEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.transmitPower1SpinEdit.Location = new System.Drawing.Point(521, 57);
			this.transmitPower1SpinEdit.Name = "transmitPower1SpinEdit";
			this.transmitPower1SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.transmitPower1SpinEdit.Properties.IsFloatValue = false;
			this.transmitPower1SpinEdit.Properties.Mask.EditMask = "N00";
			this.transmitPower1SpinEdit.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
			this.transmitPower1SpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.transmitPower1SpinEdit.Size = new System.Drawing.Size(140, 20);
			this.transmitPower1SpinEdit.StyleController = this.mainLayoutControl;
			this.transmitPower1SpinEdit.TabIndex = 34;
			// 
			// tagDirectionStringTextEdit
			// 
			this.tagDirectionStringTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "TagDirectionString", true));
			this.tagDirectionStringTextEdit.Location = new System.Drawing.Point(159, 337);
			this.tagDirectionStringTextEdit.Name = "tagDirectionStringTextEdit";
			this.tagDirectionStringTextEdit.Size = new System.Drawing.Size(502, 20);
			this.tagDirectionStringTextEdit.StyleController = this.mainLayoutControl;
			this.tagDirectionStringTextEdit.TabIndex = 33;
			// 
			// direction2NameTextEdit
			// 
			this.direction2NameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "Direction2Name", true));
			this.direction2NameTextEdit.Location = new System.Drawing.Point(159, 289);
			this.direction2NameTextEdit.Name = "direction2NameTextEdit";
			this.direction2NameTextEdit.Size = new System.Drawing.Size(502, 20);
			this.direction2NameTextEdit.StyleController = this.mainLayoutControl;
			this.direction2NameTextEdit.TabIndex = 31;
			// 
			// direction1NameTextEdit
			// 
			this.direction1NameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "Direction1Name", true));
			this.direction1NameTextEdit.Location = new System.Drawing.Point(159, 265);
			this.direction1NameTextEdit.Name = "direction1NameTextEdit";
			this.direction1NameTextEdit.Size = new System.Drawing.Size(502, 20);
			this.direction1NameTextEdit.StyleController = this.mainLayoutControl;
			this.direction1NameTextEdit.TabIndex = 30;
			// 
			// calculateTagDirectionCheckEdit
			// 
			this.calculateTagDirectionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "CalculateTagDirection", true));
			this.calculateTagDirectionCheckEdit.Location = new System.Drawing.Point(15, 242);
			this.calculateTagDirectionCheckEdit.Name = "calculateTagDirectionCheckEdit";
			this.calculateTagDirectionCheckEdit.Properties.Caption = "Calculate Tag Direction";
			this.calculateTagDirectionCheckEdit.Size = new System.Drawing.Size(646, 19);
			this.calculateTagDirectionCheckEdit.StyleController = this.mainLayoutControl;
			this.calculateTagDirectionCheckEdit.TabIndex = 29;
			this.calculateTagDirectionCheckEdit.CheckedChanged += new System.EventHandler(this.calculateTagDirectionCheckEdit_CheckedChanged);
			// 
			// alertEmailTextEdit
			// 
			this.alertEmailTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "AlertEmail", true));
			this.alertEmailTextEdit.Location = new System.Drawing.Point(159, 153);
			this.alertEmailTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.alertEmailTextEdit.Name = "alertEmailTextEdit";
			this.alertEmailTextEdit.Size = new System.Drawing.Size(502, 20);
			this.alertEmailTextEdit.StyleController = this.mainLayoutControl;
			this.alertEmailTextEdit.TabIndex = 28;
			// 
			// allTagTypesCheckEdit
			// 
			this.allTagTypesCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "RecordAllTagTypes", true));
			this.allTagTypesCheckEdit.Location = new System.Drawing.Point(344, 493);
			this.allTagTypesCheckEdit.Name = "allTagTypesCheckEdit";
			this.allTagTypesCheckEdit.Properties.Caption = "Record All Tag Types";
			this.allTagTypesCheckEdit.Size = new System.Drawing.Size(156, 19);
			this.allTagTypesCheckEdit.StyleController = this.mainLayoutControl;
			this.allTagTypesCheckEdit.TabIndex = 27;
			// 
			// readerPortTextEdit
			// 
			this.readerPortTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "ReaderPort", true));
			this.readerPortTextEdit.Location = new System.Drawing.Point(521, 33);
			this.readerPortTextEdit.Name = "readerPortTextEdit";
			this.readerPortTextEdit.Size = new System.Drawing.Size(140, 20);
			this.readerPortTextEdit.StyleController = this.mainLayoutControl;
			this.readerPortTextEdit.TabIndex = 26;
			// 
			// recordEmployeeCheckEdit
			// 
			this.recordEmployeeCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "RecordEmployee", true));
			this.recordEmployeeCheckEdit.Location = new System.Drawing.Point(504, 493);
			this.recordEmployeeCheckEdit.Name = "recordEmployeeCheckEdit";
			this.recordEmployeeCheckEdit.Properties.Caption = "Record Employee";
			this.recordEmployeeCheckEdit.Size = new System.Drawing.Size(157, 19);
			this.recordEmployeeCheckEdit.StyleController = this.mainLayoutControl;
			this.recordEmployeeCheckEdit.TabIndex = 25;
			// 
			// queryReaderButton
			// 
			this.queryReaderButton.Location = new System.Drawing.Point(344, 526);
			this.queryReaderButton.Name = "queryReaderButton";
			this.queryReaderButton.Size = new System.Drawing.Size(156, 22);
			this.queryReaderButton.StyleController = this.mainLayoutControl;
			this.queryReaderButton.TabIndex = 24;
			this.queryReaderButton.Text = "Query Reader";
			this.queryReaderButton.Click += new System.EventHandler(this.queryReaderButton_Click);
			// 
			// memoEdit1
			// 
			this.memoEdit1.Location = new System.Drawing.Point(344, 552);
			this.memoEdit1.Name = "memoEdit1";
			this.memoEdit1.Size = new System.Drawing.Size(317, 145);
			this.memoEdit1.StyleController = this.mainLayoutControl;
			this.memoEdit1.TabIndex = 23;
			// 
			// textEdit4
			// 
			this.textEdit4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "Antenna4Name", true));
			this.textEdit4.Location = new System.Drawing.Point(162, 609);
			this.textEdit4.Name = "textEdit4";
			this.textEdit4.Size = new System.Drawing.Size(175, 20);
			this.textEdit4.StyleController = this.mainLayoutControl;
			this.textEdit4.TabIndex = 22;
			// 
			// textEdit3
			// 
			this.textEdit3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "Antenna3Name", true));
			this.textEdit3.Location = new System.Drawing.Point(162, 585);
			this.textEdit3.Name = "textEdit3";
			this.textEdit3.Size = new System.Drawing.Size(175, 20);
			this.textEdit3.StyleController = this.mainLayoutControl;
			this.textEdit3.TabIndex = 21;
			// 
			// textEdit2
			// 
			this.textEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "Antenna2Name", true));
			this.textEdit2.Location = new System.Drawing.Point(162, 561);
			this.textEdit2.Name = "textEdit2";
			this.textEdit2.Size = new System.Drawing.Size(175, 20);
			this.textEdit2.StyleController = this.mainLayoutControl;
			this.textEdit2.TabIndex = 20;
			// 
			// textEdit1
			// 
			this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "Antenna1Name", true));
			this.textEdit1.Location = new System.Drawing.Point(162, 537);
			this.textEdit1.Name = "textEdit1";
			this.textEdit1.Size = new System.Drawing.Size(175, 20);
			this.textEdit1.StyleController = this.mainLayoutControl;
			this.textEdit1.TabIndex = 19;
			// 
			// hostIDTextEdit
			// 
			this.hostIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.deviceRoutingBindingSource, "HostID", true));
			this.hostIDTextEdit.Location = new System.Drawing.Point(159, 81);
			this.hostIDTextEdit.Name = "hostIDTextEdit";
			this.hostIDTextEdit.Size = new System.Drawing.Size(214, 20);
			this.hostIDTextEdit.StyleController = this.mainLayoutControl;
			this.hostIDTextEdit.TabIndex = 17;
			// 
			// deviceInactiveCheckEdit
			// 
			this.deviceInactiveCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.deviceRoutingBindingSource, "DeviceInactive", true));
			this.deviceInactiveCheckEdit.Location = new System.Drawing.Point(15, 177);
			this.deviceInactiveCheckEdit.Name = "deviceInactiveCheckEdit";
			this.deviceInactiveCheckEdit.Properties.Caption = "Make Reader Inactive";
			this.deviceInactiveCheckEdit.Size = new System.Drawing.Size(646, 19);
			this.deviceInactiveCheckEdit.StyleController = this.mainLayoutControl;
			this.deviceInactiveCheckEdit.TabIndex = 16;
			// 
			// revisionIntervalTextEdit
			// 
			this.revisionIntervalTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "RevisionInterval", true));
			this.revisionIntervalTextEdit.Location = new System.Drawing.Point(488, 469);
			this.revisionIntervalTextEdit.Name = "revisionIntervalTextEdit";
			this.revisionIntervalTextEdit.Size = new System.Drawing.Size(173, 20);
			this.revisionIntervalTextEdit.StyleController = this.mainLayoutControl;
			this.revisionIntervalTextEdit.TabIndex = 15;
			// 
			// recordPerAntennaCheckEdit
			// 
			this.recordPerAntennaCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "RecordPerAntenna", true));
			this.recordPerAntennaCheckEdit.Location = new System.Drawing.Point(15, 493);
			this.recordPerAntennaCheckEdit.Name = "recordPerAntennaCheckEdit";
			this.recordPerAntennaCheckEdit.Properties.Caption = "Record Per Antenna";
			this.recordPerAntennaCheckEdit.Size = new System.Drawing.Size(325, 19);
			this.recordPerAntennaCheckEdit.StyleController = this.mainLayoutControl;
			this.recordPerAntennaCheckEdit.TabIndex = 14;
			this.recordPerAntennaCheckEdit.CheckedChanged += new System.EventHandler(this.recordPerAntennaCheckEdit_CheckedChanged);
			// 
			// recordingIntervalTextEdit
			// 
			this.recordingIntervalTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "RecordingInterval", true));
			this.recordingIntervalTextEdit.Location = new System.Drawing.Point(159, 469);
			this.recordingIntervalTextEdit.Name = "recordingIntervalTextEdit";
			this.recordingIntervalTextEdit.Size = new System.Drawing.Size(181, 20);
			this.recordingIntervalTextEdit.StyleController = this.mainLayoutControl;
			this.recordingIntervalTextEdit.TabIndex = 13;
			// 
			// readerNameTextEdit
			// 
			this.readerNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "ReaderName", true));
			this.readerNameTextEdit.Location = new System.Drawing.Point(159, 57);
			this.readerNameTextEdit.Name = "readerNameTextEdit";
			this.readerNameTextEdit.Size = new System.Drawing.Size(214, 20);
			this.readerNameTextEdit.StyleController = this.mainLayoutControl;
			this.readerNameTextEdit.TabIndex = 10;
			// 
			// ipAddressTextEdit
			// 
			this.ipAddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.deviceRoutingBindingSource, "DeviceID", true));
			this.ipAddressTextEdit.Location = new System.Drawing.Point(159, 33);
			this.ipAddressTextEdit.Name = "ipAddressTextEdit";
			this.ipAddressTextEdit.Size = new System.Drawing.Size(214, 20);
			this.ipAddressTextEdit.StyleController = this.mainLayoutControl;
			this.ipAddressTextEdit.TabIndex = 8;
			// 
			// alarmGPOPortTextEdit
			// 
			this.alarmGPOPortTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "AlarmGPOPort", true));
			this.alarmGPOPortTextEdit.Location = new System.Drawing.Point(488, 403);
			this.alarmGPOPortTextEdit.Name = "alarmGPOPortTextEdit";
			this.alarmGPOPortTextEdit.Size = new System.Drawing.Size(173, 20);
			this.alarmGPOPortTextEdit.StyleController = this.mainLayoutControl;
			this.alarmGPOPortTextEdit.TabIndex = 6;
			// 
			// alarmDurationTextEdit
			// 
			this.alarmDurationTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "AlarmDuration", true));
			this.alarmDurationTextEdit.Location = new System.Drawing.Point(159, 403);
			this.alarmDurationTextEdit.Name = "alarmDurationTextEdit";
			this.alarmDurationTextEdit.Size = new System.Drawing.Size(181, 20);
			this.alarmDurationTextEdit.StyleController = this.mainLayoutControl;
			this.alarmDurationTextEdit.TabIndex = 5;
			// 
			// readerTypeTextEdit
			// 
			this.readerTypeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "ReaderType", true));
			this.readerTypeTextEdit.Location = new System.Drawing.Point(159, 105);
			this.readerTypeTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.readerTypeTextEdit.Name = "readerTypeTextEdit";
			this.readerTypeTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.readerTypeTextEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "Reader Type")});
			this.readerTypeTextEdit.Properties.DisplayMember = "Key";
			this.readerTypeTextEdit.Properties.NullText = "";
			this.readerTypeTextEdit.Properties.PopupSizeable = false;
			this.readerTypeTextEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.readerTypeTextEdit.Properties.ValueMember = "Value";
			this.readerTypeTextEdit.Size = new System.Drawing.Size(214, 20);
			this.readerTypeTextEdit.StyleController = this.mainLayoutControl;
			this.readerTypeTextEdit.TabIndex = 11;
			this.readerTypeTextEdit.TabStop = false;
			// 
			// tagDirectionThresholdSpinEdit
			// 
			this.tagDirectionThresholdSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "TagDirectionThreshold", true));
			this.tagDirectionThresholdSpinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.tagDirectionThresholdSpinEdit.Location = new System.Drawing.Point(159, 313);
			this.tagDirectionThresholdSpinEdit.Name = "tagDirectionThresholdSpinEdit";
			this.tagDirectionThresholdSpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.tagDirectionThresholdSpinEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.tagDirectionThresholdSpinEdit.Size = new System.Drawing.Size(502, 20);
			this.tagDirectionThresholdSpinEdit.StyleController = this.mainLayoutControl;
			this.tagDirectionThresholdSpinEdit.TabIndex = 32;
			// 
			// mainLayoutControlGroup
			// 
			this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
			this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.layoutControlGroup1,
				this.layoutControlGroup3,
				this.layoutControlGroup2,
				this.layoutControlGroup5});
			this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.mainLayoutControlGroup.Size = new System.Drawing.Size(676, 712);
			this.mainLayoutControlGroup.TextVisible = false;
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "Alarm Settings";
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.layoutControlItem2,
				this.layoutControlItem3});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 370);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(674, 66);
			this.layoutControlGroup1.Text = "Alarm Settings";
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.alarmDurationTextEdit;
			this.layoutControlItem2.CustomizationFormText = "Alarm Duration:";
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(329, 24);
			this.layoutControlItem2.Text = "Alarm Duration:";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.alarmGPOPortTextEdit;
			this.layoutControlItem3.CustomizationFormText = "Alarm GPOPort:";
			this.layoutControlItem3.Location = new System.Drawing.Point(329, 0);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(321, 24);
			this.layoutControlItem3.Text = "Alarm GPOPort:";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlGroup3
			// 
			this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
			this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.layoutControlItem11,
				this.layoutControlItem10,
				this.layoutControlItem12,
				this.layoutControlGroup4,
				this.emptySpaceItem1,
				this.layoutControlItem4,
				this.emptySpaceItem2,
				this.layoutControlItem9,
				this.layoutControlItem19,
				this.layoutControlItem6});
			this.layoutControlGroup3.Location = new System.Drawing.Point(0, 436);
			this.layoutControlGroup3.Name = "layoutControlGroup3";
			this.layoutControlGroup3.Size = new System.Drawing.Size(674, 274);
			this.layoutControlGroup3.Text = "DB Transaction Settings";
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.recordPerAntennaCheckEdit;
			this.layoutControlItem11.CustomizationFormText = "Record Per Antenna:";
			this.layoutControlItem11.Location = new System.Drawing.Point(0, 24);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new System.Drawing.Size(329, 23);
			this.layoutControlItem11.Text = "Record Per Antenna:";
			this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem11.TextVisible = false;
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.recordingIntervalTextEdit;
			this.layoutControlItem10.CustomizationFormText = "Recording Interval:";
			this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(329, 24);
			this.layoutControlItem10.Text = "Recording Interval:";
			this.layoutControlItem10.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.revisionIntervalTextEdit;
			this.layoutControlItem12.CustomizationFormText = "Revision Interval:";
			this.layoutControlItem12.Location = new System.Drawing.Point(329, 0);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(321, 24);
			this.layoutControlItem12.Text = "Revision Interval:";
			this.layoutControlItem12.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlGroup4
			// 
			this.layoutControlGroup4.CustomizationFormText = "Custom Antenna Names";
			this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.layoutControlItem18,
				this.layoutControlItem17,
				this.layoutControlItem16,
				this.layoutControlItem1});
			this.layoutControlGroup4.Location = new System.Drawing.Point(0, 47);
			this.layoutControlGroup4.Name = "layoutControlGroup4";
			this.layoutControlGroup4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup4.Size = new System.Drawing.Size(329, 185);
			this.layoutControlGroup4.Text = "Custom Antenna Names";
			// 
			// layoutControlItem18
			// 
			this.layoutControlItem18.Control = this.textEdit4;
			this.layoutControlItem18.CustomizationFormText = "Antenna 4:";
			this.layoutControlItem18.Location = new System.Drawing.Point(0, 72);
			this.layoutControlItem18.Name = "layoutControlItem18";
			this.layoutControlItem18.Size = new System.Drawing.Size(323, 89);
			this.layoutControlItem18.Text = "Antenna 4:";
			this.layoutControlItem18.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem17
			// 
			this.layoutControlItem17.Control = this.textEdit3;
			this.layoutControlItem17.CustomizationFormText = "Antenna 3:";
			this.layoutControlItem17.Location = new System.Drawing.Point(0, 48);
			this.layoutControlItem17.Name = "layoutControlItem17";
			this.layoutControlItem17.Size = new System.Drawing.Size(323, 24);
			this.layoutControlItem17.Text = "Antenna 3:";
			this.layoutControlItem17.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.textEdit2;
			this.layoutControlItem16.CustomizationFormText = "Antenna 2:";
			this.layoutControlItem16.Location = new System.Drawing.Point(0, 24);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Size = new System.Drawing.Size(323, 24);
			this.layoutControlItem16.Text = "Antenna 2:";
			this.layoutControlItem16.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.textEdit1;
			this.layoutControlItem1.CustomizationFormText = "Antenna 1:";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(323, 24);
			this.layoutControlItem1.Text = "Antenna 1:";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(141, 13);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(329, 47);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(160, 10);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.memoEdit1;
			this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
			this.layoutControlItem4.Location = new System.Drawing.Point(329, 83);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(321, 149);
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
			this.emptySpaceItem2.Location = new System.Drawing.Point(489, 47);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(161, 36);
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.queryReaderButton;
			this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
			this.layoutControlItem9.Location = new System.Drawing.Point(329, 57);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(160, 26);
			this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem9.TextVisible = false;
			// 
			// layoutControlItem19
			// 
			this.layoutControlItem19.Control = this.recordEmployeeCheckEdit;
			this.layoutControlItem19.CustomizationFormText = "Record Employee:";
			this.layoutControlItem19.Location = new System.Drawing.Point(489, 24);
			this.layoutControlItem19.Name = "layoutControlItem19";
			this.layoutControlItem19.Size = new System.Drawing.Size(161, 23);
			this.layoutControlItem19.Text = "Record Employee:";
			this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem19.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.allTagTypesCheckEdit;
			this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
			this.layoutControlItem6.Location = new System.Drawing.Point(329, 24);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(160, 23);
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextVisible = false;
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.CustomizationFormText = "Reader Settings";
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.layoutControlItem5,
				this.layoutControlItem7,
				this.layoutControlItem8,
				this.layoutControlItem13,
				this.layoutControlItem20,
				this.layoutControlItem22,
				this.layoutControlItem21,
				this.layoutControlItem28,
				this.layoutControlItem14,
				this.layoutControlItem29,
				this.layoutControlItem30,
				this.layoutControlItem31});
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Size = new System.Drawing.Size(674, 209);
			this.layoutControlGroup2.Text = "Reader Settings";
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.ipAddressTextEdit;
			this.layoutControlItem5.CustomizationFormText = "Ip Address:";
			this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(362, 24);
			this.layoutControlItem5.Text = "Ip Address:";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.readerNameTextEdit;
			this.layoutControlItem7.CustomizationFormText = "Reader Name:";
			this.layoutControlItem7.Location = new System.Drawing.Point(0, 24);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(362, 24);
			this.layoutControlItem7.Text = "Reader Name:";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.readerTypeTextEdit;
			this.layoutControlItem8.CustomizationFormText = "Reader Type:";
			this.layoutControlItem8.Location = new System.Drawing.Point(0, 72);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(362, 24);
			this.layoutControlItem8.Text = "Reader Type:";
			this.layoutControlItem8.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.deviceInactiveCheckEdit;
			this.layoutControlItem13.CustomizationFormText = "Device Inactive:";
			this.layoutControlItem13.Location = new System.Drawing.Point(0, 144);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(650, 23);
			this.layoutControlItem13.Text = "Device Inactive:";
			this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem13.TextVisible = false;
			// 
			// layoutControlItem20
			// 
			this.layoutControlItem20.Control = this.readerPortTextEdit;
			this.layoutControlItem20.CustomizationFormText = "Reader Port:";
			this.layoutControlItem20.Location = new System.Drawing.Point(362, 0);
			this.layoutControlItem20.Name = "layoutControlItem20";
			this.layoutControlItem20.Size = new System.Drawing.Size(288, 24);
			this.layoutControlItem20.Text = "Reader Port:";
			this.layoutControlItem20.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem22
			// 
			this.layoutControlItem22.Control = this.alertEmailTextEdit;
			this.layoutControlItem22.Location = new System.Drawing.Point(0, 120);
			this.layoutControlItem22.Name = "layoutControlItem22";
			this.layoutControlItem22.Size = new System.Drawing.Size(650, 24);
			this.layoutControlItem22.Text = "Alert Email:";
			this.layoutControlItem22.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem21
			// 
			this.layoutControlItem21.Control = this.transmitPower1SpinEdit;
			this.layoutControlItem21.Location = new System.Drawing.Point(362, 24);
			this.layoutControlItem21.Name = "layoutControlItem21";
			this.layoutControlItem21.Size = new System.Drawing.Size(288, 24);
			this.layoutControlItem21.Text = "Tx Power1";
			this.layoutControlItem21.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem28
			// 
			this.layoutControlItem28.Control = this.transmitPower2SpinEdit;
			this.layoutControlItem28.Location = new System.Drawing.Point(362, 48);
			this.layoutControlItem28.Name = "layoutControlItem28";
			this.layoutControlItem28.Size = new System.Drawing.Size(288, 24);
			this.layoutControlItem28.Text = "Tx Power2";
			this.layoutControlItem28.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.hostIDTextEdit;
			this.layoutControlItem14.CustomizationFormText = "Host ID:";
			this.layoutControlItem14.Location = new System.Drawing.Point(0, 48);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Size = new System.Drawing.Size(362, 24);
			this.layoutControlItem14.Text = "LPR Service Host:";
			this.layoutControlItem14.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem29
			// 
			this.layoutControlItem29.Control = this.transmitPower3SpinEdit;
			this.layoutControlItem29.Location = new System.Drawing.Point(362, 72);
			this.layoutControlItem29.Name = "layoutControlItem29";
			this.layoutControlItem29.Size = new System.Drawing.Size(288, 24);
			this.layoutControlItem29.Text = "Tx Power3";
			this.layoutControlItem29.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem30
			// 
			this.layoutControlItem30.Control = this.transmitPower4SpinEdit;
			this.layoutControlItem30.Location = new System.Drawing.Point(362, 96);
			this.layoutControlItem30.Name = "layoutControlItem30";
			this.layoutControlItem30.Size = new System.Drawing.Size(288, 24);
			this.layoutControlItem30.Text = "Tx Power4";
			this.layoutControlItem30.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlGroup5
			// 
			this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.layoutControlItem23,
				this.layoutControlItem24,
				this.layoutControlItem26,
				this.layoutControlItem27,
				this.layoutControlItem25});
			this.layoutControlGroup5.Location = new System.Drawing.Point(0, 209);
			this.layoutControlGroup5.Name = "layoutControlGroup5";
			this.layoutControlGroup5.Size = new System.Drawing.Size(674, 161);
			this.layoutControlGroup5.Text = "Tag Direction Options";
			// 
			// layoutControlItem23
			// 
			this.layoutControlItem23.Control = this.calculateTagDirectionCheckEdit;
			this.layoutControlItem23.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem23.Name = "layoutControlItem23";
			this.layoutControlItem23.Size = new System.Drawing.Size(650, 23);
			this.layoutControlItem23.Text = "Calculate Tag Direction:";
			this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem23.TextVisible = false;
			// 
			// layoutControlItem24
			// 
			this.layoutControlItem24.Control = this.direction1NameTextEdit;
			this.layoutControlItem24.Location = new System.Drawing.Point(0, 23);
			this.layoutControlItem24.Name = "layoutControlItem24";
			this.layoutControlItem24.Size = new System.Drawing.Size(650, 24);
			this.layoutControlItem24.Text = "Antenna 1-2 Direction Name:";
			this.layoutControlItem24.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem26
			// 
			this.layoutControlItem26.Control = this.tagDirectionThresholdSpinEdit;
			this.layoutControlItem26.Location = new System.Drawing.Point(0, 71);
			this.layoutControlItem26.Name = "layoutControlItem26";
			this.layoutControlItem26.Size = new System.Drawing.Size(650, 24);
			this.layoutControlItem26.Text = "Tag Direction Threshold (ms):";
			this.layoutControlItem26.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem27
			// 
			this.layoutControlItem27.Control = this.tagDirectionStringTextEdit;
			this.layoutControlItem27.Location = new System.Drawing.Point(0, 95);
			this.layoutControlItem27.Name = "layoutControlItem27";
			this.layoutControlItem27.Size = new System.Drawing.Size(650, 24);
			this.layoutControlItem27.Text = "Tag Direction Label:";
			this.layoutControlItem27.TextSize = new System.Drawing.Size(141, 13);
			// 
			// layoutControlItem25
			// 
			this.layoutControlItem25.Control = this.direction2NameTextEdit;
			this.layoutControlItem25.Location = new System.Drawing.Point(0, 47);
			this.layoutControlItem25.Name = "layoutControlItem25";
			this.layoutControlItem25.Size = new System.Drawing.Size(650, 24);
			this.layoutControlItem25.Text = "Antenna 3-4 Direction Name:";
			this.layoutControlItem25.TextSize = new System.Drawing.Size(141, 13);
			// 
			// readerModeIndexTextEdit
			// 
			this.readerModeIndexTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "ReaderMode", true));
			this.readerModeIndexTextEdit.Location = new System.Drawing.Point(159, 129);
			this.readerModeIndexTextEdit.Name = "readerModeIndexTextEdit";
			this.readerModeIndexTextEdit.Size = new System.Drawing.Size(214, 20);
			this.readerModeIndexTextEdit.StyleController = this.mainLayoutControl;
			this.readerModeIndexTextEdit.TabIndex = 38;
			// 
			// layoutControlItem31
			// 
			this.layoutControlItem31.Control = this.readerModeIndexTextEdit;
			this.layoutControlItem31.Location = new System.Drawing.Point(0, 96);
			this.layoutControlItem31.Name = "layoutControlItem31";
			this.layoutControlItem31.Size = new System.Drawing.Size(362, 24);
			this.layoutControlItem31.Text = "Reader Mode:";
			this.layoutControlItem31.TextSize = new System.Drawing.Size(141, 13);
			// 
			// settingsBindingSource
			// 
			this.settingsBindingSource.DataSource = typeof(LPRManagement.Properties.Settings);
			// 
			// LPRConfigControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutControl);
			this.Name = "LPRConfigControl";
			this.Size = new System.Drawing.Size(676, 712);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
			this.mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.transmitPower4SpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transmitPower3SpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transmitPower2SpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transmitPower1SpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tagDirectionStringTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.direction2NameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.direction1NameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calculateTagDirectionCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alertEmailTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.allTagTypesCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.readerPortTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recordEmployeeCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hostIDTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deviceRoutingBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deviceInactiveCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.revisionIntervalTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recordPerAntennaCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recordingIntervalTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.readerNameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ipAddressTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmGPOPortTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmDurationTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.readerTypeTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tagDirectionThresholdSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.readerModeIndexTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.settingsBindingSource)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		private DevExpress.XtraEditors.TextEdit hostIDTextEdit;
		private System.Windows.Forms.BindingSource deviceRoutingBindingSource;
		private DevExpress.XtraEditors.CheckEdit deviceInactiveCheckEdit;
		private DevExpress.XtraEditors.TextEdit revisionIntervalTextEdit;
		private System.Windows.Forms.BindingSource settingsBindingSource;
		private DevExpress.XtraEditors.CheckEdit recordPerAntennaCheckEdit;
		private DevExpress.XtraEditors.TextEdit recordingIntervalTextEdit;
		private DevExpress.XtraEditors.TextEdit readerNameTextEdit;
		private DevExpress.XtraEditors.TextEdit ipAddressTextEdit;
		private DevExpress.XtraEditors.TextEdit alarmGPOPortTextEdit;
		private DevExpress.XtraEditors.TextEdit alarmDurationTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
		private DevExpress.XtraEditors.LookUpEdit readerTypeTextEdit;
		private DevExpress.XtraEditors.TextEdit textEdit4;
		private DevExpress.XtraEditors.TextEdit textEdit3;
		private DevExpress.XtraEditors.TextEdit textEdit2;
		private DevExpress.XtraEditors.TextEdit textEdit1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraEditors.SimpleButton queryReaderButton;
		private DevExpress.XtraEditors.MemoEdit memoEdit1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraEditors.CheckEdit recordEmployeeCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
		private DevExpress.XtraEditors.TextEdit readerPortTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
		private DevExpress.XtraEditors.CheckEdit allTagTypesCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraEditors.TextEdit alertEmailTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
		private DevExpress.XtraEditors.TextEdit tagDirectionStringTextEdit;
		private DevExpress.XtraEditors.TextEdit direction2NameTextEdit;
		private DevExpress.XtraEditors.TextEdit direction1NameTextEdit;
		private DevExpress.XtraEditors.CheckEdit calculateTagDirectionCheckEdit;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
		private DevExpress.XtraEditors.TextEdit tagDirectionThresholdSpinEdit;
		private DevExpress.XtraEditors.SpinEdit transmitPower4SpinEdit;
		private DevExpress.XtraEditors.SpinEdit transmitPower3SpinEdit;
		private DevExpress.XtraEditors.SpinEdit transmitPower2SpinEdit;
		private DevExpress.XtraEditors.SpinEdit transmitPower1SpinEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
		private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
		private DevExpress.XtraEditors.TextEdit readerModeIndexTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
	}
}
