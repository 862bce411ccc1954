/*
 * Copies one inventory item. The constructor builds CreateLikeOptions from the item and sets the
 * check boxes from them. OK writes the new number and the choices back into the options and
 * validates them, then creates the copy with INVENTRY.CreateLike, raises Done with OK and opens
 * the copy's property page. Cancel raises Done with Cancel. The options object is the only state
 * shared between the constructor and OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Copies an inventory item to a new item number (INVENTRY.CreateLike) with the parts of it
    /// the user picks, and opens the copy's property page for saving; raises Done on OK or Cancel.
    /// </summary>
    public class CreateLikeControl : DelayedBindingControl, INotifyWhenDone
    {
        private readonly INVENTRY.CreateLikeOptions _options;
        private readonly TextEdit newItemNumberTextEdit = new TextEdit();
        private readonly CheckEdit supplierCheckEdit = new CheckEdit();
        private readonly CheckEdit customFieldsCheckEdit = new CheckEdit();
        private readonly CheckEdit calibrationCheckEdit = new CheckEdit();
        private readonly CheckEdit kitCheckEdit = new CheckEdit();
        private readonly SimpleButton okButton = new SimpleButton();
        private readonly SimpleButton cancelButton = new SimpleButton();

        public event EventHandler Done;

        public CreateLikeControl(INVENTRY item)
        {
            // The options start from the item, so the check boxes open with whatever the options
            // preselect for it.
            _options = INVENTRY.CreateLikeOptions.Create(item);

            var fromLabel = new LabelControl { Location = new Point(12, 12), Text = string.Format("Copy item {0} {1}", item.ItemNumber, item.Description1) };
            var newLabel = new LabelControl { Location = new Point(12, 42), Text = "New item number:" };
            newItemNumberTextEdit.Location = new Point(130, 39);
            newItemNumberTextEdit.Width = 220;
            supplierCheckEdit.Properties.Caption = "Copy primary supplier data";
            customFieldsCheckEdit.Properties.Caption = "Copy custom fields";
            calibrationCheckEdit.Properties.Caption = "Copy calibration data";
            kitCheckEdit.Properties.Caption = "Copy kit components";
            supplierCheckEdit.Checked = _options.CopyPrimarySupplierData;
            customFieldsCheckEdit.Checked = _options.CopyCustomFieldData;
            calibrationCheckEdit.Checked = _options.CopyCalibrationData;
            kitCheckEdit.Checked = _options.CopyKitData;
            // Calibration and kit data exist only for gauges and kits.
            calibrationCheckEdit.Enabled = item.IsItemType(ItemTypes.Gauge);
            // A disabled box still keeps its initial Checked value, and OK copies that value back
            // into the options.
            kitCheckEdit.Enabled = item.IsItemType(ItemTypes.Kit);
            // Stacks the four boxes 26 pixels apart from y 70, at 70, 96, 122 and 148. y ends at
            // 174, so the buttons sit at 182 and the control is 218 high.
            int y = 70;
            foreach (CheckEdit c in new[] { supplierCheckEdit, customFieldsCheckEdit, calibrationCheckEdit, kitCheckEdit })
            {
                c.Location = new Point(12, y);
                c.Width = 338;
                y += 26;
            }
            okButton.Text = "OK";
            okButton.Location = new Point(194, y + 8);
            okButton.Click += okButton_Click;
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(275, y + 8);
            cancelButton.Click += (s, e) => OnDone(DialogResult.Cancel);
            Controls.AddRange(new Control[] { fromLabel, newLabel, newItemNumberTextEdit, supplierCheckEdit, customFieldsCheckEdit, calibrationCheckEdit, kitCheckEdit, okButton, cancelButton });
            Size = new Size(365, y + 44);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            _options.NewItemNumber = newItemNumberTextEdit.Text;
            _options.CopyPrimarySupplierData = supplierCheckEdit.Checked;
            _options.CopyCustomFieldData = customFieldsCheckEdit.Checked;
            _options.CopyCalibrationData = calibrationCheckEdit.Checked;
            _options.CopyKitData = kitCheckEdit.Checked;
            // When the helper returns false nothing is created and Done is not raised, so the user
            // can correct the input.
            if (!ExceptionHelper.ShowWarningsOrErrors(_options))
                return;

            INVENTRY newItem = INVENTRY.CreateLike(_options);
            // Done is raised before the property page opens, and only after the copy exists.
            OnDone(DialogResult.OK);
            // The copy is saved from its property page, so auto-save is suspended while it opens.
            using (new AutoLocalContext<bool>(true, "SuspendAutoSave"))
            {
                // The command runs inside the using block, so the suspension lasts until it
                // returns and ends when the context is disposed.
                Dispatcher.ExecuteCommand("PropertyPage", this, newItem);
            }
        }

        private void OnDone(DialogResult result)
        {
            if (Done != null)
                Done(this, new NotifyArgs(result));
        }
    }
}
