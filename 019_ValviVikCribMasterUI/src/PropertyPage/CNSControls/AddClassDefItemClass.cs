/*
 * Lets the user edit an item group's name and description and then save it. The constructor fills
 * two text boxes from the given ITEMCLASS. OK, or Enter through AcceptButton, runs Confirm, which
 * copies the boxes into that same object, validates it and saves it. The dialog closes only after
 * a valid save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.PropertyPage.CNSControls
{
    /// <summary>
    /// Adds an item group typed into the class page's default group lookup: the group name (as
    /// typed) and its description can be edited; OK saves the group and closes with
    /// DialogResult.OK, Cancel adds nothing.
    /// </summary>
    public class AddClassDefItemClass : DevExpress.XtraEditors.XtraForm
    {
        private ITEMCLASS _itemClass;
        private readonly TextBox _groupBox;
        private readonly TextBox _descriptionBox;

        public AddClassDefItemClass(ITEMCLASS itemClass)
        {
            _itemClass = itemClass;
            Text = "Add Item Group";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(10);

            _groupBox = new TextBox { Width = 250, Text = itemClass.ItemClass };
            _descriptionBox = new TextBox { Width = 250, Text = itemClass.ItemClassDescription };
            // OK has no DialogResult of its own, so clicking it does not close the form. Only
            // Confirm setting DialogResult.OK does, which keeps the dialog open after a validation
            // error.
            var ok = new Button { Text = "OK" };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += (sender, e) => Confirm();
            AcceptButton = ok;
            CancelButton = cancel;

            // With two columns the four controls fill row by row, so each label sits left of its
            // text box.
            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true };
            table.Controls.Add(new Label { Text = "Item Group:", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(_groupBox);
            table.Controls.Add(new Label { Text = "Description:", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(_descriptionBox);

            // Right-to-left flow puts the first button added, Cancel, at the right edge and OK to
            // its left.
            var buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, WrapContents = false, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Dock = DockStyle.Fill };
            layout.Controls.Add(table);
            layout.Controls.Add(buttons);
            Controls.Add(layout);
        }

        private void Confirm()
        {
            // The typed text goes into the object before validation. After an invalid attempt or a
            // later Cancel, the object still holds the edited values.
            _itemClass.ItemClass = _groupBox.Text;
            _itemClass.ItemClassDescription = _descriptionBox.Text;
            if (!_itemClass.IsValid)
            {
                WxMessageBox.Show(((IDataErrorInfo)_itemClass).Error);
                return;
            }
            // The field takes whatever Save returns. It is private with no accessor, so the caller
            // never sees this result.
            _itemClass = _itemClass.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
