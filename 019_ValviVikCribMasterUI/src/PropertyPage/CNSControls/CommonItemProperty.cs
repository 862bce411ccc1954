/*
 * Edits a common item either on its own or through an inventory item linked to one.
 * UpdateBindingSource checks the type of the page's current object: a CommonItem is bound
 * directly, an INVENTRY with a common item binds both binding sources, and an INVENTRY without one
 * gets the object from CommonItem.GetNullCommonItem. SetViewMode then sets which editors are
 * read-only and which of the five item-number buttons work, based on the mode and the user's
 * permissions. The attribute grid shows the common item's ValueList and picks a lookup or spin
 * editor for each row. The button and selection handlers check whether iNVENTRYBindingSource holds
 * an item to tell which case they are in.
 */
using System;
using System.Linq;
using ValviVik.CribMaster.Data;
using static ValviVik.CribMaster.Data.Security.SecurityMgrProxy;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;
using Csla.WORMapper;
using System.Windows.Forms;
using Dispatcher = ValviVik.CribMaster.UI.Commands.Dispatcher;
using ValviVik.CribMaster.UI.Controls.CNSControls;

namespace ValviVik.CribMaster.UI.PropertyPage.CNSControls
{
    public partial class CommonItemProperty : DelayedBindingControl
    {
        /// <summary>
        /// Guard so InitializeFromCommand reads the command context only once per control instance,
        /// even if PrebindControls runs again.
        /// </summary>
        private bool _bInitializedFromCommand = false;
        /// <summary>
        /// Filled by InitializeFromCommand: either the ClassDef the command targeted, or the minor
        /// class of a targeted common item.
        /// </summary>
        private ClassDef _Class;
        /// <summary>
        /// The AttributeDef whose value list now fills the shared lookup editor, so the sorted list
        /// is rebuilt only when the row being edited belongs to a different attribute.
        /// </summary>
        private AttributeDef _lastValueList;
        /// <summary>
        /// A single lookup dialog kept for the life of the control and shown modally by the
        /// ellipsis button of the number editor.
        /// </summary>
        CNSLookupItemControl CILookup = new CNSLookupItemControl();

        public CommonItemProperty()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chosen by UpdateBindingSource from the bound object, except VM_CreateCIFromItem, which
        /// only the Plus button sets.
        /// </summary>
        enum viewMode { VM_CINumber=0, VM_LinkedItem=1, VM_UnlinkedItem=2, VM_CreateCIFromItem=3 };

        /// <summary>
        /// Major classes are those with ParentClassNo 0 and minor classes are all others.
        /// SetEditingGeneratedFieldsOption sets ReadOnly on the number and description editors, but
        /// SetViewMode, run later from UpdateBindingSource, writes those same flags, so its values
        /// are the ones left in force.
        /// </summary>
        protected override void PrebindControls()
        {    
            majorClass.Properties.DataSource = ClassDef.GetReadOnlyList("ParentClassNo = 0", "ClassName");
            // Applies only to bindings added to majorClass after this line, making them write to
            // the source on every change instead of on validation.
            majorClass.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            
            // Starts with every child class. majorClass_EditValueChanged narrows it to the
            // children of one major class.
            minorClass.Properties.DataSource = ClassDef.GetReadOnlyList("ParentClassNo != 0", "ClassName");

            wxGridView1.EnableInactiveRecordDisplay(true);
            SetPerLinkControlOption();
            SetEditingGeneratedFieldsOption();

            InitializeFromCommand();
            // Looks for an enclosing property page. If there is none, the add-new and cancel
            // handlers are never hooked.
            PropertyPageControl pg = ControlFactory.FindParentControl<PropertyPageControl>(this);
            if (pg != null)
            {
                pg.BeforeCancelEdit += new PropertyPageControl.BeforeCancelEditEventHandler(propertyPage_BeforeCancelEdit);
                pg.AddingNew += new PropertyPageControl.AddingNewEventHandler(propertyPage_AddingNew);
            }

            // The lookup both shows and stores AVLText, so the grid cell receives the value's
            // text, not a key.
            repositoryItemLookUpEdit1.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("AVLText", "Value Name"));
            repositoryItemLookUpEdit1.DisplayMember = "AVLText";
            repositoryItemLookUpEdit1.ValueMember = "AVLText";   
         }

