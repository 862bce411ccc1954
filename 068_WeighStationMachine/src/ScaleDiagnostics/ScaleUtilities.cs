/*
 * Builds a bench panel for one scale channel and forwards each button to one method of a shared
 * WeighStationTest. The panel holds boxes for port, board, channel and calibration weight, then
 * one button per operation, then the result label. Every button is wired through AddButton. When
 * the port box accepts a switch, AddButton moves the bench to that port, then runs the operation
 * and puts the returned text, or the exception message, into the label.
 */
using System;
using System.Windows.Forms;

namespace WeighStationMachine.ScaleDiagnostics
{
    /// <summary>
    /// "Calibrate and Test Scales": reads, zeroes and calibrates one scale channel through the
    /// bench API (WeighStationTest) on a chosen controller port.
    /// </summary>
    public class ScaleUtilities : DevExpress.XtraEditors.XtraUserControl, ValviVik.ATR.Hardware.IMachineUserInterface
    {
        /// <summary>
        /// One bench object is shared by every button and by each port switch made in AddButton.
        /// </summary>
        readonly WeighStationTest bench = new WeighStationTest();
        readonly TextBox port = new TextBox { Width = 90 };
        /// <summary>
        /// Passed as typed to every bench call; nothing here checks its length or content.
        /// </summary>
        readonly TextBox board = new TextBox { Width = 60, Text = "0101" };
        /// <summary>
        /// Limited to 0 through 15; with no decimal places the cast to int in each button lambda
        /// loses nothing.
        /// </summary>
        readonly NumericUpDown channel = new NumericUpDown { Width = 50, Minimum = 0, Maximum = 15 };
        /// <summary>
        /// Allows two decimals up to 10000 and is converted to double only for the Set cal. weight
        /// button.
        /// </summary>
        readonly NumericUpDown calWeight = new NumericUpDown { Width = 70, DecimalPlaces = 2, Maximum = 10000 };
        readonly Label result = new Label { AutoSize = true };

        public ScaleUtilities()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.LeftToRight, WrapContents = true };
            panel.Controls.AddRange(new Control[] { new Label { Text = "Port", AutoSize = true }, port, new Label { Text = "Board", AutoSize = true }, board,
                new Label { Text = "Channel", AutoSize = true }, channel, new Label { Text = "Cal. weight", AutoSize = true }, calWeight });
            AddButton(panel, "Weight", () => bench.GetWeight(board.Text, (int)channel.Value));
            AddButton(panel, "Zero", () => bench.ZeroScale(board.Text, (int)channel.Value));
            AddButton(panel, "Model", () => bench.GetModelNumber(board.Text));
            AddButton(panel, "Revision", () => bench.GetVersionNumber(board.Text));
            AddButton(panel, "Set cal. weight", () => bench.SetCalibrationWeight(board.Text, (int)channel.Value, (double)calWeight.Value));
            // The results of this call and of the two sampling calls below are passed through
            // ToString before they are shown.
            AddButton(panel, "Start calibration", () => bench.StartCalibration(board.Text, (int)channel.Value).ToString());
            AddButton(panel, "Dead load", () => bench.SampleDeadLoad(board.Text, (int)channel.Value).ToString());
            AddButton(panel, "Load", () => bench.SampleLoad(board.Text, (int)channel.Value).ToString());
            panel.Controls.Add(result);
            Controls.Add(panel);
        }

        /// <summary>
        /// The action lambdas read the boxes when clicked, not when built, so each click uses the
        /// values on screen at that moment.
        /// </summary>
        void AddButton(FlowLayoutPanel panel, string text, Func<string> action)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) =>
            {
                try
                {
                    string error;
                    // An empty port box leaves the bench on whatever port it already uses; a typed
                    // port is switched to only when CanSwitchToCOM accepts it, and its error text
                    // is not displayed.
                    if (!string.IsNullOrEmpty(port.Text) && bench.CanSwitchToCOM(port.Text, out error))
                        bench.ChangeControllerCOM(port.Text);
                    result.Text = action();
                }
                catch (Exception ex)
                {
                    // Any exception from the port switch or the action ends up here as its
                    // message, so a failed click leaves the control usable for the next one.
                    result.Text = ex.Message;
                }
            };
            panel.Controls.Add(button);
        }
    }
}
