// Drives 031 as the kiosk does: the "MultiStore" plug-in is found by its friendly name and added to GlobalManager
// for crib 4 (port /tmp/ttyA, doors held 2 s); a return to bin 4-05 unlocks door 5, which after the unused
// numbers 3 and 4 drives relays 2, 3 and 4. Needs the relay board stand-in (CABoardStandIn.exe ... proxr) on /tmp/ttyB.
using System.Configuration;
using System.Reflection;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
MachineManager.GlobalManager.CribBinProvider = crib => new[] { "4-01", "4-02", "4-05" };
var plugin = Assembly.LoadFrom("bin/CabLockHardware.dll").GetExportedTypes().Single(t => t.GetCustomAttributes(typeof(FriendlyNameAttribute), false).Cast<FriendlyNameAttribute>().Any(a => a.Name == "MultiStore"));
var helper = (ISettingsHelper)plugin.Assembly.GetType("CabLockHardware.Properties.Settings").GetProperty("Default").GetValue(null);
var settings = helper.GetCribSettings(4, plugin);
settings["COMPort"] = "/tmp/ttyA";
settings["DoorTimeout"] = 2000;
var machine = (IMachine)System.Activator.CreateInstance(plugin);
MachineManager.GlobalManager.AddMachine(machine, 4);
MachineManager.GlobalManager.Initialize();
print("return to 4-05: " + MachineManager.GlobalManager.Return("4-05", 1));
System.Threading.Thread.Sleep(3000);   // the door opens in the background
MachineManager.GlobalManager.Dispose();
