// Drives MagLockOneInterface as the kiosk does: the "MagLock One" machine plug-in is found by its friendly name,
// added to GlobalManager for crib 1 (station 1, port /tmp/ttyA), and drawer 4 is opened through GlobalManager.Issue.
// Needs the drawer controller stand-in (station 1) on the other end of /tmp/ttyA.
using System.IO;
using System.Reflection;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
MachineManager.LogEvent += (sender, line) => print(line.Trim());
MachineManager.GlobalManager.StationNumberProvider = crib => 1;
var plugin = Assembly.LoadFrom("bin/MagLockOneInterface.dll").GetExportedTypes().Single(t => t.GetCustomAttributes(typeof(FriendlyNameAttribute), false).Cast<FriendlyNameAttribute>().Any(a => a.Name == "MagLock One"));
var settings = (MagLockOneInterface.Properties.Settings)MagLockOneInterface.Properties.Settings.Default.GetCribSettings(1, plugin);
settings.ComPort = "/tmp/ttyA";
settings.Timeout = 5;
var machine = (IMachine)System.Activator.CreateInstance(plugin);
MachineManager.GlobalManager.AddMachine(machine, 1);
MachineManager.GlobalManager.Initialize();
print("issue from 1-4: " + MachineManager.GlobalManager.Issue("1-4", 1, 5));
print("status: " + MachineManager.GlobalManager.QueryStatus("1-4"));
MachineManager.GlobalManager.Dispose();
