using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Shows help: the program's commands, each with what it does (as Dispatcher.DumpCommands
    /// writes them, "name - description").
    /// </summary>
    public class HelpCommand : UICommand
    {
        public HelpCommand()
            : base("Help", OnInvoke)
        {
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            var names = new List<string>(Dispatcher.CommandTable.Keys);
            names.Sort();
            var lines = new List<string>(names.Count);
            foreach (string name in names)
                lines.Add(string.Format("{0} - {1}", name, Dispatcher.CommandTable[name].Description));

            using (var form = new XtraForm { Text = "Help", StartPosition = FormStartPosition.CenterParent, Size = new Size(600, 500) })
            {
                var text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Lines = lines.ToArray() };
                var close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
                form.Controls.Add(text);
                form.Controls.Add(close);
                form.CancelButton = close;
                form.ShowDialog();
            }
        }
    }
}