        /// <summary>
        /// Gives a new object the same class as the current one. For an INVENTRY without a common
        /// item, args.NewObject is left unset here.
        /// </summary>
        void propertyPage_AddingNew(object sender, PropertyPageControl.AddingNewEventArgs args)
        {
            if (args.CurrentObject is CommonItem)
            {
                CommonItem currentCI = (CommonItem)args.CurrentObject;
                CommonItem newCI = CommonItem.Create();
                newCI.ClassNo = currentCI.ClassNo;
                args.NewObject = newCI;
            }
            else if (args.CurrentObject is INVENTRY)
            {
                INVENTRY currentItem = (INVENTRY)args.CurrentObject;
                if (currentItem.CommonItemObject != null)
                {
                    INVENTRY newItem = INVENTRY.Create();
                    // The new item's common item is made as a child object, so it belongs to the
                    // new INVENTRY.
                    newItem.CommonItemObject = WORMapperBusinessBase<CommonItem>.CreateChild();
                    newItem.CommonItemObject.ClassNo = currentItem.CommonItemObject.ClassNo;
                    args.NewObject = newItem;
                }
            }
        }

        /// <summary>
        /// Calls InvalidateValueList on the bound common item, the same call
        /// minorClass_EditValueChanged makes before reading ValueList again after a class change.
        /// </summary>
        void propertyPage_BeforeCancelEdit(object sender, PropertyPageControl.BeforeCancelEditEventArgs args)
        {
            CommonItem item = commonItemBindingSource.Current as CommonItem;
            if (item != null)
            {
                item.InvalidateValueList();
            }
        }

        private void InitializeFromCommand()
        {
            if (!_bInitializedFromCommand)
            {
                _bInitializedFromCommand = true;
                // The arguments of the UI command now being invoked. This is null when the control
                // is built outside a command, and then _Class stays unset.
                UICommand.InvokeEventArgs args = AutoLocalContext<UICommand.InvokeEventArgs>.GetCurrent();
                if (args != null)
                {
                    if (args.Target is ClassDef)
                    {
                        _Class = args.Target as ClassDef;
                    }

                    if (args.Target is CommonItem)
                    {
                        CommonItem item = args.Target as CommonItem;
                        _Class = item.MinorClassDefObject;
                    }
                }
            }
        }

        /// <summary>
        /// The two type checks are independent. A current object that is neither type leaves every
        /// binding and mode as it was.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
        {
            if (src.Current is CommonItem)
            {

                SetViewMode(viewMode.VM_CINumber);
                // Clearing the inventory source makes its Current null. SaveAndCreateLike_Click,
                // the number buttons and CILookup_CISelection read that as the common-item-only
                // case.
                iNVENTRYBindingSource.DataSource = null;
                // Only this branch disables the three link check boxes. The INVENTRY branches
                // leave them in whatever state was last set.
                HideLinkControls(true);
                commonItemBindingSource.DataSource = src.Current;
                CommonItem item = commonItemBindingSource.Current as CommonItem;
                if (item != null)
                {
                    wxGrid1.DataSource = item.ValueList; 
                    // Locking is applied only for a directly bound common item. It uses Enabled,
                    // so it stacks on top of the ReadOnly flags that SetViewMode has just set.
                    LockForEditing(item.IsLocked);
                }
            }

            if (src.Current is INVENTRY)
            {
                INVENTRY iArticle = src.Current as INVENTRY;
                if (iArticle.CommonItemObject != null)
                {
                    commonItemBindingSource.DataSource = iArticle.CommonItemObject;
                    iNVENTRYBindingSource.DataSource = iArticle;
                    wxGrid1.DataSource = iArticle.CommonItemObject.ValueList;
                    // Both sources are bound before the mode is set, so the number buttons see a
                    // bound inventory item.
                    SetViewMode(viewMode.VM_LinkedItem);
                }
                else
                {
                    
                    // Keeps a CommonItem in the common binding source so the bound editors still
                    // have an object. The grid is cleared and the unlinked mode makes the editors
                    // read-only.
                    commonItemBindingSource.DataSource = CommonItem.GetNullCommonItem();
                    iNVENTRYBindingSource.DataSource = iArticle;
                    wxGrid1.DataSource = null;
                    SetViewMode(viewMode.VM_UnlinkedItem);
                }
            }
        }

