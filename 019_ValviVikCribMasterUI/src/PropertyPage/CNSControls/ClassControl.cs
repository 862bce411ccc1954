using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Controls.CNSControls;
using ValviVik.CribMaster.Util;
using Csla;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraReports.UI;
using DevExpress.Data;
using DevExpress.Utils;

namespace ValviVik.CribMaster.UI.PropertyPage.CNSControls
{
	public partial class ClassControl : DelayedBindingControl
	{
		private ClassDef _current;

		public ClassControl()
		{
			InitializeComponent();
		}

		protected override void PrebindControls()
		{
			defaultItemTypeNoLookUpEdit.Properties.DataSource = ItemTypeList.GetList();
			defaultItemClassLookUpEdit.Properties.DataSource = ItemClassList.GetList();
			AttributeTypeEdit.DataSource = AttributeTypeList.GetList();
			// Only classes with ParentClassNo of 0 are offered as parents, so a minor class can
			// only hang under a major class.
			parentClassNoLookUpEdit.Properties.DataSource = ClassDef.GetList("ParentClassNo = 0");
			// A setting of 0 (also the default when the setting is absent) turns group support
			// off.
			if (GlobalSettingsCache.CNS.GetSetting("CNS", "EnableGroupSupport", 0) == 0) {
				// Disable editing the item group since it is not used.
				defaultItemClassLookUpEdit.Properties.ReadOnly = true;
			}
		}

		protected override void UpdateBindingSource(BindingSource src)
		{
			var classDef = src.Current as ClassDef;
			if (classDef != null)
			{
				_current = classDef;
				classDefBindingSource.DataSource = _current;
				attributeDefBindingSource.DataSource = _current.AttributeDefList;
				classKeywordGrid.DataSource = _current.ClassKeywordList;
				// Only a minor class may change its parent; for a major class the parent lookup
				// stays disabled as well as hidden.
				parentClassNoLookUpEdit.Enabled = _current.IsMinorClass;
				// Called here because CheckedChanged may not fire when the bound value is the same
				// as the previous object's, leaving the sequence editors in a stale state.
				usesSeqIDGeneration();

				if ( !_current.IsMinorClass )
				{
					//if this is the major class there should not be any atributes to edit
					layoutControlItem16.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
					// Also, set the Parent class control to be invisible.
					layoutControlItem19.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
					// Also, change the prompt accordingly.
					layoutControlItem8.Text = "Major Class:";
					// The attribute toolbar is hidden with the grid so attribute commands cannot
					// run against a major class.
					bar1.Visible = false;
				}else
				{
					layoutControlItem19.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
					layoutControlItem16.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
					// Also, change the prompt accordingly.
					layoutControlItem8.Text = "Minor Class:";
					bar1.Visible = true;
				}
			}
		}

