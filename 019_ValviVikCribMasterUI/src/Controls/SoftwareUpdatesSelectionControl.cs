/*
 * Lists available software updates in a checkable grid and shows the focused update's description,
 * enhancements and fixes in read-only rich text boxes below it. PrebindControls binds the grid to
 * bindingSource1, sets the grid's entity type, adds three read-only columns and hooks the view's
 * reset and focus events. Ticking rows drives the SelectionChanged handler, which keeps
 * UpdatesToInstall in step with the checks. The OK and Cancel buttons carry dialog results for the
 * hosting form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using static ValviVik.CribMaster.UI.Util.GridCheckMarksSelection;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
	public class SoftwareUpdatesSelectionControl : DelayedBindingControl, INotifyWhenDone
	{
		public SoftwareUpdatesSelectionControl()
		{
			InitializeComponent();
		}

		protected override void PrebindControls() {
			// Bind the Updates List
			BindingSource = new BindingSource {
				DataSource = UpdatesList
			};
			// The grid reads from bindingSource1; UpdateBindingSource later replaces that source's
			// DataSource.
			updatesListGrid.DataSource = bindingSource1;
			UpdatesListGrid_SetDefaultColumns();
			// Columns must exist before the read-only pass, which matches columns against the
			// fields filled here; in reverse order those fields are still null and no column is
			// locked.
			UpdatesListGrid_CreateUnboundGridColumns();
			UpdatesListGrid_SetReadOnlyColumns();
			CheckableGridView.ResettingColumns += CheckableGridView_ResettingColumns;
			CheckableGridView.ResetColumns += CheckableGridView_ResetColumns;
			CheckableGridView.FocusedRowChanged += CheckableGridView_FocusedRowChanged;
		}

		/// <summary>
		/// A null row (no focused row or an invalid handle) returns early, so the boxes keep the
		/// previous update's text.
		/// </summary>
		private void CheckableGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
			SoftwareUpdateInfo info = (SoftwareUpdateInfo) CheckableGridView.GetRow(e.FocusedRowHandle);
			if (info == null) {
				return;
			}
			// The parts of Description are concatenated with no separator between them.
			descriptionTextBox.Text = string.Join("", info.Description.ToArray());
			
			// Features and Enhancements both go into enhancementsTextBox, since the layout items
			// for the new-features boxes are set to Visibility Never.
			var indentListBuilder = new List<string>();

			foreach (var feature in info.Features) {
				// PadLeft pads only to a total width of 4: "ab" becomes "  ab", and strings of
				// four or more characters are unchanged.
				indentListBuilder.Add(feature.PadLeft(4, ' '));
			}
			foreach (var addition in info.Enhancements) {
				indentListBuilder.Add(addition.PadLeft(4, ' '));
			}
			
			enhancementsTextBox.Lines = indentListBuilder.ToArray();
			// Selecting all text lets one SelectionBullet call bullet every line; an empty list
			// selects nothing, so no bullet is set.
			enhancementsTextBox.SelectAll();
			enhancementsTextBox.SelectionBullet =
				!string.IsNullOrEmpty(enhancementsTextBox.SelectedText); //enable the bullet only if text is selected.
			enhancementsTextBox.DeselectAll();

			// The list can be reused because ToArray already copied the enhancement lines.
			indentListBuilder.Clear();
			foreach (var fix in info.BugFixes) {
				indentListBuilder.Add(fix.PadLeft(4, ' '));
			}
			bugFixesTextBox.Lines = indentListBuilder.ToArray();
			bugFixesTextBox.SelectAll();
			bugFixesTextBox.SelectionBullet =
				!string.IsNullOrEmpty(bugFixesTextBox.SelectedText); //enable the bullet only if text is selected.
			bugFixesTextBox.DeselectAll();
		}

		/// <summary>
		/// Runs after the grid resets its columns; each column is looked up by name first, so
		/// existing ones are not added twice.
		/// </summary>
		private void CheckableGridView_ResetColumns(object sender, EventArgs e) {
			UpdatesListGrid_CreateUnboundGridColumns();
		}

		private void CheckableGridView_ResettingColumns(object sender,
			WxGridView.WxGridViewEventArgs e) {
		}

		protected override void UpdateBindingSource(BindingSource src) {
			bindingSource1.DataSource = src;
		}

		/// <summary>
		/// Read once in PrebindControls, so assign it before binding; assigning a new list later
		/// does not reach the binding source created there.
		/// </summary>
		public List<SoftwareUpdateInfo> UpdatesList { get; set; }
		/// <summary>
		/// Returns the live list rather than a copy, so callers see later tick changes.
		/// </summary>
		public List<SoftwareUpdateInfo> UpdatesToInstall {
			get { return _updatesToInstall; }
		}
		private WxGridView CheckableGridView { get { return updatesListGrid.GridControl.MainGridView; } }
		public event EventHandler Done;
		private void OnDone() {
			if( Done != null ) {
				Done(this, EventArgs.Empty);
			}
		}

		private void UpdatesListGrid_SetDefaultColumns() {
			if( CheckableGridView.EntityType != typeof( SoftwareUpdateInfo ) ) {
				CheckableGridView.EntityType = typeof( SoftwareUpdateInfo );
			}
		}

		/// <summary>
		/// AddColumn takes a column name, caption and position; FieldName then ties the column to a
		/// SoftwareUpdateInfo property, e.g. column "UpdateName" shows field "Name".
		/// </summary>
		private void UpdatesListGrid_CreateUnboundGridColumns() {
			_colUpdateName = CheckableGridView.Columns["UpdateName"];
			if( _colUpdateName == null ) 
			{
				_colUpdateName = CheckableGridView.AddColumn( "UpdateName", "Update", 1 );
			    _colUpdateName.FieldName = "Name";
			}
			
			_colReleaseDate = CheckableGridView.Columns["ReleaseDate"];
			if( _colReleaseDate == null ) 
			{
				_colReleaseDate = CheckableGridView.AddColumn( "ReleaseDate", "Release Date", 2 );
			    _colReleaseDate.FieldName = "ReleaseDate";
			}
			
			_colSize = CheckableGridView.Columns["UpdateSize"];
			if( _colSize == null ) 
			{
				_colSize = CheckableGridView.AddColumn( "UpdateSize", "Size", 3 );
			    _colSize.FieldName = "FileSize";

			}
		}

		private void UpdatesListGrid_SetReadOnlyColumns() {
			foreach( GridColumn column in CheckableGridView.Columns ) {
				if( column == _colUpdateName || column == _colReleaseDate || column == _colSize ) {
					column.OptionsColumn.AllowEdit = false;
				}
			}
		}

		/// <summary>
		/// Keeps UpdatesToInstall in step with the ticks. Select appends without checking for
		/// entries already present, SelectAll skips entries already present, and DeselectAll
		/// empties the list.
		/// </summary>
		private void updatesListGrid_SelectionChanged(object sender, CheckEventArgs e) {
			// List.Remove drops only the first matching entry and does nothing if the update is
			// absent.
			switch (e.Type) {
					case SelectionType.Select:
						UpdatesToInstall.Add(e.Target as SoftwareUpdateInfo);
						break;
					case SelectionType.Deselect:
						UpdatesToInstall.Remove(e.Target as SoftwareUpdateInfo);
						break;
					case SelectionType.SelectAll:
						// The Contains check keeps repeated select-all from duplicating entries:
						// ticking all twice leaves one entry per update.
						foreach (var o in (System.Collections.ICollection) e.Target) {
							var info = o as SoftwareUpdateInfo;
							if (!UpdatesToInstall.Contains(info)) {
								UpdatesToInstall.Add(info);
							}
						}
						break;
					case SelectionType.DeselectAll:
						UpdatesToInstall.Clear();
						break;
				}
		}

		#region Designer code

		/// <summary>
		/// components owns bindingSource1, so it is disposed here along with the control.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a title label, a vertical split with the grid in the top panel and the detail
		/// boxes below, and the OK and Cancel buttons at the bottom right; the grid's
		/// SelectionChanged handler is attached here rather than in PrebindControls.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			cancelButton = new DevExpress.XtraEditors.SimpleButton();
			okButton = new DevExpress.XtraEditors.SimpleButton();
			splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			updatesListGrid = new CheckGridControl();
			layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			bugFixesTextBox = new System.Windows.Forms.RichTextBox();
			descriptionLabelTextBox = new System.Windows.Forms.RichTextBox();
			descriptionTextBox = new System.Windows.Forms.RichTextBox();
			newFeaturesLabelTextBox = new System.Windows.Forms.RichTextBox();
			newFeaturesTextBox = new System.Windows.Forms.RichTextBox();
			bugFixesLabelTextBox = new System.Windows.Forms.RichTextBox();
			enhancementsLabelTextBox = new System.Windows.Forms.RichTextBox();
			enhancementsTextBox = new System.Windows.Forms.RichTextBox();
			layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
			mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			bindingSource1 = new System.Windows.Forms.BindingSource(components);
			((System.ComponentModel.ISupportInitialize) mainLayoutControl).BeginInit();
			mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) splitContainerControl1).BeginInit();
			splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) layoutControl1).BeginInit();
			layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) layoutControlGroup1).BeginInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem5).BeginInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem6).BeginInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem7).BeginInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem8).BeginInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem9).BeginInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem10).BeginInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem11).BeginInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem12).BeginInit();
			((System.ComponentModel.ISupportInitialize) mainLayoutControlGroup).BeginInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem1).BeginInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem2).BeginInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem3).BeginInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem4).BeginInit();
			((System.ComponentModel.ISupportInitialize) emptySpaceItem1).BeginInit();
			((System.ComponentModel.ISupportInitialize) bindingSource1).BeginInit();
			SuspendLayout();
			// 
			// mainLayoutControl
			// 
			mainLayoutControl.Controls.Add(cancelButton);
			mainLayoutControl.Controls.Add(okButton);
			mainLayoutControl.Controls.Add(splitContainerControl1);
			mainLayoutControl.Controls.Add(labelControl1);
			mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			mainLayoutControl.Location = new System.Drawing.Point(0, 0);
			mainLayoutControl.Name = "mainLayoutControl";
			mainLayoutControl.Root = mainLayoutControlGroup;
			mainLayoutControl.Size = new System.Drawing.Size(658, 583);
			mainLayoutControl.TabIndex = 0;
			mainLayoutControl.Text = "layoutControl1";
			// 
			// cancelButton
			// 
			cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancelButton.Location = new System.Drawing.Point(578, 558);
			cancelButton.MinimumSize = new System.Drawing.Size(75, 0);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new System.Drawing.Size(75, 20);
			cancelButton.StyleController = mainLayoutControl;
			cancelButton.TabIndex = 2;
			cancelButton.Text = "Cancel";
			// 
			// okButton
			// 
			okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			okButton.Location = new System.Drawing.Point(499, 558);
			okButton.MinimumSize = new System.Drawing.Size(75, 0);
			okButton.Name = "okButton";
			okButton.Size = new System.Drawing.Size(75, 20);
			okButton.StyleController = mainLayoutControl;
			okButton.TabIndex = 1;
			okButton.Text = "OK";
			// 
			// splitContainerControl1
			// 
			splitContainerControl1.Horizontal = false;
			splitContainerControl1.Location = new System.Drawing.Point(5, 49);
			splitContainerControl1.Name = "splitContainerControl1";
			splitContainerControl1.Panel1.Controls.Add(updatesListGrid);
			splitContainerControl1.Panel1.Text = "Panel1";
			splitContainerControl1.Panel2.Controls.Add(layoutControl1);
			splitContainerControl1.Panel2.Text = "Panel2";
			splitContainerControl1.Size = new System.Drawing.Size(648, 505);
			splitContainerControl1.SplitterPosition = 119;
			splitContainerControl1.TabIndex = 5;
			splitContainerControl1.Text = "splitContainerControl1";
			// 
			// updatesListGrid
			// 
			updatesListGrid.AllowEdit = false;
			updatesListGrid.AssociationList = null;
			updatesListGrid.AutoScroll = true;
			updatesListGrid.ColumnNames = null;
			updatesListGrid.ColumnViewName = null;
			updatesListGrid.DataMember = null;
			updatesListGrid.DataSource = null;
			updatesListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			updatesListGrid.EnableCheckBoxes = true;
			updatesListGrid.Location = new System.Drawing.Point(0, 0);
			updatesListGrid.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			updatesListGrid.Name = "updatesListGrid";
			updatesListGrid.Size = new System.Drawing.Size(648, 119);
			updatesListGrid.SortOrder = null;
			updatesListGrid.TabIndex = 0;
			updatesListGrid.SelectionChanged += updatesListGrid_SelectionChanged;
			// 
			// layoutControl1
			// 
			layoutControl1.BackColor = System.Drawing.SystemColors.Window;
			layoutControl1.Controls.Add(bugFixesTextBox);
			layoutControl1.Controls.Add(descriptionLabelTextBox);
			layoutControl1.Controls.Add(descriptionTextBox);
			layoutControl1.Controls.Add(newFeaturesLabelTextBox);
			layoutControl1.Controls.Add(newFeaturesTextBox);
			layoutControl1.Controls.Add(bugFixesLabelTextBox);
			layoutControl1.Controls.Add(enhancementsLabelTextBox);
			layoutControl1.Controls.Add(enhancementsTextBox);
			layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			layoutControl1.Location = new System.Drawing.Point(0, 0);
			layoutControl1.Name = "layoutControl1";
			layoutControl1.Root = layoutControlGroup1;
			layoutControl1.Size = new System.Drawing.Size(648, 380);
			layoutControl1.TabIndex = 8;
			layoutControl1.Text = "layoutControl1";
			// 
			// bugFixesTextBox
			// 
			bugFixesTextBox.BackColor = System.Drawing.SystemColors.Window;
			bugFixesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			bugFixesTextBox.BulletIndent = 8;
			bugFixesTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			bugFixesTextBox.Location = new System.Drawing.Point(2, 305);
			bugFixesTextBox.MinimumSize = new System.Drawing.Size(4, 75);
			bugFixesTextBox.Name = "bugFixesTextBox";
			bugFixesTextBox.ReadOnly = true;
			bugFixesTextBox.Size = new System.Drawing.Size(627, 75);
			bugFixesTextBox.TabIndex = 7;
			bugFixesTextBox.Text = "";
			// 
			// descriptionLabelTextBox
			// 
			descriptionLabelTextBox.BackColor = System.Drawing.SystemColors.Window;
			descriptionLabelTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			descriptionLabelTextBox.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			descriptionLabelTextBox.Location = new System.Drawing.Point(2, 2);
			descriptionLabelTextBox.MaximumSize = new System.Drawing.Size(0, 20);
			descriptionLabelTextBox.MinimumSize = new System.Drawing.Size(0, 20);
			descriptionLabelTextBox.Multiline = false;
			descriptionLabelTextBox.Name = "descriptionLabelTextBox";
			descriptionLabelTextBox.ReadOnly = true;
			descriptionLabelTextBox.Size = new System.Drawing.Size(627, 20);
			descriptionLabelTextBox.TabIndex = 0;
			descriptionLabelTextBox.Text = "Description";
			descriptionLabelTextBox.WordWrap = false;
			// 
			// descriptionTextBox
			// 
			descriptionTextBox.BackColor = System.Drawing.SystemColors.Window;
			descriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			descriptionTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			descriptionTextBox.Location = new System.Drawing.Point(2, 26);
			descriptionTextBox.MinimumSize = new System.Drawing.Size(4, 45);
			descriptionTextBox.Name = "descriptionTextBox";
			descriptionTextBox.ReadOnly = true;
			descriptionTextBox.Size = new System.Drawing.Size(627, 45);
			descriptionTextBox.TabIndex = 1;
			descriptionTextBox.Text = "";
			// 
			// newFeaturesLabelTextBox
			// 
			newFeaturesLabelTextBox.BackColor = System.Drawing.SystemColors.Window;
			newFeaturesLabelTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			newFeaturesLabelTextBox.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			newFeaturesLabelTextBox.Location = new System.Drawing.Point(2, 75);
			newFeaturesLabelTextBox.MaximumSize = new System.Drawing.Size(0, 20);
			newFeaturesLabelTextBox.MinimumSize = new System.Drawing.Size(0, 20);
			newFeaturesLabelTextBox.Multiline = false;
			newFeaturesLabelTextBox.Name = "newFeaturesLabelTextBox";
			newFeaturesLabelTextBox.ReadOnly = true;
			newFeaturesLabelTextBox.Size = new System.Drawing.Size(627, 20);
			newFeaturesLabelTextBox.TabIndex = 2;
			newFeaturesLabelTextBox.Text = "New Features";
			newFeaturesLabelTextBox.WordWrap = false;
			// 
			// newFeaturesTextBox
			// 
			newFeaturesTextBox.BackColor = System.Drawing.SystemColors.Window;
			newFeaturesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			newFeaturesTextBox.BulletIndent = 8;
			newFeaturesTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			newFeaturesTextBox.Location = new System.Drawing.Point(2, 99);
			newFeaturesTextBox.MinimumSize = new System.Drawing.Size(4, 75);
			newFeaturesTextBox.Name = "newFeaturesTextBox";
			newFeaturesTextBox.ReadOnly = true;
			newFeaturesTextBox.Size = new System.Drawing.Size(627, 75);
			newFeaturesTextBox.TabIndex = 3;
			newFeaturesTextBox.Text = "";
			// 
			// bugFixesLabelTextBox
			// 
			bugFixesLabelTextBox.BackColor = System.Drawing.SystemColors.Window;
			bugFixesLabelTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			bugFixesLabelTextBox.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			bugFixesLabelTextBox.Location = new System.Drawing.Point(2, 281);
			bugFixesLabelTextBox.MaximumSize = new System.Drawing.Size(0, 20);
			bugFixesLabelTextBox.MinimumSize = new System.Drawing.Size(0, 20);
			bugFixesLabelTextBox.Multiline = false;
			bugFixesLabelTextBox.Name = "bugFixesLabelTextBox";
			bugFixesLabelTextBox.ReadOnly = true;
			bugFixesLabelTextBox.Size = new System.Drawing.Size(627, 20);
			bugFixesLabelTextBox.TabIndex = 6;
			bugFixesLabelTextBox.Text = "Fixes";
			bugFixesLabelTextBox.WordWrap = false;
			// 
			// enhancementsLabelTextBox
			// 
			enhancementsLabelTextBox.BackColor = System.Drawing.SystemColors.Window;
			enhancementsLabelTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			enhancementsLabelTextBox.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			enhancementsLabelTextBox.Location = new System.Drawing.Point(2, 178);
			enhancementsLabelTextBox.MaximumSize = new System.Drawing.Size(0, 20);
			enhancementsLabelTextBox.MinimumSize = new System.Drawing.Size(0, 20);
			enhancementsLabelTextBox.Multiline = false;
			enhancementsLabelTextBox.Name = "enhancementsLabelTextBox";
			enhancementsLabelTextBox.ReadOnly = true;
			enhancementsLabelTextBox.Size = new System.Drawing.Size(627, 20);
			enhancementsLabelTextBox.TabIndex = 4;
			enhancementsLabelTextBox.Text = "Added Functionality";
			enhancementsLabelTextBox.WordWrap = false;
			// 
			// enhancementsTextBox
			// 
			enhancementsTextBox.BackColor = System.Drawing.SystemColors.Window;
			enhancementsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			enhancementsTextBox.BulletIndent = 8;
			enhancementsTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			enhancementsTextBox.Location = new System.Drawing.Point(2, 202);
			enhancementsTextBox.MinimumSize = new System.Drawing.Size(4, 75);
			enhancementsTextBox.Name = "enhancementsTextBox";
			enhancementsTextBox.ReadOnly = true;
			enhancementsTextBox.Size = new System.Drawing.Size(627, 75);
			enhancementsTextBox.TabIndex = 5;
			enhancementsTextBox.Text = "";
			// 
			// layoutControlGroup1
			// 
			layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			layoutControlGroup1.GroupBordersVisible = false;
			layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem5, layoutControlItem6, layoutControlItem7, layoutControlItem8, layoutControlItem9, layoutControlItem10, layoutControlItem11, layoutControlItem12 });
			layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			layoutControlGroup1.Name = "layoutControlGroup1";
			layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			layoutControlGroup1.Size = new System.Drawing.Size(631, 382);
			layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			layoutControlGroup1.Text = "layoutControlGroup1";
			layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem5
			// 
			layoutControlItem5.Control = bugFixesTextBox;
			layoutControlItem5.CustomizationFormText = "layoutControlItem5";
			layoutControlItem5.Location = new System.Drawing.Point(0, 303);
			layoutControlItem5.Name = "layoutControlItem5";
			layoutControlItem5.Size = new System.Drawing.Size(631, 79);
			layoutControlItem5.Text = "layoutControlItem5";
			layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem5.TextToControlDistance = 0;
			layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			layoutControlItem6.Control = bugFixesLabelTextBox;
			layoutControlItem6.CustomizationFormText = "layoutControlItem6";
			layoutControlItem6.Location = new System.Drawing.Point(0, 279);
			layoutControlItem6.Name = "layoutControlItem6";
			layoutControlItem6.Size = new System.Drawing.Size(631, 24);
			layoutControlItem6.Text = "layoutControlItem6";
			layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem6.TextToControlDistance = 0;
			layoutControlItem6.TextVisible = false;
			// 
			// layoutControlItem7
			// 
			layoutControlItem7.Control = enhancementsTextBox;
			layoutControlItem7.CustomizationFormText = "layoutControlItem7";
			layoutControlItem7.Location = new System.Drawing.Point(0, 200);
			layoutControlItem7.Name = "layoutControlItem7";
			layoutControlItem7.Size = new System.Drawing.Size(631, 79);
			layoutControlItem7.Text = "layoutControlItem7";
			layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem7.TextToControlDistance = 0;
			layoutControlItem7.TextVisible = false;
			// 
			// layoutControlItem8
			// 
			layoutControlItem8.Control = enhancementsLabelTextBox;
			layoutControlItem8.CustomizationFormText = "layoutControlItem8";
			layoutControlItem8.Location = new System.Drawing.Point(0, 176);
			layoutControlItem8.Name = "layoutControlItem8";
			layoutControlItem8.Size = new System.Drawing.Size(631, 24);
			layoutControlItem8.Text = "layoutControlItem8";
			layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem8.TextToControlDistance = 0;
			layoutControlItem8.TextVisible = false;
			// 
			// layoutControlItem9
			// 
			layoutControlItem9.Control = newFeaturesTextBox;
			layoutControlItem9.CustomizationFormText = "layoutControlItem9";
			layoutControlItem9.Location = new System.Drawing.Point(0, 97);
			layoutControlItem9.Name = "layoutControlItem9";
			layoutControlItem9.Size = new System.Drawing.Size(631, 79);
			layoutControlItem9.Text = "layoutControlItem9";
			layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem9.TextToControlDistance = 0;
			layoutControlItem9.TextVisible = false;
			layoutControlItem9.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// layoutControlItem10
			// 
			layoutControlItem10.Control = newFeaturesLabelTextBox;
			layoutControlItem10.CustomizationFormText = "layoutControlItem10";
			layoutControlItem10.Location = new System.Drawing.Point(0, 73);
			layoutControlItem10.Name = "layoutControlItem10";
			layoutControlItem10.Size = new System.Drawing.Size(631, 24);
			layoutControlItem10.Text = "layoutControlItem10";
			layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem10.TextToControlDistance = 0;
			layoutControlItem10.TextVisible = false;
			layoutControlItem10.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// layoutControlItem11
			// 
			layoutControlItem11.Control = descriptionTextBox;
			layoutControlItem11.CustomizationFormText = "layoutControlItem11";
			layoutControlItem11.Location = new System.Drawing.Point(0, 24);
			layoutControlItem11.Name = "layoutControlItem11";
			layoutControlItem11.Size = new System.Drawing.Size(631, 49);
			layoutControlItem11.Text = "layoutControlItem11";
			layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem11.TextToControlDistance = 0;
			layoutControlItem11.TextVisible = false;
			// 
			// layoutControlItem12
			// 
			layoutControlItem12.Control = descriptionLabelTextBox;
			layoutControlItem12.CustomizationFormText = "layoutControlItem12";
			layoutControlItem12.Location = new System.Drawing.Point(0, 0);
			layoutControlItem12.Name = "layoutControlItem12";
			layoutControlItem12.Size = new System.Drawing.Size(631, 24);
			layoutControlItem12.Text = "layoutControlItem12";
			layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem12.TextToControlDistance = 0;
			layoutControlItem12.TextVisible = false;

			// 
			// labelControl1
			// 
			labelControl1.Appearance.Font = new System.Drawing.Font("Times New Roman", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelControl1.Appearance.Options.UseFont = true;
			labelControl1.Location = new System.Drawing.Point(5, 5);
			labelControl1.MaximumSize = new System.Drawing.Size(0, 40);
			labelControl1.MinimumSize = new System.Drawing.Size(0, 40);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new System.Drawing.Size(648, 40);
			labelControl1.StyleController = mainLayoutControl;
			labelControl1.TabIndex = 4;
			labelControl1.Text = "Available CribMaster Software Updates";
			// 
			// mainLayoutControlGroup
			// 
			mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
			mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, layoutControlItem4, emptySpaceItem1 });
			mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			mainLayoutControlGroup.Name = "mainLayoutControlGroup";
			mainLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			mainLayoutControlGroup.Size = new System.Drawing.Size(658, 583);
			mainLayoutControlGroup.Text = "mainLayoutControlGroup";
			mainLayoutControlGroup.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			layoutControlItem1.Control = labelControl1;
			layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new System.Drawing.Size(652, 44);
			layoutControlItem1.Text = "layoutControlItem1";
			layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem1.TextToControlDistance = 0;
			layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			layoutControlItem2.Control = splitContainerControl1;
			layoutControlItem2.CustomizationFormText = "layoutControlItem2";
			layoutControlItem2.Location = new System.Drawing.Point(0, 44);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new System.Drawing.Size(652, 509);
			layoutControlItem2.Text = "layoutControlItem2";
			layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem2.TextToControlDistance = 0;
			layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			layoutControlItem3.Control = cancelButton;
			layoutControlItem3.CustomizationFormText = "layoutControlItem3";
			layoutControlItem3.Location = new System.Drawing.Point(573, 553);
			layoutControlItem3.Name = "layoutControlItem3";
			layoutControlItem3.Size = new System.Drawing.Size(79, 24);
			layoutControlItem3.Text = "layoutControlItem3";
			layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem3.TextToControlDistance = 0;
			layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			layoutControlItem4.Control = okButton;
			layoutControlItem4.CustomizationFormText = "layoutControlItem4";
			layoutControlItem4.Location = new System.Drawing.Point(494, 553);
			layoutControlItem4.Name = "layoutControlItem4";
			layoutControlItem4.Size = new System.Drawing.Size(79, 24);
			layoutControlItem4.Text = "layoutControlItem4";
			layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem4.TextToControlDistance = 0;
			layoutControlItem4.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			emptySpaceItem1.Location = new System.Drawing.Point(0, 553);
			emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 24);
			emptySpaceItem1.MinSize = new System.Drawing.Size(10, 24);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new System.Drawing.Size(494, 24);
			emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			emptySpaceItem1.Text = "emptySpaceItem1";
			emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// SoftwareUpdatesSelectionControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			AutoScroll = true;
			Controls.Add(mainLayoutControl);
			MinimumSize = new System.Drawing.Size(0, 320);
			Name = "SoftwareUpdatesSelectionControl";
			Size = new System.Drawing.Size(658, 583);
			((System.ComponentModel.ISupportInitialize) mainLayoutControl).EndInit();
			mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) splitContainerControl1).EndInit();
			splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) layoutControl1).EndInit();
			layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) layoutControlGroup1).EndInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem5).EndInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem6).EndInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem7).EndInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem8).EndInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem9).EndInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem10).EndInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem11).EndInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem12).EndInit();
			((System.ComponentModel.ISupportInitialize) mainLayoutControlGroup).EndInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem1).EndInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem2).EndInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem3).EndInit();
			((System.ComponentModel.ISupportInitialize) layoutControlItem4).EndInit();
			((System.ComponentModel.ISupportInitialize) emptySpaceItem1).EndInit();
			((System.ComponentModel.ISupportInitialize) bindingSource1).EndInit();
			ResumeLayout(false);

		}

		/// <summary>
		/// Filled by UpdatesListGrid_CreateUnboundGridColumns and compared by reference in
		/// UpdatesListGrid_SetReadOnlyColumns.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn _colUpdateName;
		private DevExpress.XtraGrid.Columns.GridColumn _colReleaseDate;
		private DevExpress.XtraGrid.Columns.GridColumn _colSize;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private CheckGridControl updatesListGrid;
		private System.Windows.Forms.RichTextBox descriptionLabelTextBox;
		private System.Windows.Forms.BindingSource bindingSource1;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		private DevExpress.XtraEditors.SimpleButton okButton;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private System.Windows.Forms.RichTextBox descriptionTextBox;
		private System.Windows.Forms.RichTextBox newFeaturesLabelTextBox;
		private System.Windows.Forms.RichTextBox newFeaturesTextBox;
		private System.Windows.Forms.RichTextBox enhancementsLabelTextBox;
		private System.Windows.Forms.RichTextBox enhancementsTextBox;
		private System.Windows.Forms.RichTextBox bugFixesTextBox;
		private System.Windows.Forms.RichTextBox bugFixesLabelTextBox;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		#endregion
		/// <summary>
		/// Starts empty and is changed only by updatesListGrid_SelectionChanged.
		/// </summary>
		private List<SoftwareUpdateInfo> _updatesToInstall = new List<SoftwareUpdateInfo>();
	}
}
