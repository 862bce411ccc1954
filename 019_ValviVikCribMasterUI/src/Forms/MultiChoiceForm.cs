using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Asks the user to pick one of several answers. The answers come as one text, separated by
    /// the two characters backslash and n; the choice is the index of the answer clicked, and -1
    /// when the form is closed without one.
    /// </summary>
    public class MultiChoiceForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly Label _messageLabel;
        private readonly FlowLayoutPanel _choicePanel;

        public MultiChoiceForm()
        {
            Text = Application.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(10);

            _messageLabel = new Label { AutoSize = true, MaximumSize = new Size(400, 0), Margin = new Padding(0, 0, 0, 10) };
            _choicePanel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Dock = DockStyle.Fill };
            layout.Controls.Add(_messageLabel);
            layout.Controls.Add(_choicePanel);
            Controls.Add(layout);
        }

        public MultiChoiceForm(string message, string options)
            : this()
        {
            _messageLabel.Text = message;
            string[] choices = (options ?? string.Empty).Split(new[] { "\\n" }, StringSplitOptions.None);
            for (int i = 0; i < choices.Length; i++)
            {
                int index = i;
                var button = new Button { Text = choices[i], AutoSize = true, MinimumSize = new Size(300, 0) };
                button.Click += (sender, e) =>
                {
                    Choice = index;
                    DialogResult = DialogResult.OK;
                };
                _choicePanel.Controls.Add(button);
            }
        }

        /// <summary>
        /// The index of the answer clicked; -1 for none.
        /// </summary>
        public int Choice { get; private set; } = -1;

        /// <summary>
        /// Shows the message (formatted with args, when there are any) and returns the index of
        /// the answer picked, or -1.
        /// </summary>
        public static int ShowDialog(string message, string options, params object[] args)
        {
            if (args != null && args.Length > 0)
                message = string.Format(message, args);
            using (var form = new MultiChoiceForm(message, options))
            {
                form.ShowDialog();
                return form.Choice;
            }
        }
    }
}
