/*
 * Each test builds GlobalManager with two MagLock One machines, on cribs 1 and 5, and a provider
 * that gives station 3. Machine errors and log lines go into lists. Dispose unhooks the handlers
 * and disposes the static manager so that the next test starts afresh. The tests route issues and
 * status queries by the crib at the start of the bin, and look up machine interfaces and an RFID
 * reader type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MagLockOneInterface;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

namespace ValviVikATR.Tests
{
    /// <summary>
    /// Drives MachineManager.GlobalManager through the MagLock One driver (040). Crib 1's port
    /// names a device that does not exist, so every command the driver sends fails at the port;
    /// crib 5 runs the driver's own DEBUG mode.
    /// </summary>
    public class GlobalManagerTests : IDisposable
    {
        const int Crib = 1, DebugCrib = 5, Station = 3;
        readonly List<string> _errors = new List<string>();
        readonly List<string> _log = new List<string>();
        readonly Func<string, string, MessageBoxButtons, Exception, bool> _errorHandler;
        readonly Action<object, string> _logHandler;

        static MagLockOneInterface.Properties.Settings SettingsOf(int crib)
        {
            return (MagLockOneInterface.Properties.Settings)MagLockOneInterface.Properties.Settings.Default
                .GetCribSettings(crib, typeof(MagLockOneMachine));
        }

        public GlobalManagerTests()
        {
            // The ports are set before AddMachine and Initialize so that each driver picks up its
            // own port.
            SettingsOf(Crib).ComPort = Path.Combine(Path.GetTempPath(), "no-such-device", "ttyS9");
            SettingsOf(DebugCrib).ComPort = "DEBUG";

            var manager = MachineManager.GlobalManager;
            manager.StationNumberProvider = crib => Station;
            // Each handler adds to its list under a lock, and the error handler returns true.
            _errorHandler = (message, details, buttons, e) => { lock (_errors) _errors.Add(message); return true; };
            _logHandler = (sender, line) => { lock (_log) _log.Add(line); };
            manager.MachineError += _errorHandler;
            MachineManager.LogEvent += _logHandler;

            manager.AddMachine(new MagLockOneMachine(), Crib);
            manager.AddMachine(new MagLockOneMachine(), DebugCrib);
            manager.Initialize();
        }

        public void Dispose()
        {
            MachineManager.GlobalManager.MachineError -= _errorHandler;
            MachineManager.LogEvent -= _logHandler;
            MachineManager.GlobalManager.Dispose();
        }

        [Fact]
        public void Issue_is_routed_by_the_crib_of_the_bin_and_the_drivers_result_comes_back()
        {
            var manager = MachineManager.GlobalManager;

            // The driver addresses drawer 02, front 05 at the station the provider gives, then
            // fails to reach the port.
            Assert.False(manager.Issue("01-02-05", 1, 4));
            // The frame carries station 03 from the provider, then drawer 02 and front 05 from the
            // bin.
            Assert.Contains(_log, l => l.StartsWith("Sending: @03OD0205"));
            Assert.Contains(_log, l => l.StartsWith("Serial Port Error"));

            // The DEBUG crib accepts the same issue without a port.
            Assert.True(manager.Issue("05-02-05", 1, 4));

            // Crib 2 has no machine: nothing is driven and the issue stands.
            int lines = _log.Count;
            Assert.True(manager.Issue("02-02-05", 1, 4));
            // An unchanged log count shows that no driver was driven for crib 2.
            Assert.Equal(lines, _log.Count);

            // The DEBUG crib reports Ready, and crib 2, which has no machine, reports Unknown.
            Assert.Equal(HardwareStatus.Ready, manager.QueryStatus("05-01"));
            Assert.Equal(HardwareStatus.Unknown, manager.QueryStatus("02-01"));
        }

        [Fact]
        public void A_driver_error_reaches_the_kiosk_with_its_message_text()
        {
            // Four parts after the crib: the driver cannot address it and reports a machine error.
            Assert.False(MachineManager.GlobalManager.Issue("01-1-2-3-4", 1, 4));

            // The handler records only the message, not the details.
            Assert.Equal(new[] { "Unable to parse bin format" }, _errors);
        }

        [Fact]
        public void Machine_parts_are_found_on_the_machine_and_on_its_hardware_interface()
        {
            var manager = MachineManager.GlobalManager;

            Assert.True(manager.HaveIssueableMachine());
            // IOpenable is found both by type and by its type name.
            Assert.True(manager.HaveMachineInterfaceType(typeof(IOpenable)));
            Assert.True(manager.HaveMachineInterfaceType("IOpenable"));
            Assert.False(manager.HaveRFIDMachine());
            Assert.Equal(IssueMode.UserChoosesIssueQuantity, manager.IssueMode);
            // Quantity is asked for a crib 5 bin but not for crib 2, which has no machine.
            Assert.True(manager.AskForIssueQuantity("05-01"));
            Assert.False(manager.AskForIssueQuantity("02-01"));
        }

        [Fact]
        public void An_rfid_reader_is_created_from_the_type_name_its_setting_holds()
        {
            var manager = MachineManager.GlobalManager;

            // The argument is an assembly-qualified type name. A name that does not resolve gives
            // null rather than an exception.
            Assert.IsType<IdentixReader.IdentixRFIDReader>(manager.InstantiateRfidReader("IdentixReader.IdentixRFIDReader, IdentixReader"));
            Assert.Null(manager.InstantiateRfidReader("No.Such.Reader, Nowhere"));
        }
    }
}
