/*
 * Console harness that exercises the locker hardware directly by serial port, or the whole machine
 * through the global machine manager. Main sends log messages and machine errors to the console,
 * then runs the one test chosen by typed name. Each port test repeats until an empty line is
 * entered.
 */
using System.IO.Ports;
using CABoardInterface;
using WeighStationMachine;
using System.Windows.Forms;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using System;
using ScaleLockerMachine;

namespace ScaleLockerMachine
{
    public class TestProgram
    {
        /// <summary>
        /// Input is upper-cased before matching, so test names are case-insensitive, and an unknown
        /// name exits without running anything.
        /// </summary>
        public static void Main(params string[] args)
        {
            // The scales read the bins' offsets from the local STATION table: register its mapping (ATR) first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ValviVik.ATR.Data.RetrieveBase<ValviVik.ATR.Data.STATION>).TypeHandle);
            MachineManager.LogEvent += MachineManager_LogEvent;
            MachineManager.DebugLogEvent += MachineManager_LogEvent;
            MachineManager.GlobalManager.MachineError += GlobalManager_MachineError;

            Console.WriteLine("Choose test - (SCALES, LOCKS, SWITCH)");
            switch (Console.ReadLine().ToUpper())
            {
                case "SCALES":
                    ScalesTest();
                    break;
                case "LOCKS":
                    LocksTest();
                    break;
                case "SWITCH":
                    SwitchTest();
                    break;
                // ALL is accepted even though the prompt does not list it.
                case "ALL":
                    TestAll();
                    break;
                default:
                    break;
            }
        }

        private static void TestAll()
        {
            var m = new LockerScaleMachine();
            MachineManager.GlobalManager.AddMachine(m, 1);
            MachineManager.GlobalManager.Initialize();
            while (true)
            {
                Console.WriteLine("ISSUE (I), OPEN (O), SCALE WEIGHT (S), EXIT (ENTER)");
                var input = Console.ReadLine().ToUpper();
                if (string.IsNullOrEmpty(input))
                    break;
                switch (input[0].ToString().ToUpper())
                {
                    case "I":
                        MachineManager.GlobalManager.Issue("01-01", 1, 1);
                        break;
                    case "O":
                        break;
                    case "S":
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Each port entered gets a new switch whose state is printed once; the switch is disposed
        /// after Enter, before the next port is asked for.
        /// </summary>
        private static void SwitchTest()
        {
            string port = string.Empty;
            while (true)
            {
                Console.WriteLine("Enter COMPORT");
                port = Console.ReadLine();
                if (string.IsNullOrEmpty(port))
                    break;
                var switchTest = new LockerDoorSwitch();
                switchTest.ComPort = port;
                switchTest.Initialize();
                Console.WriteLine("Current state: {0}", switchTest.IsDoorOpen() ? "OPEN" : "CLOSED");
                Console.WriteLine("Press enter to exit");
                Console.ReadLine();
                switchTest.Dispose();
            }
        }

        /// <summary>
        /// Pulses relays 0 to 3 in turn, each with a 2000 argument, on a new board for every port
        /// entered.
        /// </summary>
        private static void LocksTest()
        {
            string port = string.Empty;
            while (true)
            {
                Console.WriteLine("Enter COMPORT");
                port = Console.ReadLine();
                if (string.IsNullOrEmpty(port))
                    break;
                CABoardMultiOpen board = new CABoardMultiOpen(port, 38400);
                //open first 4 locks
                for (int i = 0; i < 4; i++)
                {
                    Console.WriteLine("Opening {0}", i);
                    board.OpenRelay(i, 2000);
                }
            }
        }

        /// <summary>
        /// The port is asked for only once. Each command opens the port, uses it and disposes it,
        /// so the port is free between commands. Any input other than Z or R exits.
        /// </summary>
        private static void ScalesTest()
        {
            string port = string.Empty;
            Console.WriteLine("Enter COMPORT");
            port = Console.ReadLine();
            while (true)
            {
                if (string.IsNullOrEmpty(port))
                    break;
                Console.WriteLine("Enter Z to zero scales or R to read weights or ENTER to exit");
                var input = Console.ReadLine();
                if (string.Equals("Z", input, StringComparison.OrdinalIgnoreCase))
                {
                    SerialPort p = WeighStationMachineInterface.GetPort(port);
                    ScaleCommand s = new ScaleCommand(p);
                    // Zeroes two fixed scale IDs.
                    s.ZeroScale("01-00-S0001-1");
                    s.ZeroScale("01-00-S0001-2");
                    p.Dispose();
                }
                else if (string.Equals("R", input, StringComparison.OrdinalIgnoreCase))
                {
                    var p = WeighStationMachineInterface.GetPort(port);
                    // Prints every channel weight of board "0001" as key-value pairs, with the
                    // final delegate supplying negative infinity as the fallback.
                    Console.WriteLine(string.Join(", ", new ScaleCommand(p).RequestAllWeight("0001", (s, i) => true, 0, 10, (s, i) => ScaleSize.GRAM, 1, false, (s, i) => double.NegativeInfinity)));
                    p.Dispose();
                }
                else
                    break;
            }
        }

        /// <summary>
        /// Prints each error and returns true for every error.
        /// </summary>
        private static bool GlobalManager_MachineError(string arg1, string arg2, MessageBoxButtons arg3, Exception arg4)
        {
            Console.WriteLine("{0} - {1}", arg1, arg2);
            return true;
        }

        private static void MachineManager_DebugLogEvent(object arg1, string arg2)
        {
            Console.WriteLine(arg2);
        }

        private static void MachineManager_LogEvent(object arg1, string arg2)
        {
            Console.WriteLine(arg2);
        }

    }
}
