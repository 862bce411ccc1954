/*
 * Shows the current issue bin of a binding source as its item number, its bin and the description
 * of its time-limit override rule. The text sits above OK and Cancel buttons, and those buttons
 * carry dialog results for the form that hosts this control. SetBindingSource fills the text and
 * can be called again to show another bin.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Shows the issue line whose checkout time limit is exceeded (bin, item and the broken
    /// rule's text); OK goes on with the issue, Cancel stops it.
    /// </summary>
    public class TimeLimitControl : XtraUserControl, IWxBindingSource
    {
        private readonly Label _text;

        public TimeLimitControl()
        {
            Size = new System.Drawing.Size(400, 150);
            _text = new Label { Dock = DockStyle.Fill, Padding = new Padding(10) };
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, WrapContents = false };
            bottom.Controls.Add(cancel);
            bottom.Controls.Add(ok);
            // The fill label is added before the bottom-docked panel, so the panel claims its
            // strip first and the label fills what is left.
            Controls.Add(_text);
            Controls.Add(bottom);
        }

        public void SetBindingSource(BindingSource src)
        {
            var bin = src.Current as IssueBin;
            // When the current item is not an IssueBin, the text stays as it was.
            if (bin == null)
                return;
            string rule = string.Empty;
            // When several broken rules match, the last one's description wins. When none match,
            // the second line stays empty.
            foreach (Csla.Validation.BrokenRule broken in bin.BrokenRulesCollection)
            {
                if (broken.RuleName.Contains("AllowOverrideTimeLimit"))
                    rule = broken.Description;
            }
            // For example, item A100 in bin B-12 gives "A100 (B-12)", with the rule text on the
            // next line.
            _text.Text = string.Format("{0} ({1}){2}{3}", bin.ItemNumber, bin.CribBin, Environment.NewLine, rule);
        }
    }
}
