// Drives 046 as the kiosk does: the "AMS Toolbox" plug-in is found by its friendly name and added to GlobalManager
// for crib 6 (port /tmp/ttyA); Initialize configures the motors of bins 6-2-3 and 6-3-1, then the status is read and
// bin 6-2-3 (motor 22) is vended through GlobalManager. Needs the AMS stand-in on /tmp/ttyB.
using System.Reflection;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
MachineManager.LogEvent += (sender, line) => print(line.Trim());
MachineManager.GlobalManager.CribBinProvider = crib => new[] { "6-2-3", "6-3-1" };
var plugin = Assembly.LoadFrom("bin/AMSVendingMachine.dll").GetExportedTypes().Single(t => t.GetCustomAttributes(typeof(FriendlyNameAttribute), false).Cast<FriendlyNameAttribute>().Any(a => a.Name == "AMS Toolbox"));
var settings = (AMSVendingMachine.Properties.Settings)AMSVendingMachine.Properties.Settings.Default.GetCribSettings(6, plugin);
settings.CribComPort = "/tmp/ttyA";
var machine = (IMachine)System.Activator.CreateInstance(plugin);
MachineManager.GlobalManager.AddMachine(machine, 6);
MachineManager.GlobalManager.Initialize();
print("status: " + MachineManager.GlobalManager.QueryStatus("6-2-3"));
print("vend 6-2-3: " + MachineManager.GlobalManager.Issue("6-2-3", 1, 5));
MachineManager.GlobalManager.Dispose();
