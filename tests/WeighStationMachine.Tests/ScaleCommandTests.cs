using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValviVik.ATR.Hardware;
using Xunit;

namespace WeighStationMachine.Tests
{
    public class ScaleCommandTests : IClassFixture<ScaleRig>, IDisposable
    {
        readonly ScaleRig rig;
        readonly ScaleCommand command;
        readonly List<string> errors = new List<string>();
        readonly List<string> eventLog = new List<string>();
        readonly Func<string, string, MessageBoxButtons, Exception, bool> onError;
        readonly EventHandler<MachineManager.EventLogEventArgs> onEventLog;

        public ScaleCommandTests(ScaleRig rig)
        {
            this.rig = rig;
            foreach (var board in rig.Bus.Boards)
                foreach (var channel in board.Channels)
                {
                    channel.Load = 0;
                    channel.InMotion = false;
                    channel.Connected = true;
                }
            command = new ScaleCommand(WeighStationMachineInterface.GetPort(rig.Port));
            onError = (message, details, buttons, e) => { errors.Add(message); return true; };
            onEventLog = (s, e) => eventLog.Add(string.Format(e.MsgFormat, e.MsgFormatParams));
            MachineManager.GlobalManager.MachineError += onError;
            MachineManager.GlobalManager.EventLog += onEventLog;
        }

        public void Dispose()
        {
            MachineManager.GlobalManager.MachineError -= onError;
            MachineManager.GlobalManager.EventLog -= onEventLog;
        }

        double Weight(string id, int channel, out ScaleCommand.WeightStatus status, int inMotionTries = 1, int retryLimit = 3)
        {
            status = ScaleCommand.WeightStatus.UNKNOWN;
            return command.RequestWeight(id, channel, ref status, inMotionTries, retryLimit, ScaleSize.Medium, 1, false, (s, i) => -1);
        }

        [Fact]
        public void BoardAnswersWeightsZeroModelCalibrationIdsRevisionAndReset()
        {
            rig.Bus["0101"].Channels[2].Load = 3.5;
            ScaleCommand.WeightStatus status;
            Assert.Equal(3.5, Weight("0101", 2, out status), 3);
            Assert.Equal(ScaleCommand.WeightStatus.OK, status);

            var all = command.RequestAllWeight("0101", (s, i) => true, 1, 3, (s, i) => ScaleSize.Medium, 1, false, (s, i) => -1);
            Assert.Equal(Enumerable.Range(0, 6), all.Keys.OrderBy(k => k));
            Assert.Equal(3.5, all[2], 3);

            // "1-00-S0101-3" is board 0101, channel 2 (bins count channels from 1).
            Assert.True(command.ZeroScale("1-00-S0101-3"));
            Assert.Equal(0, Weight("0101", 2, out status), 3);

            Assert.Equal("SC0025", command.RequestModelNumber("0101"));
            Assert.Equal("SC0050", command.SetModelNumber("0101", 3, "SC0050"));
            Assert.Equal("SC0050", command.RequestModelNumber("0101", 3));
            Assert.Equal(new Dictionary<int, string> { { 2, "SC0025" }, { 3, "SC0050" } },
                command.RequestAllModelNumbersForBoard("0101", new[] { 2, 3 }));

            Assert.Equal(15, command.SetCalibrationWT("0101", 15));
            Assert.Equal(15, command.RequestCalibrationWT("0101"));
            Assert.Equal(20, command.SetCalibrationWT("0101", 1, 20));
            Assert.Equal(20, command.RequestCalibrationWT("0101", 1));

            // Calibrate channel 1: dead load empty, then the 20 lb weight on it.
            Assert.True(command.StartCalibration("0101", 1));
            Assert.True(command.SampleDeadload("0101", 1));
            rig.Bus["0101"].Channels[1].Load = 20;
            Assert.True(command.SampleLoad("0101", 1));
            Assert.Equal(20, Weight("0101", 1, out status), 3);
            Assert.Equal(rig.Bus["0101"].Channels[1].Counts, command.RequestCounts("0101", 1));
            Assert.Equal(rig.Bus["0101"].Channels[1].Counts, command.RequestInitialCalCount("0101", 1));

            Assert.Equal("0101", command.RetrieveScaleId());
            bool error;
            Assert.Equal("0103", command.ChangeScaleId("0102", "0103", out error));
            Assert.False(error);
            Assert.Equal("0102", command.ChangeScaleId("0103", "0102", out error));
            Assert.Equal("V1.6", command.RequestRevision("0101"));
            int resets = rig.Bus["0101"].Resets;
            Assert.Equal("R", command.ResetScale("0101"));
            Assert.Equal(resets + 1, rig.Bus["0101"].Resets);
            Assert.Empty(errors);
        }

