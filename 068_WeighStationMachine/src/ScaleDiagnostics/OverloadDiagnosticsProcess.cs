/*
 * Builds one diagnostic entry for each scale bin in the cribs of the given weigh stations, then
 * lets each entry query its scale board and grade the reading. Each entry splits its bin ID into a
 * board and a channel once, at construction, and every later hardware request uses them. Count
 * starts as Null and changes only when QueryScaleCount reaches a verdict. Older board revisions
 * are graded against a fixed count window from the crib settings. Newer ones are graded by how far
 * the live count has drifted from the board's initial calibration count. Message turns the two
 * out-of-spec verdicts into a warning.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CommonResources;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Hardware.Hardware;
using static ValviVik.ATR.Hardware.MachineManager;
using ValviVik.ATR.MachineManagement;

namespace WeighStationMachine.ScaleDiagnostics
{
    public class OverloadDiagnosticsProcess
    {
        public OverloadDiagnosticsProcess(IEnumerable<IWeighStation> weighStations)
        {
            this.Scales = new List<DiagDisplayObject>();

            foreach (IWeighStation station in weighStations)
            {
                // Entries follow station order, then the order the provider returns bins, keeping
                // only those IsScaleBin accepts.
                foreach (string bin in GlobalManager.CribBinProvider(station.Crib).Where(s => WeighStation.IsScaleBin(s)))
                    Scales.Add(new DiagDisplayObject(bin));
            }

        }

        


        public class DiagDisplayObject
        {
            public DiagDisplayObject(string cribBin)
            {
                this.CribBin = cribBin;
                string boardId;
                int channel;
                WeighStationMachineInterface.ParseCribBin(cribBin, out boardId, out channel);

                this.BoardId = boardId;
                this.Channel = channel;
                // Null means no verdict yet, and Message returns an empty string for it.
                this.Count = ScaleCount.Null;
            }


            public string CribBin { get; private set; }
            public string BoardId { get; private set; }
            public int Channel { get; private set; }

            public String ModelNumber { get; set; }
            public String ScaleCapacity 
            {
                get 
                {
                    if (!String.IsNullOrEmpty(ModelNumber))
                        return String.Format("{0} lbs.", Int32.Parse(ModelNumber.Substring(2)));
                    return String.Empty;
                }
            }
            /// <summary>
            /// Scale count recorded from the diagnostic check.
            /// </summary>
            public ScaleCount Count { get; set; }

            public enum ScaleCount
            {
                Null,
                InsideRange,
                OutsideRange,
                WithinTolerance,
                OutsideTolerance
            }

            /// <summary>
            /// Warning generated if the scale count is too inaccurate to be used for accurate fill.
            /// </summary>
            public string Message 
            {
                get
                {
                    string message = string.Empty;
                    // Only OutsideRange and OutsideTolerance produce text; every other state
                    // returns an empty string.
                    switch (Count)
                    {
                        case ScaleCount.OutsideRange:
                        case ScaleCount.OutsideTolerance:
                            message = String.Format("{0} is severely overloaded and will need further examination by CM support.", this.CribBin);
                            break;
                    }
                    return message;
                }
            }

            public void QueryScaleCount()
            {
                int crib = Utilities.CribOf(CribBin);
                // The `as` cast runs on the first machine in this crib, so if that machine is not
                // an IWeighStation, ws is null and nothing is queried.
                IWeighStation ws = GlobalManager.Machines.Where(m => m.Crib == crib)
                                                         .Select(m => m as IWeighStation)
                                                         .FirstOrDefault();
                if (ws != null)
                {
                    WeighStationMachine.Properties.Settings settings = WeighStationMachine.Properties.Settings.Default.GetCribSettings(crib, ws.GetType()) as WeighStationMachine.Properties.Settings;
                    WeighStationMachineInterface point = ws.HardwareInterface as WeighStationMachineInterface;
                    // A missing port or another interface type leaves Count unchanged.
                    if ((point != null) && (point.Port != null))
                    {
                        ScaleCommand command = new ScaleCommand(point.Port);
                        Dictionary<int, string> response = command.RequestAllModelNumbersForBoard(BoardId, new int[] { Channel });
                        // The dictionary indexer throws if the response has no entry for this
                        // channel.
                        this.ModelNumber = response[Channel];
                        string board_rev = command.RequestRevision(BoardId);
                        // Everything except digits and dots is removed, so "Rev 1.4" parses as
                        // 1.4. If parsing still fails, there is no prompt and Count stays as it
                        // was.
                        board_rev = new String(board_rev.Where(r => Char.IsDigit(r) || r == '.').ToArray());
                        double board_rev_parsed;
                        if (Double.TryParse(board_rev, NumberStyles.Float, CultureInfo.InvariantCulture, out board_rev_parsed))
                        {
                            string msg = String.Format(ATRMessage.Scale_bin_ID_0_Make_sure_all_items_are_removed_but_leave_the_container_on_the_scale_Press_OK_to_proceed, this.CribBin);
                            // The count is read only after the operator confirms this prompt, so
                            // the reading is taken with the scale in the state the prompt asks
                            // for.
                            UIController.Global.UserInteractionRequest(msg, String.Empty, System.Windows.Forms.MessageBoxButtons.OK, false);

                            ScaleCommand command2 = new ScaleCommand(point.Port);
                            double count = command2.RequestCounts(BoardId, Channel);
                            if (board_rev_parsed < 1.5)
                            {
                                // Both bounds are inclusive, so a count equal to MaxDiagCount or
                                // MinDiagCount is InsideRange.
                                if ((count > settings.MaxDiagCount) || (count < settings.MinDiagCount))
                                {
                                    this.Count = ScaleCount.OutsideRange;
                                    return;
                                }
                                else
                                {
                                    this.Count = ScaleCount.InsideRange;
                                    return;
                                }
                            }
                            else
                            {
                                double diag_count = command2.RequestInitialCalCount(BoardId, Channel);
                                // This is the drift relative to the live count. For example, an
                                // initial count of 1050 against a live count of 1000 gives 0.05,
                                // and a DiagCountDeltaPerc of 4 becomes 0.04, so the result is
                                // OutsideTolerance. A live count of zero gives infinity, which is
                                // OutsideTolerance, or NaN if both counts are zero, which is
                                // WithinTolerance.
                                double percent_delta = Math.Abs((diag_count - count) / count);
                                double settings_percent = settings.DiagCountDeltaPerc / 100.0;
                                if (percent_delta > settings_percent)
                                    this.Count = ScaleCount.OutsideTolerance;
                                else
                                    this.Count = ScaleCount.WithinTolerance;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The list is filled once by the constructor, and each entry's verdict comes from calling
        /// QueryScaleCount on it.
        /// </summary>
        public List<DiagDisplayObject> Scales { get; private set; }
    }
}
