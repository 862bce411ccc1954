/*
 * Hosts an ItemInfoControl that fills this user control and trims its layout for one of three
 * editing modes. SetupItemInfoControl builds the inner control, looks for a layout control named
 * "layoutControl1" inside it, removes chosen layout items by their customization text, and hides
 * glyph buttons on popup grid editors. It then binds the item source and adds the control. If no
 * "layoutControl1" is found, the trimming is skipped but binding and adding still happen. Each
 * call creates a new inner control and adds it to Controls without removing an earlier one.
 */
using System;
using System.Linq;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.UI.PropertyPage.InventoryControls;

namespace ValviVik.ATR.Controls.Wizards.ItemWizard
{
    public partial class ItemEditControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Chooses which layout items SetupItemInfoControl removes from the inner control.
        /// </summary>
        public enum EditType
        {
            New,
            Edit,
            Supplier
        }

        public ItemEditControl()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Customization texts of layout items removed in New and Edit modes, matched by exact
        /// string equality.
        /// </summary>
        readonly string[] _infoLayoutNames =
        {
            "Primary Supplier [Blanket #]",
            "layoutControlItem21", 
            "layoutControlItem26", 
            "Buyer Group:", 
            "Access Code:", 
            "Special:", 
            "Price Type:", 
            "Unit Of Measure (Issue):", 
            "Item Status Code:", 
            "layoutControlItem25", 
            "layoutControlItem19",
            "layoutControlItem4", 
            "layoutControlItem24",
            "Crib/Bin",
        };

        // for now, this will is forced not visible
        readonly string[] _alsoTakeOut =
        {
            "Item Number:",
            "Item Type:",
            "Item Group:",
            "layoutControlItem3",
            "Default Qty:"
       };

        /// <summary>
        /// Overwritten on every SetupItemInfoControl call.
        /// </summary>
        private ValviVik.CribMaster.UI.PropertyPage.InventoryControls.ItemInfoControl info;

        public void SetupItemInfoControl(EditType editType, System.Windows.Forms.BindingSource itemBindingSource)
        {
            info = new ValviVik.CribMaster.UI.PropertyPage.InventoryControls.ItemInfoControl();
            UiUtilities.HookTextEditClicks(info, true);
            info.Dock = System.Windows.Forms.DockStyle.Fill;

            var layoutControl = info.Controls.Find("layoutControl1", true);
            if (layoutControl.Length != 0)
            {
                // Only the first match of the recursive search is used, and it is treated as a
                // LayoutControl.
                var control = layoutControl[0] as LayoutControl;
                var layoutGroup = control.Root;

                // These controls are taken out, not hidden, and then some buttons are hidden.
                System.Collections.Generic.List<BaseLayoutItem> takeOut;

                // Supplier mode looks only at direct children of the root and keeps just the one
                // titled "Primary Supplier [Blanket #]", so nested groups go away whole. It also
                // removes any nested item titled "Update Open POCost:".
                if (editType == EditType.Supplier)
                {
                    takeOut = new System.Collections.Generic.List<BaseLayoutItem>(
                        layoutGroup.Items.Cast<BaseLayoutItem>().Where(
                            i => !string.Equals("Primary Supplier [Blanket #]", i.CustomizationFormText)));
                    takeOut.AddRange(
                        UiUtilities.FlattenLayoutGroup(layoutGroup, true).Where(
                            i => string.Equals(i.CustomizationFormText, "Update Open POCost:")));

                    // there is a layout item (named layoutControlItem5) with no text, but
                    //   it has a button that isn't needed
                    var layoutItemButton = UiUtilities.FlattenLayoutGroup(layoutGroup, true)
                        .FirstOrDefault(i => string.Equals(i.CustomizationFormText, "layoutControlItem5")) as LayoutControlItem;
                    // The glyph button is hidden only when this item hosts a ComboBoxEdit;
                    // otherwise nothing is changed.
                    if (layoutItemButton != null && layoutItemButton.Control is DevExpress.XtraEditors.ComboBoxEdit)
                    {
                        var addButton = ((DevExpress.XtraEditors.ComboBoxEdit)layoutItemButton.Control).Properties.Buttons
                            .Cast<DevExpress.XtraEditors.Controls.EditorButton>().FirstOrDefault(
                                b => b.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph);
                        if (addButton != null)
                        {
                            addButton.Visible = false;
                        }
                    }
                }
                else
                {
                    // Searches the flattened layout, including nested items. New mode removes the
                    // _infoLayoutNames items and every EmptySpaceItem. Edit mode also removes the
                    // _alsoTakeOut items, so for example "Item Number:" stays in New mode but goes
                    // in Edit mode.
                    takeOut = new System.Collections.Generic.List<BaseLayoutItem>(
                        UiUtilities.FlattenLayoutGroup(layoutGroup, true).Where(
                            i => (_infoLayoutNames.Contains(i.CustomizationFormText) ||
                                  ((editType == EditType.Edit) && _alsoTakeOut.Contains(i.CustomizationFormText)) ||
                                  (i is EmptySpaceItem))));
                }

                foreach (var item in takeOut)
                {
                    // HideToCustomization moves the item out of the layout into the customization
                    // list rather than only hiding it, so the remaining items reflow.
                    item.HideToCustomization();
                }

                // or hide (x) buttons
                foreach (var editControl in layoutControl[0].Controls.Cast<System.Windows.Forms.Control>().Where(
                    c => c is CribMaster.UI.Controls.PopupGridEdit))
                {
                    // Checks only direct children of layoutControl1, and hides only the first
                    // glyph button on each PopupGridEdit.
                    var clearButton = ((editControl as CribMaster.UI.Controls.PopupGridEdit).Properties).Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().
                        FirstOrDefault(b => b.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph);
                    if (clearButton != null)
                    {
                        clearButton.Visible = false;
                    }
                }
            }

            // Binding runs after the layout changes and happens in every mode.
            info.SetBindingSource(itemBindingSource, true);

            Controls.Add(info);
        }
    }
}
