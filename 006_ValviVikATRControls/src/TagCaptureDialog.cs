using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement.Hardware;
using CommonResources;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// Captures the tags for an assignment: while it is open the tags the readers read (in assign
    /// mode, and the port machines' reports) go into ATRLiteRFID's TagCapture and are listed. OK
    /// ends the capture and approves the tags unless the capture's rules refuse them; Cancel
    /// assigns none. The port machines report to it while it is open, then go back to
    /// PreviousVisitor.
    /// </summary>
    public class TagCaptureDialog : XtraForm, IPortAdminVisitor
    {
        private readonly ListBoxControl _tags = new ListBoxControl { Dock = DockStyle.Fill };

        public TagCaptureDialog()
        {
            Text = ATRMessage.Assign_RFID_tags;
            Size = new Size(400, 300);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(_tags);
            Controls.Add(new LabelControl { Text = "Present the tags to assign; OK assigns the tags listed.", Dock = DockStyle.Top });
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40 };
            var ok = new SimpleButton { Text = Keywords.OK };
            ok.Click += (s, e) => Approve();
            buttons.Controls.Add(ok);
            buttons.Controls.Add(new SimpleButton { Text = Keywords.Cancel, DialogResult = DialogResult.Cancel });
            Controls.Add(buttons);
        }

        public IPortAdminVisitor PreviousVisitor { get; set; }

        private static IEnumerable<IPortMachine> Ports
        {
            get { return MachineManager.GlobalManager.Machines.OfType<IPortMachine>(); }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ATRLiteRFID.GlobalManager.Whoops += TagRead;
            foreach (var port in Ports)
            {
                port.LeaveAdminState(PreviousVisitor);
                port.EnterAdminState(this);
            }
        }

        /// <summary>
        /// Ends the capture: the tags are approved unless the capture's rules refuse them.
        /// </summary>
        private void Approve()
        {
            var capture = ATRLiteRFID.GlobalManager.TagCapture;
            capture.Capturing = false;
            if (capture.IsValid)
                DialogResult = DialogResult.OK;
            else
                ATRLiteManager.Global.OnErrorMessage(string.Format(ATRMessage.Assigment_Error, ATRLiteRFID.GlobalManager.TagAssignee,
                    capture.BrokenRulesCollection.ToString(Csla.Validation.RuleSeverity.Error)));
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ATRLiteRFID.GlobalManager.Whoops -= TagRead;
            foreach (var port in Ports)
            {
                port.LeaveAdminState(this);
                if (PreviousVisitor != null)
                    port.EnterAdminState(PreviousVisitor);
            }
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Reads come on the readers' threads; the tag is taken on the dialog's.
        /// </summary>
        private void TagRead(RFIDTagInfo tag)
        {
            if (tag != null && IsHandleCreated)
                BeginInvoke(new Action<string>(Capture), tag.TagNumber);
        }

        private void Capture(string tag)
        {
            if (!Visible || _tags.Items.Contains(tag))
                return;
            ATRLiteRFID.GlobalManager.TagCapture.AddTag(tag);
            _tags.Items.Add(tag);
        }

        public void TagListChanged(IRFIDTagReader reader, List<RFIDTagInfo> tags)
        {
            foreach (var tag in tags)
                TagRead(tag);
        }

        public void InsideSwitched(SwitchState state)
        {
        }

        public void OutsideSwitched(SwitchState state)
        {
        }

        public void AddStatusMessage(string msg)
        {
        }
    }
}
