/*
 * Edits one ReturnOneItem in a five-field dialog and saves it on OK. The object comes from
 * ReturnOneItemObject, which the caller may set before showing the form; otherwise the getter
 * creates one on first use. OnLoad copies the object's fields into the editors. okButton_Click
 * copies them back, calls Save and keeps the object Save returns, so after OK the property holds
 * the saved result. A failed save shows the exception's message and leaves the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Records one item going back to its vendor: OK saves ReturnOneItemObject (a new return
    /// order unless the caller gave one, such as a return on an existing PO) and answers OK.
    /// </summary>
    public class ReturnOneItemForm : XtraForm
    {
        private readonly TextBox itemEdit = new TextBox { Width = 160 };
        private readonly TextBox cribBinEdit = new TextBox { Width = 160 };
        /// <summary>
        /// A minimum of 1 keeps the quantity above zero, and a maximum of int.MaxValue keeps the
        /// (int) cast in okButton_Click from overflowing.
        /// </summary>
        private readonly NumericUpDown quantityEdit = new NumericUpDown { Minimum = 1, Maximum = int.MaxValue, Width = 80 };
        private readonly TextBox vendorEdit = new TextBox { Width = 160 };
        private readonly TextBox commentsEdit = new TextBox { Width = 300 };
        private readonly Button okButton = new Button { Text = "OK" };
        /// <summary>
        /// Cancel closes through its DialogResult. OK has no DialogResult, so okButton_Click sets
        /// one only after a successful save.
        /// </summary>
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private ReturnOneItem _returnOneItem;

        public ReturnOneItemForm()
        {
            Text = "Return Item";
            ClientSize = new Size(420, 220);
            TableLayoutPanel fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            AddField(fields, "Item:", itemEdit);
            AddField(fields, "Crib-Bin:", cribBinEdit);
            AddField(fields, "Quantity:", quantityEdit);
            AddField(fields, "Vendor:", vendorEdit);
            AddField(fields, "Comments:", commentsEdit);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(fields);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            okButton.Click += okButton_Click;
        }

        private static void AddField(TableLayoutPanel panel, string caption, Control editor)
        {
            panel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(editor);
        }

        public ReturnOneItem ReturnOneItemObject
        {
            get
            {
                // Created lazily, so OnLoad and okButton_Click work on the same instance whether
                // the caller supplied it or not.
                if (_returnOneItem == null)
                    _returnOneItem = ReturnOneItem.Create();
                return _returnOneItem;
            }
            set { _returnOneItem = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ReturnOneItem item = ReturnOneItemObject;
            itemEdit.Text = item.ItemNumber;
            cribBinEdit.Text = item.CribBin;
            // Value must lie within Minimum and Maximum or the setter throws
            // ArgumentOutOfRangeException, so a Quantity of 0 or less, as on a fresh object, is
            // shown as 1.
            quantityEdit.Value = Math.Max(1, item.Quantity);
            vendorEdit.Text = item.VendorNumber;
            commentsEdit.Text = item.Comments;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            ReturnOneItem item = ReturnOneItemObject;
            item.ItemNumber = itemEdit.Text;
            item.CribBin = cribBinEdit.Text;
            item.Quantity = (int)quantityEdit.Value;
            item.VendorNumber = vendorEdit.Text;
            item.Comments = commentsEdit.Text;
            try
            {
                // The field is replaced with the object Save returns, so the getter afterwards
                // gives the saved object.
                _returnOneItem = item.Save();
            }
            catch (Exception ex)
            {
                // Returning here keeps the form open with the edited values still on the object,
                // so the user can correct them and press OK again.
                XtraMessageBox.Show(ex.Message);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
