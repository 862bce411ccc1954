// Drives 044 as the kiosk does: the "ModuLock" plug-in is found by its friendly name, added to GlobalManager for
// crib 5 (station 1, port /tmp/ttyA), and locker 13 is opened through GlobalManager.Issue (pulse, then block reset).
// Needs the ModuLock stand-in (station 1) on /tmp/ttyB. For the relay-board lockers (ProLock, DevLock,
// MultiStore-EL) put the relay board stand-in (CABoardStandIn.exe /tmp/ttyB proxr) there and set pluginName = "ProLock".
using System.Reflection;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
string pluginName = "ModuLock";
MachineManager.LogEvent += (sender, line) => print(line.Trim());
MachineManager.GlobalManager.StationNumberProvider = crib => 1;
MachineManager.GlobalManager.CribBinProvider = crib => new[] { "5-13" };
var plugin = Assembly.LoadFrom("bin/ModuLockHardware.dll").GetExportedTypes().Single(t => t.GetCustomAttributes(typeof(FriendlyNameAttribute), false).Cast<FriendlyNameAttribute>().Any(a => a.Name == pluginName));
var settings = (ModuLockHardware.Properties.Settings)ModuLockHardware.Properties.Settings.Default.GetCribSettings(5, typeof(ModuLockHardware.ModuLockMachine));
settings.ComPort = "/tmp/ttyA";
var machine = (IMachine)System.Activator.CreateInstance(plugin);
MachineManager.GlobalManager.AddMachine(machine, 5);
MachineManager.GlobalManager.Initialize();
print("open 5-13: " + MachineManager.GlobalManager.Issue("5-13", 1, 1));
MachineManager.GlobalManager.Dispose();
