// Drives 037 as the kiosk does: a ToolCube machine is added to GlobalManager for crib 3 (station 2, port /tmp/ttyA),
// the drawer of bin 3-7 is homed and its status read through GlobalManager.QueryStatus, then drawer 1 is prepared
// and vended through the machine's ToolCubeInterface. Needs the ToolCube stand-in (station 2) on /tmp/ttyB.
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
MachineManager.LogEvent += (sender, line) => print(line.Trim());
MachineManager.GlobalManager.StationNumberProvider = crib => 2;
var settings = (ToolCubeMachine.Properties.Settings)ToolCubeMachine.Properties.Settings.Default.GetCribSettings(3, typeof(ToolCubeMachine.ToolCube));
settings.ComPort = "/tmp/ttyA";
var machine = new ToolCubeMachine.ToolCube();
MachineManager.GlobalManager.AddMachine(machine, 3);
MachineManager.GlobalManager.Initialize();
print("status of 3-7: " + MachineManager.GlobalManager.QueryStatus("3-7"));
var cube = (ToolCubeMachine.ToolCubeInterface)machine.HardwareInterface;
print("prevend 3-1: " + cube.PreVend("3-1"));
print("vend 3-1: " + cube.VendSelection(cube.GetHardwareAddressFromCribBin("3-1")));
MachineManager.GlobalManager.Dispose();
