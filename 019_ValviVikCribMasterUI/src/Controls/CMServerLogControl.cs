using System;
using System.Collections.Generic;
using System.Drawing;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Util.Communication;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The agent log viewer, opened by the Dispatcher as a tabbed page: the recent log messages of
    /// the CribMaster agent running on this machine, read from the agent's log service
    /// (IPipeService at net.tcp://localhost:{port}/{pipe name}; the agent's defaults are CMAGENT
    /// and 8000); Refresh reads them again.
    /// </summary>
    public class CMServerLogControl : DelayedBindingControl
    {
        private readonly TextEdit pipeNameTextEdit = new TextEdit { Text = "CMAGENT", Width = 120 };
        private readonly TextEdit portTextEdit = new TextEdit { Text = "8000", Width = 60 };
        private readonly SimpleButton refreshButton = new SimpleButton { Text = "Refresh" };
        private readonly LabelControl statusLabelControl = new LabelControl { Padding = new Padding(8, 6, 0, 0) };
        private readonly MemoEdit logMemoEdit = new MemoEdit { Dock = DockStyle.Fill };

        public CMServerLogControl()
        {
            logMemoEdit.Properties.ReadOnly = true;
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            top.Controls.AddRange(new Control[]
            {
                new LabelControl { Text = "Pipe name", Padding = new Padding(0, 6, 0, 0) }, pipeNameTextEdit,
                new LabelControl { Text = "Port", Padding = new Padding(0, 6, 0, 0) }, portTextEdit,
                refreshButton, statusLabelControl
            });
            refreshButton.Click += (s, e) => ReadLog();
            Controls.Add(logMemoEdit);
            Controls.Add(top);
            Size = new Size(640, 420);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ReadLog();
        }

        private void ReadLog()
        {
            int port;
            if (!int.TryParse(portTextEdit.Text, out port))
            {
                statusLabelControl.Text = "The port must be a number";
                return;
            }
            var address = new EndpointAddress(string.Format("net.tcp://localhost:{0}/{1}", port, pipeNameTextEdit.Text));
            // No transactions flow, as on the agent's side (MessageHost): under Mono the
            // transaction-flow element leaves a transaction open on the calling thread.
            var binding = new CustomBinding(new NetTcpBinding(SecurityMode.None));
            binding.Elements.Remove<TransactionFlowBindingElement>();
            var factory = new ChannelFactory<IPipeService>(binding, address);
            try
            {
                List<string> lines = factory.CreateChannel().PipeOut();
                logMemoEdit.Text = string.Join("\r\n", lines);
                statusLabelControl.Text = string.Format("{0} messages, read {1:T}", lines.Count, DateTime.Now);
                factory.Close();
            }
            catch (Exception x)
            {
                factory.Abort();
                statusLabelControl.Text = "The agent log could not be read: " + x.Message;
            }
        }
    }
}
