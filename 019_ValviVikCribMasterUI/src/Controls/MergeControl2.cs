/*
 * Lets the user type the key of another record of the destination's type. It loads that record
 * through the type's static Get, asks for confirmation and passes it to IMergable.TryMerge on the
 * destination given to the constructor. A successful merge or the Close button raises Done. A
 * record that is not found, a declined confirmation or a merge that throws keeps the page open
 * without raising Done.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Csla.WORMapper.Util;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.UI.Util;
using MethodCaller = ValviVik.CribMaster.Util.MethodCaller;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Merges another record of the same type (named by its key) into the record the page was
    /// opened for (IMergable.TryMerge): the other record's references move to this one. Raises
    /// Done after the merge or on Close.
    /// </summary>
    public class MergeControl2 : DelayedBindingControl, INotifyWhenDone
    {
        /// <summary>
        /// The record that others are merged into. It is fixed for the control's life and supplies
        /// the type, the key and the merge call.
        /// </summary>
        private readonly IMergable _destination;
        private readonly TextEdit sourceKeyTextEdit = new TextEdit();
        private readonly SimpleButton mergeButton = new SimpleButton();
        private readonly SimpleButton closeButton = new SimpleButton();

        public event EventHandler Done;

        public MergeControl2(IMergable destination)
        {
            _destination = destination;
            // The caption shows the destination's type name, its key value and its ToString text.
            var intoLabel = new LabelControl { Location = new Point(12, 12), Text = string.Format("Merge into {0} {1} ({2})", destination.GetType().Name, destination.GetPrimaryKeyValue(), destination) };
            var sourceLabel = new LabelControl { Location = new Point(12, 42), Text = "Record to merge (" + destination.GetPrimaryKeyProperty() + "):" };
            sourceKeyTextEdit.Location = new Point(12, 62);
            sourceKeyTextEdit.Width = 300;
            mergeButton.Text = "Merge";
            mergeButton.Location = new Point(12, 96);
            mergeButton.Click += mergeButton_Click;
            closeButton.Text = "Close";
            closeButton.Location = new Point(93, 96);
            closeButton.Click += (s, e) => OnDone();
            Controls.AddRange(new Control[] { intoLabel, sourceLabel, sourceKeyTextEdit, mergeButton, closeButton });
            Size = new Size(400, 140);
        }

        private void mergeButton_Click(object sender, EventArgs e)
        {
            object destinationKey = _destination.GetPrimaryKeyValue();
            // The typed text stays a string unless the destination has a key value. In that case
            // it is converted to the key's runtime type, so the text "42" becomes the int 42 for
            // an int key.
            object sourceKey = sourceKeyTextEdit.Text;
            if (destinationKey != null)
                sourceKey = Convert.ChangeType(sourceKeyTextEdit.Text, destinationKey.GetType());

            // Calls a static method named Get on the destination's type with the converted key. A
            // null result is reported as a missing record.
            object source = MethodCaller.CallMethodIfImplemented(_destination.GetType(), "Get", BindingFlags.Static, sourceKey);
            if (source == null)
            {
                WxMessageBox.Show("{0} {1} does not exist.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, _destination.GetType().Name, sourceKeyTextEdit.Text);
                return;
            }

            // The question names both records by key. Any answer other than Yes ends the click
            // without merging.
            if (WxMessageBox.Show("Merge {0} into {1}? The references to {0} move to {1}.", MessageBoxButtons.YesNo, MessageBoxIcon.Question, sourceKey, destinationKey) != DialogResult.Yes)
                return;

            // A merge that throws is shown to the user and Done is not raised, so the user can try
            // another key.
            try
            {
                _destination.TryMerge(source);
            }
            catch (Exception ex)
            {
                ExceptionHelper.ShowFriendlyException(ex, "Merge");
                return;
            }
            OnDone();
        }

        /// <summary>
        /// Done carries EventArgs.Empty, so the arguments alone do not tell the host whether a
        /// merge or a Close raised it.
        /// </summary>
        private void OnDone()
        {
            if (Done != null)
                Done(this, EventArgs.Empty);
        }
    }
}
