/*
 * Builds a fixed-size modal dialog on the spot, with the message, a check box under it and one
 * button for each result of the chosen MessageBoxButtons. It returns the result of the button that
 * closed it and hands back the check box state.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// A message box with a check box under the text (for example "do not ask again for this
    /// warning"); the check box state comes back through checkedValue.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text, string caption, string checkBoxText, MessageBoxButtons buttons,
            MessageBoxIcon icon, out bool checkedValue)
        {
            using (XtraForm form = new XtraForm())
            {
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(420, 150);

                Label message = new Label { Text = text, Location = new Point(12, 12), Size = new Size(396, 64) };
                CheckBox check = new CheckBox { Text = checkBoxText, Location = new Point(12, 80), Size = new Size(396, 24) };
                form.Controls.Add(message);
                form.Controls.Add(check);

                DialogResult[] results;
                // Maps each button set to its results in layout order. Any value not listed here,
                // such as OK, gets a single OK button.
                switch (buttons)
                {
                    case MessageBoxButtons.OKCancel: results = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                    case MessageBoxButtons.YesNo: results = new[] { DialogResult.Yes, DialogResult.No }; break;
                    case MessageBoxButtons.YesNoCancel: results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                    case MessageBoxButtons.RetryCancel: results = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
                    case MessageBoxButtons.AbortRetryIgnore: results = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
                    default: results = new[] { DialogResult.OK }; break;
                }
                // Buttons are right-aligned in 84-pixel steps. For YesNoCancel, x starts at 420 -
                // 12 - 3 * 84 = 156, which puts the buttons at 156, 240 and 324. Each caption is
                // the enum name, for example "Retry".
                int x = form.ClientSize.Width - 12 - results.Length * 84;
                foreach (DialogResult result in results)
                {
                    Button button = new Button { Text = result.ToString(), DialogResult = result, Location = new Point(x, 112) };
                    form.Controls.Add(button);
                    // Escape picks No or Cancel. With YesNoCancel both match, and Cancel wins
                    // because it is set last. No button is made the accept button.
                    if (result == DialogResult.Cancel || result == DialogResult.No)
                    {
                        form.CancelButton = button;
                    }
                    x += 84;
                }

                DialogResult answer = form.ShowDialog();
                // The check box is read after the dialog closes and before the using block
                // disposes the form.
                checkedValue = check.Checked;
                return answer;
            }
        }
    }
}
