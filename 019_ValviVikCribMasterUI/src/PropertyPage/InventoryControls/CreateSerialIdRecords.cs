/*
 * Gathers a record count and an optional list of serial IDs, passes them to the
 * MultipleSerialRecordCreator given to the constructor, and lists the serial IDs it reports as
 * created. The creator is shared state: each Create click overwrites its Count and SerialIds
 * before calling CreateRecords.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// Creates serial ID records of a serialized item (MultipleSerialRecordCreator): the serial IDs
    /// typed one per line, or, with none typed, the number asked for with generated serial IDs.
    /// </summary>
    public class CreateSerialIdRecords : DelayedBindingControl
    {
        private readonly MultipleSerialRecordCreator _creator;
        private readonly SpinEdit countSpinEdit = new SpinEdit();
        private readonly MemoEdit serialIdsMemoEdit = new MemoEdit();
        private readonly ListBoxControl createdListBoxControl = new ListBoxControl();
        private readonly SimpleButton createButton = new SimpleButton();

        public CreateSerialIdRecords(MultipleSerialRecordCreator creator)
        {
            _creator = creator;
            var itemLabel = new LabelControl { Location = new Point(12, 12), Text = string.Format("Item {0} {1}", creator.Item.ItemNumber, creator.Item.Description1) };
            var countLabel = new LabelControl { Location = new Point(12, 42), Text = "Number of records:" };
            // The spin edit takes whole numbers from 1 to 1000 and starts at the creator's current
            // Count.
            countSpinEdit.Location = new Point(140, 39);
            countSpinEdit.Properties.IsFloatValue = false;
            countSpinEdit.Properties.MinValue = 1;
            countSpinEdit.Properties.MaxValue = 1000;
            countSpinEdit.Value = creator.Count;
            var idsLabel = new LabelControl { Location = new Point(12, 70), Text = "Serial IDs (one per line; empty to generate):" };
            // The layout uses fixed positions: the input memo spans x 12 to 272 and the result
            // list starts at 290, so the two sit side by side.
            serialIdsMemoEdit.Location = new Point(12, 90);
            serialIdsMemoEdit.Size = new Size(260, 220);
            var createdLabel = new LabelControl { Location = new Point(290, 70), Text = "Records created:" };
            createdListBoxControl.Location = new Point(290, 90);
            createdListBoxControl.Size = new Size(260, 220);
            createButton.Text = "Create";
            createButton.Location = new Point(12, 320);
            createButton.Click += createButton_Click;
            Controls.AddRange(new Control[] { itemLabel, countLabel, countSpinEdit, idsLabel, serialIdsMemoEdit, createdLabel, createdListBoxControl, createButton });
            Size = new Size(570, 360);
        }

        private void createButton_Click(object sender, EventArgs e)
        {
            // SerialIds is cleared first so IDs from an earlier click are not sent again.
            _creator.Count = Convert.ToInt32(countSpinEdit.Value);
            _creator.SerialIds.Clear();
            // Lines are trimmed and blank ones dropped, so "A1 ", "" and " B2" give ["A1", "B2"].
            // A memo holding only blank lines therefore counts as no IDs typed.
            _creator.SerialIds.AddRange(serialIdsMemoEdit.Lines.Select(l => l.Trim()).Where(l => l.Length > 0));
            try
            {
                // Created IDs are appended, so the list grows across clicks. The memo is cleared
                // only when creation succeeds, so after an error the typed IDs stay in place to be
                // corrected.
                foreach (string serialId in _creator.CreateRecords())
                    createdListBoxControl.Items.Add(serialId);
                serialIdsMemoEdit.Text = string.Empty;
            }
            catch (Exception ex)
            {
                ExceptionHelper.ShowFriendlyException(ex, "Create Serial ID Records");
            }
        }
    }
}