		private void newClassKeywordButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (_current != null)
			{
				// Process the "ADD" button click.
				if (e.Button.Kind == ButtonPredefines.Up)
				{
					// Get the object selected in the drop-down.
					string toAdd = newClassKeywordButtonEdit.EditValue as string;
					// Make sure we have an object.
					if (!string.IsNullOrEmpty(toAdd))
					{
						// Treat the field as an ID List because we are only showing the ID alone in the editable list.
						var curClassKeyword = _current.ClassKeywordList.FirstOrDefault(x => string.Equals(x.Keyword, toAdd));

						if (curClassKeyword == null)
						{
							// Only add it if it is not already in the list.
							var newClassKeyword = _current.ClassKeywordList.AddNew();
							newClassKeyword.Keyword = toAdd;
							wxGridView1.SetFocusedObject(newClassKeyword, false);
						}
						else
						{
							wxGridView1.SetFocusedObject(curClassKeyword, false);
						}
					}
				}
				else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Down)
				{
					// Get the object selected in the drop-down.
					string toRemove = newClassKeywordButtonEdit.EditValue as string;
					// Make sure we have an object.
					if (!string.IsNullOrEmpty(toRemove))
					{
						// Treat the field as an ID List because we are only showing the ID alone in the editable list.
						var curClassKeyword = _current.ClassKeywordList.FirstOrDefault(x => string.Equals(x.Keyword, toRemove));

						if (curClassKeyword != null)
						{
							// Only remove it if it is in the list.
							_current.ClassKeywordList.Remove(curClassKeyword);
						}
					}
				}
			}

		}

		private void barItemProperties_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ShowAttributeProperties();
		}

		private void ShowAttributeProperties()
		{
			// Commit any in-progress cell edit into the row before checking IsDirty, otherwise a
			// pending edit would not count as a change.
			wxGridView2.CloseEditor();
			wxGridView2.UpdateCurrentRow();
			var rowHandle = wxGridView2.FocusedRowHandle;
			PropertyPageControl propertyPageControl = ControlFactory.FindParentControl<PropertyPageControl>(this);
			if (propertyPageControl != null)
			{
				// A dirty object is saved first so the attribute page opens on stored data; if the
				// save fails nothing opens. The focused row is captured beforehand and restored
				// after, since saving can rebind the grid and move focus.
				if (!_current.IsDirty || propertyPageControl.SaveCurrentObjectWithErrorDisplay())
				{
					wxGridView2.FocusedRowHandle = rowHandle;
					var attrDef = wxGridView2.GetRow(rowHandle) as AttributeDef;
					if (attrDef != null)
					{
						Commands.Dispatcher.ExecuteCommand("PropertyPageByKey", this,
							new PropertyPageViewByKeyCommand.CommandArgs(typeof(AttributeDef), attrDef.AttributeDefNo));
					}
				}
			}
		}

		private void wxGridView2_DoubleClick(object sender, EventArgs e)
		{
			ShowAttributeProperties();
		}

		private void wxGridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			ShowFocusedKeyword();
		}

		private void wxGridView1_GotFocus(object sender, EventArgs e)
		{
			ShowFocusedKeyword();
		}

		private void ShowFocusedKeyword()
		{
			// Group or new-item rows have non-data handles; they are skipped so the keyword box
			// keeps its text.
			var curRow = WxGrid.IsDataRowHandle(wxGridView1.FocusedRowHandle) ? wxGridView1.GetFocusedRow() as ClassKeyword : null;
			if (curRow != null)
			{
				newClassKeywordButtonEdit.EditValue = curRow.Keyword.ToString();
			}
		}

		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			wxGridView2.AddNewObject(true);
		}

		private void barButtonDeleteAttribute_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{

			// Give the control the focus so that it can fire the Leave() event.
			Focus();
			// Focus() runs first so the grid's Leave handling commits its editor before the
			// focused row is read.
			var attributeDef = wxGridView2.GetFocusedRow() as AttributeDef;
			if (attributeDef != null)
			{
				wxGridView2.CloseEditor();
				Commands.Dispatcher.ExecuteCommand("DeleteChildObjectCommand", this, attributeDef);
			}
		}
		private void barButtonListUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Give the control the focus so that it can fire the Leave() event.
			Focus();
			// Move Up reads the binding source's current row while Move Down reads the grid's
			// focused row; both are expected to point at the same attribute.
			var attributeDef = attributeDefBindingSource.Current as AttributeDef;
			if ( attributeDef != null )
			{
				ResequenceHelper<AttributeDef>.MoveUp( _current.AttributeDefList, attributeDef, 1 );
				// Resequencing changes AttributeSequence values but not list order, so the grid is
				// re-sorted to show the new order.
				SortGridBySequence();
			}
		}

		private void barButtonListDwn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Give the control the focus so that it can fire the Leave() event.
			Focus();
			var attributeDef = wxGridView2.GetFocusedRow() as AttributeDef;
			if ( attributeDef != null )
			{
				ResequenceHelper<AttributeDef>.MoveDown( _current.AttributeDefList, attributeDef, 1 );
				SortGridBySequence();
			}
		}

		private void SortGridBySequence()
		{
			wxGridView2.SortByField("AttributeSequence", ColumnSortOrder.Ascending);
		}
		private void nextSeqIDButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if ( _current != null )
			{
				// The button recalculates the next ID from existing data; the result reaches the
				// editor through the binding on NextSeqID.
				_current.RecalculateMaxSequentialID();
			}
		}

		private void usesSeqIDGeneration()
		{
			if(useSeqIDCheckEdit.Checked)
			{
				nextSeqIDButtonEdit.Enabled = true;
				minSeqDigitsSpinEdit.Enabled = true;
			}
			else
			{
				nextSeqIDButtonEdit.Enabled = false;
				minSeqDigitsSpinEdit.Enabled = false;
			}
		}

		private void useSeqIDCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			usesSeqIDGeneration();
		}

		// Prompt to ADD a new Item Group.
	 	//This allows a user to click the "Down-Arrow (▼)" button in an editor to display a "listbox" of values.
	 	//If the user enters a value that is not in the list, this is the callback for what to do with it.
		private void defaultItemClassLookUpEdit_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
		{
			// Make sure that the value was entered.
			if (!string.IsNullOrEmpty(((LookUpEdit) sender).Text))
			{
				// Create the dialog to add a new Item Group.
				string currentEditValue = ((LookUpEdit) sender).Text;
				var newItemClass = ITEMCLASS.Create();
				newItemClass.ItemClass = currentEditValue;

				Form dlg = new AddClassDefItemClass(newItemClass);
				dlg.StartPosition = FormStartPosition.CenterScreen;
				// Display the dialog and allow the user to add a new type.
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// Hit the database and refresh the list.
					ItemClassList.RefreshList();

					defaultItemClassLookUpEdit.Properties.DataSource = ItemClassList.GetList();
					// Since the Primary Key is the visual cue for this list it can be done like below.
					defaultItemClassLookUpEdit.Text = currentEditValue;
					e.Handled = true;
				}
			}
		}

		private void wxGridView2_OnSetColumnEdits(object sender, WxGridView.WxGridViewEventArgs e)
		{
			// Columns may be created at runtime, so the lookup editor is attached whenever the
			// view assigns column editors; a missing column is ignored.
			var column = e.View.Columns["AttributeTypeNo"];
			if ( column != null )
			{
				column.ColumnEdit = AttributeTypeEdit;
			}
		}
	}
}
