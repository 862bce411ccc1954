using System;
using System.IO;
using System.Linq;
using System.Threading;
using AccuDrawerCAHardware;
using StandIns.ATRClassic;
using StandIns.LLRP;
using ValviVik.ATR.Hardware;
using Xunit;

namespace ACAB.Tests
{
    /// <summary>
    /// The cabinet as the program starts it: its machine from its settings (the RFIDManagement ones: door
    /// switch DEBUG; the default reader type, pointed at an LLRP reader stand-in), its tags to the host.
    /// </summary>
    [Collection("ACAB")]
    public class CabinetStartTests : IDisposable
    {
        const string TagA = "E2003411B802011803173A01";
        const string TagB = "E2003411B802011803173A02";
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);

        readonly AcabFixture _fixture;
        ATRSocket _socket;

        public CabinetStartTests(AcabFixture fixture)
        {
            _fixture = fixture;
        }

        public void Dispose()
        {
            if (_socket != null)
                _socket.Dispose();
            MachineManager.GlobalManager.Dispose();
            File.WriteAllText(_fixture.IniPath, _fixture.IniText);
        }

        [Fact]
        public void Start_CreatesTheCabinetFromItsSettings_AndTheHostGetsItsReadersTags()
        {
            using (var reader = new LLRPReader("127.0.17.2"))
            {
                reader.AddTag(TagA, new ushort[0]);
                reader.AddTag(TagB, new ushort[0]);
                GenericLLRPTagReader.Properties.Settings.Default.IpAddress = "127.0.17.2";
                RFIDManagement.Properties.Settings.Default.DoorSwitchPort = "DEBUG";
                int mark = _fixture.Host.ReportCount;

                _socket = Program.Start();
                var cabinet = Assert.IsType<AccuDrawerMachine>(MachineManager.GlobalManager.GetRfidMachines().Single());
                Assert.Equal("DEBUG", AccuDrawerCAHardware.Properties.Settings.Default.DoorSwitchPort);
                Assert.Equal("ImpinjRFIDReader.Revolution44", cabinet.TagReader.GetType().FullName);
                Assert.NotNull(_fixture.Host.WaitFor("ACABInit", mark, Wait));

                _fixture.Host.Send("STARTREADING");
                for (int i = 0; i < 50 && cabinet.GetCurrentTags().Count() < 2; i++)
                    Thread.Sleep(100);
                mark = _fixture.Host.ReportCount;
                _fixture.Host.Send("INVENTORY");
                AtrReport inventory = _fixture.Host.WaitFor("ACABInventory", mark, Wait);
                Assert.NotNull(inventory);
                Assert.Equal(new[] { TagA, TagB }, inventory.Tags.Select(t => t.Split(',')[0]).OrderBy(t => t));
            }
        }
    }
}