        private void commonItem_AttributeValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on user clicks and when binding changes the value, so enablement follows the item's
        /// CILocked flag either way.
        /// </summary>
        private void cILockedCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            LockForEditing(cILockedCheckEdit.Checked);         
        }
        
        /// <summary>
        /// The flag is inverted, so true means disabled. For example, a locked item passes true, b
        /// becomes false, and all nine editors below are disabled. The lock check box itself is not
        /// touched, so it can still be used to unlock the item.
        /// </summary>
        private void LockForEditing(bool b)
        {
            if (b)
                b = false;
            else
                b = true;

            majorClass.Enabled = b;
            minorClass.Enabled = b;
            wxGrid1.Enabled = b;
            cIDescription1OvrCheckEdit.Enabled = b;
            cIDescription1TextEdit.Enabled = b;
            cIDescription2OvrCheckEdit.Enabled = b;
            cIDescription2TextEdit.Enabled = b;
            cINumberButtonEdit.Enabled = b;
            cINumberOvrCheckEdit.Enabled = b;
        }

        private void wxGridView1_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // Only the Value column gets a per-row editor. Rows whose attribute neither uses a
            // value list nor has type 1 keep the column's default editor.
            if (e.Column.FieldName == "Value")
            {
                CommonItemAttributeValue iav = wxGridView1.GetRow(e.RowHandle) as CommonItemAttributeValue;
                if (iav.UseValueList)
                {
                    //fill or refill the combobox
                    if (!object.Equals(_lastValueList, iav.AttributeDefObject))
                    {
                        // The values are sorted by AVLSequence and copied to an array when the
                        // attribute changes.
                        repositoryItemLookUpEdit1.DataSource = iav.AttributeDefObject.AttributeValueListList.OrderBy(x => x.AVLSequence).ToArray();
                        _lastValueList = iav.AttributeDefObject;
                    }
                    e.RepositoryItem = repositoryItemLookUpEdit1;
                }
                else if (iav.AttributeTypeNo == 1)
                {
                    // A bound the attribute does not define is opened to the full decimal range,
                    // since the spin editor is shared between rows.
                    if (iav.AttributeMinValue != null)
                        repositoryItemSpinEdit1.MinValue = iav.AttributeMinValue.Value;
                    else
                        repositoryItemSpinEdit1.MinValue = decimal.MinValue;
                    // Example: a row with minimum 5 and no maximum gets 5 to decimal.MaxValue. The
                    // next row with neither bound is reset to the full range, not left at 5.
                    if (iav.AttributeMaxValue != null)
                        repositoryItemSpinEdit1.MaxValue = iav.AttributeMaxValue.Value;
                    else
                        repositoryItemSpinEdit1.MaxValue = decimal.MaxValue;
                    e.RepositoryItem = repositoryItemSpinEdit1;
                }
            }
        }

        /// <summary>
        /// Reacts when a minor class is picked, keeps the attribute grid in step with the new
        /// class, and then syncs the major class shown.
        /// </summary>
        private void minorClass_EditValueChanged(object sender, EventArgs e)
        {
            CommonItem item = commonItemBindingSource.Current as CommonItem;
            if (item != null)
            {

                // A cleared box (DBNull) does not change ClassNo. It only triggers the major-class
                // sync below.
                if (!DBNull.Value.Equals(minorClass.EditValue))
                {
                    // This skips the rewrite when the box already matches the item, for example
                    // when binding has just pushed ClassNo into the editor.
                    if (!item.ClassNo.Equals(minorClass.EditValue))
                    {
                        // Writes the selection into ClassNo at once rather than waiting for
                        // validation, so the ValueList rebuilt after InvalidateValueList belongs
                        // to the new class.
                        minorClass.DataBindings[0].WriteValue();
                        item.InvalidateValueList();
                        wxGrid1.DataSource = item.ValueList;
                    }
                }
                if (item.MajorClassNo.HasValue)
                {
                    // Setting majorClass runs majorClass_EditValueChanged, which reloads
                    // minorClass with only that major class's children.
                    majorClass.EditValue = item.MajorClassNo;
                }
            }
        }

        private void majorClass_EditValueChanged(object sender, EventArgs e)
        {
            // DBNull counts as 0, meaning no major class is chosen, and the minor list is left as
            // it is.
            int majorClassNo = (DBNull.Value.Equals(majorClass.EditValue) ? 0 : (int)majorClass.EditValue);
            if (majorClassNo != 0)
            {
                // The number fills {0}. For example, major class 12 gives the filter
                // "ParentClassNo = 12".
                minorClass.Properties.DataSource = ClassDef.GetReadOnlyList("ParentClassNo = {0}", "ClassName", majorClassNo);
            }
        }
        
        private void minorClass_Validated(object sender, EventArgs e)
        {
        }

        private void repositoryItemLookUpEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The Delete button on the grid's value lookup clears the cell.
            // repositoryItemLookUpEdit1 allows null input.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                DevExpress.XtraEditors.LookUpEdit box = (DevExpress.XtraEditors.LookUpEdit)sender;
                box.EditValue = null;
            }
        }

       
        /// <summary>
        /// Button indexes 0 to 4 are Ellipsis (lookup), Plus (add), OK (update), Undo (regenerate)
        /// and Delete (unlink), as set in SetViewMode. OK has no branch here. An item that is null
        /// here means a common item is being edited on its own.
        /// </summary>
        private void cINumberButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            CommonItem commonItem = commonItemBindingSource.Current as CommonItem;
            INVENTRY item = iNVENTRYBindingSource.Current as INVENTRY;

            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis )
            {
                CILookup.StartPosition = FormStartPosition.CenterScreen;
                // Removes the selection handler when the dialog closes, so each open of the dialog
                // runs CILookup_CISelection through the one subscription added below.
                CILookup.FormClosed += (s,args)=>
                    {
                        CILookup.CISelection -= CILookup_CISelection;
                    };
                CILookup.CISelection += CILookup_CISelection;
                CILookup.ShowDialog();

            }

            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                // The mode changes even when no inventory item is bound. Only with an item is a
                // common item added and bound in place of the current one.
                SetViewMode(viewMode.VM_CreateCIFromItem);
                if (item != null)
                {
                    item.AddCommonItem();
                    commonItemBindingSource.DataSource = item.CommonItemObject;
                }
            }

            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Undo)
            {
                // Regenerates the generated number and descriptions from the attribute values of
                // the bound common item.
                commonItem.GenerateFieldsFromValues(); 
            }            

            // Unlinking works only from an inventory item. Warnings are shown and the item is
            // saved before the user is asked, and a failed save or warning check stops it.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                if (item != null)
                {
                    PropertyPageControl pg = ControlFactory.FindParentControl<PropertyPageControl>(this);
                    if (pg != null && ExceptionHelper.ShowWarningsOrErrors(item) && pg.SaveCurrentObject( true ) )
                    {
                        int result = Forms.MultiChoiceForm.ShowDialog(string.Format(BOL.Properties.Resources.IDS_CONFIRMCNSDETACH, item.ItemNumber, item.CommonItemObject.CINumber),
                                                                      BOL.Properties.Resources.IDS_CONFIRMCNSDETACH_OPTIONS);

                        // Choice 0 detaches, and UpdateBindingSource then picks the linked or
                        // unlinked mode from whether CommonItemObject is still set. Choice 1
                        // detaches and deletes. Any other choice does nothing.
                        if (result == 0)
                        {
                            item.DetachCINumber();
                            UpdateBindingSource(iNVENTRYBindingSource);
                        }
                        if (result == 1)
                        {
                            item.DetachAndDelete();
                            EditManager.RefreshObjectTracker(item);
                            pg.RefreshCurrentPage(); // This forces the display of the current INVENTRY.
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Permissions are checked on every call. Button states by mode: CINumber allows lookup and
        /// regenerate; LinkedItem allows all, with unlink only for users allowed to link;
        /// UnlinkedItem allows lookup and add with every editor read-only; CreateCIFromItem allows
        /// all but regenerate.
        /// </summary>
        private void SetViewMode(viewMode vm)
        {
            bool canLockUnlockCI = SecurityMgr.CurrentUserHasAccessTo( "Common Numbering System:Lock/Unlock Common Number" );
            bool canLinkCI = SecurityMgr.CurrentUserHasAccessTo( "Common Numbering System:Link/Unlink Item With Common Number" );

            if (vm == viewMode.VM_CINumber) //For CI Control
            {
                majorClass.Properties.ReadOnly = false;
                minorClass.Properties.ReadOnly = false;
                wxGrid1.Enabled = true;
                cIDescription1OvrCheckEdit.Properties.ReadOnly = false;
                cIDescription1TextEdit.Properties.ReadOnly = false;
                cIDescription2OvrCheckEdit.Properties.ReadOnly = false;
                cIDescription2TextEdit.Properties.ReadOnly = false;
                cINumberButtonEdit.Properties.ReadOnly = false;
                cINumberButtonEdit.Properties.Buttons[0].Enabled = true;
                cINumberButtonEdit.Properties.Buttons[1].Enabled = false;
                cINumberButtonEdit.Properties.Buttons[2].Enabled = false;
                cINumberButtonEdit.Properties.Buttons[3].Enabled = true;
                cINumberButtonEdit.Properties.Buttons[4].Enabled = false;

                
                cINumberOvrCheckEdit.Properties.ReadOnly = false;
                // Only users with the lock permission can change the lock flag in this mode, and
                // likewise in the linked and create modes.
                cILockedCheckEdit.Properties.ReadOnly = !canLockUnlockCI;

                SaveAndCreateLike.Enabled = true;
            }

            if (vm == viewMode.VM_LinkedItem)  //For Item linked to CI
            {
                majorClass.Properties.ReadOnly = false;
                minorClass.Properties.ReadOnly = false;
                wxGrid1.Enabled = true;
                cIDescription1OvrCheckEdit.Properties.ReadOnly = false;
                cIDescription1TextEdit.Properties.ReadOnly = false;
                cIDescription2OvrCheckEdit.Properties.ReadOnly = false;
                cIDescription2TextEdit.Properties.ReadOnly = false;
                cINumberButtonEdit.Properties.ReadOnly = false;
                cINumberButtonEdit.Properties.Buttons[0].Enabled = true;
                cINumberButtonEdit.Properties.Buttons[1].Enabled = true;
                cINumberButtonEdit.Properties.Buttons[2].Enabled = true;
                cINumberButtonEdit.Properties.Buttons[3].Enabled = true;
                cINumberButtonEdit.Properties.Buttons[4].Enabled = canLinkCI;
                
                cINumberOvrCheckEdit.Properties.ReadOnly = false;
                cILockedCheckEdit.Properties.ReadOnly = !canLockUnlockCI;

                SaveAndCreateLike.Enabled = true;
            }

            if (vm == viewMode.VM_UnlinkedItem) // Item not linked to CI
            { 
                majorClass.Properties.ReadOnly = true;
                minorClass.Properties.ReadOnly = true;
                wxGrid1.Enabled = false;
                cIDescription1OvrCheckEdit.Properties.ReadOnly = true;
                cIDescription1TextEdit.Properties.ReadOnly = true;
                cIDescription2OvrCheckEdit.Properties.ReadOnly = true;
                cIDescription2TextEdit.Properties.ReadOnly = true;
                cINumberButtonEdit.Properties.ReadOnly = true;
                cINumberButtonEdit.Properties.Buttons[0].Enabled = true;
                cINumberButtonEdit.Properties.Buttons[1].Enabled = true;
                cINumberButtonEdit.Properties.Buttons[2].Enabled = false;
                cINumberButtonEdit.Properties.Buttons[3].Enabled = false;
                cINumberButtonEdit.Properties.Buttons[4].Enabled = false;

                
                cINumberOvrCheckEdit.Properties.ReadOnly = true;
                // The lock box is read-only in the unlinked mode whatever the user's permissions.
                cILockedCheckEdit.Properties.ReadOnly = true;

                SaveAndCreateLike.Enabled = false;     
            }

            if (vm == viewMode.VM_CreateCIFromItem) // New CI created from an item
            {
                majorClass.Properties.ReadOnly = false;
                minorClass.Properties.ReadOnly = false;
                wxGrid1.Enabled = true;
                cIDescription1OvrCheckEdit.Properties.ReadOnly = false;
                cIDescription1TextEdit.Properties.ReadOnly = false;
                cIDescription2OvrCheckEdit.Properties.ReadOnly = false;
                cIDescription2TextEdit.Properties.ReadOnly = false;
                cINumberButtonEdit.Properties.ReadOnly = false;
                cINumberButtonEdit.Properties.Buttons[0].Enabled = true;
                cINumberButtonEdit.Properties.Buttons[1].Enabled = true;
                cINumberButtonEdit.Properties.Buttons[2].Enabled = true;
                cINumberButtonEdit.Properties.Buttons[3].Enabled = false;
                cINumberButtonEdit.Properties.Buttons[4].Enabled = canLinkCI;

                
                cINumberOvrCheckEdit.Properties.ReadOnly = false;
                cILockedCheckEdit.Properties.ReadOnly = !canLockUnlockCI;

                SaveAndCreateLike.Enabled = true;     
            }
        }

        /// <summary>
        /// Sets ReadOnly and Enabled together. Passing false enables all three boxes without
        /// checking the global link settings.
        /// </summary>
        private void HideLinkControls(bool SetReadOnly)
        {
            UseCINumber.Properties.ReadOnly = SetReadOnly;
            UseAsDesc1.Properties.ReadOnly = SetReadOnly;
            UseAsDesc2.Properties.ReadOnly = SetReadOnly;

            UseCINumber.Properties.Enabled = !SetReadOnly;
            UseAsDesc1.Properties.Enabled = !SetReadOnly;
            UseAsDesc2.Properties.Enabled = !SetReadOnly;
        }
        
        /// <summary>
        /// When link control is off (the default if the setting is missing), all three link boxes
        /// are disabled. When it is on, LinkItemNumberOption 0 disables only UseCINumber. For
        /// example, enabled with option 0 leaves the two description boxes usable and the number
        /// box disabled.
        /// </summary>
        private void SetPerLinkControlOption()
        {
            if (!GlobalSettingsCache.Get("CNS", "EnableLinkControl", false)) // disable link control
            {
                UseCINumber.Properties.ReadOnly = true;
                UseAsDesc1.Properties.ReadOnly = true;
                UseAsDesc2.Properties.ReadOnly = true;

                UseCINumber.Properties.Enabled = false;
                UseAsDesc1.Properties.Enabled = false;
                UseAsDesc2.Properties.Enabled = false;
            }
            else
            {
                bool isLinkItemNumberDisabled = (GlobalSettingsCache.Get("CNS", "LinkItemNumberOption", 0) == 0);

                UseCINumber.Properties.ReadOnly = isLinkItemNumberDisabled;
                UseAsDesc1.Properties.ReadOnly = false;
                UseAsDesc2.Properties.ReadOnly = false;

                UseCINumber.Properties.Enabled = !isLinkItemNumberDisabled;
                UseAsDesc1.Properties.Enabled = true;
                UseAsDesc2.Properties.Enabled = true;
            }
        }

        /// <summary>
        /// Each setting that is 0, or missing since the default is 0, makes its generated field
        /// read-only. Any other value makes it editable.
        /// </summary>
        private void SetEditingGeneratedFieldsOption()
        {
            if (GlobalSettingsCache.CNS.GetSetting("CNS", "EditItemNumber", 0) == 0) 
            {
                cINumberButtonEdit.Properties.ReadOnly = true;
            }
            else
            {
                cINumberButtonEdit.Properties.ReadOnly = false;
            }

            if (GlobalSettingsCache.CNS.GetSetting("CNS", "EditDescription1", 0) == 0)
            {
                cIDescription1TextEdit.Properties.ReadOnly = true;
            }
            else
            {
                cIDescription1TextEdit.Properties.ReadOnly = false;
            }

            if (GlobalSettingsCache.CNS.GetSetting("CNS", "EditDescription2", 0) == 0)
            {
                cIDescription2TextEdit.Properties.ReadOnly = true;
            }
            else
            {
                cIDescription2TextEdit.Properties.ReadOnly = false;
            }
        }

        /// <summary>
        /// Opens a new property page for a copy of the current common item. From an inventory item
        /// it builds a new INVENTRY around the copy without saving. From a common item alone it
        /// saves first.
        /// </summary>
        private void SaveAndCreateLike_Click(object sender, EventArgs e)
        {
            INVENTRY item = iNVENTRYBindingSource.Current as INVENTRY;
            CommonItem ci = commonItemBindingSource.Current as CommonItem;
            if (item != null)
            {
                // The true flag is passed for the inventory case and false for the standalone case
                // below, and the link flags and item data are copied to the new item.
                CommonItem createlikeCI = CommonItem.CreateLikeCommonItem(ci, true );
                INVENTRY newItem = INVENTRY.Create();
                newItem.CommonItemObject = createlikeCI;
                newItem.LinkCINumber = item.LinkCINumber;
                newItem.LinkCIDescription1 = item.LinkCIDescription1;
                newItem.LinkCIDescription2 = item.LinkCIDescription2;

                newItem.CopyItemData();

                Dispatcher.ExecuteCommand("PropertyPage", this, newItem);
            }
            else if (ci != null)
            {
                PropertyPageControl pg = ControlFactory.FindParentControl<PropertyPageControl>(this);
                if (pg != null && ExceptionHelper.ShowWarningsOrErrors(ci) && pg.SaveCurrentObject(true))
                {
                    // Read again after the save so the copy is made from whatever object the
                    // binding source holds after saving.
                    ci = commonItemBindingSource.Current as CommonItem;
                    CommonItem createlikeCI = CommonItem.CreateLikeCommonItem(ci, false );
                    Dispatcher.ExecuteCommand("PropertyPage", this, createlikeCI );
                }
            }
        }

        /// <summary>
        /// args.CINumber is the chosen CommonItem. With an inventory item bound, it is attached and
        /// UpdateBindingSource switches to the linked mode.
        /// </summary>
        private void CILookup_CISelection(object sender, CNSLookupItemControl.LookupCINoArgs args)
        {
            INVENTRY iArticle = iNVENTRYBindingSource.Current as INVENTRY;
            if (iArticle != null)
            {
                iArticle.CommonItemObject = args.CINumber;
                commonItemBindingSource.DataSource = iArticle.CommonItemObject;
                UpdateBindingSource(iNVENTRYBindingSource);
            }
            else if (args.CINumber.IsNew)
            {
                Dispatcher.ExecuteCommand("PropertyPage", this, args.CINumber);
            }
        }
    }
}