        [Fact]
        public void FramesWithABadCrcAreRefusedBothWays()
        {
            rig.Bus["0102"].Channels[0].Load = 2;
            // A reply spoilt on the line carries no weight.
            rig.Bus.CorruptNextReply = true;
            ScaleCommand.WeightStatus status;
            Assert.True(double.IsNaN(Weight("0102", 0, out status)));
            Assert.Equal(ScaleCommand.WeightStatus.InvalidWeight, status);
            Assert.Equal(2, Weight("0102", 0, out status), 3);

            // A command spoilt on the line is answered as a command error, which the driver reports.
            rig.Bus.CorruptNextCommand = true;
            Assert.False(command.ZeroScale("1-00-S0102-1"));
            Assert.Equal("bad crc", rig.Bus.History().Last());
            Assert.Equal(new[] { "Scale 0102 0 error Command Error" }, errors);
            Assert.Equal(2, Weight("0102", 0, out status), 3);
        }

        [Fact]
        public void MissingBoardTimesOutAndMissingLoadCellGivesNoWeight()
        {
            // No board 0199 on the bus: the model query times out after its single try.
            Assert.Empty(command.RequestAllModelNumbersForBoard("0199", new[] { 0, 1 }));

            rig.Bus["0101"].Channels[4].Connected = false;
            ScaleCommand.WeightStatus status;
            string code;
            Assert.True(double.IsNaN(command.RequestDiagnosticWeight("0101", 4, out status, out code)));
            Assert.Equal("No Loadcell Or Loadcell Damaged", code);

            // A scale bin whose cell reports an error is read again on its own and left out when that fails.
            var all = command.RequestAllWeight("0101", (s, i) => true, 1, 3, (s, i) => ScaleSize.Medium, 1, false, (s, i) => -1);
            Assert.Equal(new[] { 0, 1, 2, 3, 5 }, all.Keys.OrderBy(k => k));
            Assert.False(command.ZeroScale("1-00-S0101-5"));
            Assert.Equal(new[] { "Scale 0101 4 error No Loadcell Or Loadcell Damaged" }, errors);
        }

        [Fact]
        public void UnsteadyScaleIsGivenUpAndOverCapacityIsReported()
        {
            rig.Bus["0102"].Channels[1].InMotion = true;
            ScaleCommand.WeightStatus status;
            Weight("0102", 1, out status, 2, 2);
            Assert.Equal(ScaleCommand.WeightStatus.InvalidWeight, status);
            Assert.Contains("Unstable Scale - 0102-2 - on Crib 1. No transaction recorded", eventLog);

            var over = new List<Tuple<string, int, double>>();
            command.OverCapacity += (id, channel, weight) => over.Add(Tuple.Create(id, channel, weight));
            rig.Bus["0102"].Channels[3].Load = 30;
            Assert.Equal(30, Weight("0102", 3, out status), 3);
            Assert.Equal(ScaleCommand.WeightStatus.OverCapacity, status);
            Assert.Equal(new[] { Tuple.Create("0102", 3, 30.0) }, over);
        }

        [Fact]
        public void SteadyWeightWithNoRetriesAllowedIsGood()
        {
            rig.Bus["0101"].Channels[0].Load = 2;
            ScaleCommand.WeightStatus status;
            Assert.Equal(2, Weight("0101", 0, out status, 1, 0), 3);
            Assert.Equal(ScaleCommand.WeightStatus.OK, status);
        }

        [Fact]
        public void WeightReadsTheSameUnderAGermanLocale()
        {
            rig.Bus["0101"].Channels[0].Load = 3.5;
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                ScaleCommand.WeightStatus status;
                Assert.Equal(3.5, Weight("0101", 0, out status), 3);
                Assert.Equal(3.5, command.RequestAllWeight("0101", (s, i) => true, 1, 3, (s, i) => ScaleSize.Medium, 1, false, (s, i) => -1)[0], 3);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
