// Drives the FlipTop plug-in (057) as GlobalManager loads it, against the controller stand-in on 127.0.0.1:8001:
// crib 1, issue bin 1-3-2-1-2 (lights compartments 2 and 3 of row 1 in drawer 3, opens drawer 3), then waits for
// "close 3" typed at the stand-in and shows the drawer events and the bin's status.
using ValviVik.ATR.Hardware;
var settings = (MatrixMachine.Properties.Settings)MatrixMachine.Properties.Settings.Default.GetCribSettings(1, typeof(MatrixMachine.MatrixMachine));
settings.ControllerIP = "127.0.0.1";
settings.ControllerPort = 8001;
var machine = new MatrixMachine.MatrixMachine();
MachineManager.GlobalManager.AddMachine(machine, 1);
MachineManager.GlobalManager.Initialize();
((MatrixMachine.MatrixMachineInterface)machine.HardwareInterface).DrawerEvent += e => print("drawer " + e.EventType + " " + e.EventDetails);
print("issue " + MachineManager.GlobalManager.Issue("1-3-2-1-2", 1, 5));
System.Threading.Thread.Sleep(1000);
print("status " + MachineManager.GlobalManager.QueryStatus("1-3-2-1-2"));
System.Threading.Thread.Sleep(20000);
print("status " + MachineManager.GlobalManager.QueryStatus("1-3-2-1-2"));
machine.HardwareInterface.Dispose();
