/*
 * Shows the text that an exception's ToString gives, including inner exceptions and stack traces,
 * in a scrollable read-only box with one OK button, and returns the dialog result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.Diagnostics
{
    /// <summary>
    /// Shows the whole exception (every inner exception with its stack) in a read-only window.
    /// </summary>
    public static class ExceptionHelper
    {
        public static DialogResult ShowException(Exception e, string caption)
        {
            using (XtraForm form = new XtraForm())
            {
                form.Text = caption;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(640, 400);

                TextBox details = new TextBox
                {
                    Multiline = true,
                    ReadOnly = true,
                    ScrollBars = ScrollBars.Both,
                    WordWrap = false,
                    Text = e.ToString(),
                    Dock = DockStyle.Fill
                };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                // The box is added before the button, so the bottom-docked button takes its edge
                // first and the box fills what is left.
                form.Controls.Add(details);
                form.Controls.Add(ok);
                // OK is both the accept and the cancel button, so Enter and Escape each close the
                // window with OK.
                form.AcceptButton = ok;
                form.CancelButton = ok;

                return form.ShowDialog();
            }
        }
    }
}
