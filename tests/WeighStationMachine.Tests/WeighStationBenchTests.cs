using WeighStationMachine.ScaleDiagnostics;
using Xunit;

namespace WeighStationMachine.Tests
{
    public class WeighStationBenchTests : IClassFixture<ScaleRig>
    {
        readonly ScaleRig rig;

        public WeighStationBenchTests(ScaleRig rig) { this.rig = rig; }

        [Fact]
        public void BenchReadsZeroesAndCalibratesAScale()
        {
            var bench = new WeighStationTest();
            bench.ChangeControllerCOM(WeighStationMachineInterface.GetPort(rig.Port));
            rig.Bus["0102"].Channels[5].Load = 1.5;

            Assert.Equal("1.5:OK:", bench.GetWeight("0102", 5));
            Assert.Equal("Scale Zeroed succesfully!", bench.ZeroScale("0102", 5));
            Assert.Equal("0:OK:", bench.GetWeight("0102", 5));
            Assert.Equal("V1.6", bench.GetVersionNumber("0102"));
            Assert.Equal("SC0025", bench.GetModelNumber("0102"));
            Assert.Equal("Set calibration weight 5 was successful!", bench.SetCalibrationWeight("0102", 5, 5));
            Assert.Equal(5, bench.GetCalibrationWeight("0102", 5));
            Assert.True(bench.StartCalibration("0102", 5));
            Assert.True(bench.SampleDeadLoad("0102", 5));
            rig.Bus["0102"].Channels[5].Load = 6.5;
            Assert.True(bench.SampleLoad("0102", 5));
            Assert.Equal("5:OK:", bench.GetWeight("0102", 5));
        }

        [Fact]
        public void ACribBinThatDoesNotParseMeasuresMinusOne()
        {
            var scales = new WeighStationMachineInterface { Helper = new WeighStationUtilities.WeighStationHelper() };
            Assert.Equal(-1, scales.GetMeasuredBinQuantity("1-A-1"));
        }
    }
}
