// Drives IdentixReader as 006's ToolHomeScan does: IdentixReader.dll loaded by file name, the reader found by its
// port discovery, inventory started, the tags it reports printed for 3 seconds, inventory stopped.
// Needs the harvester stand-in on the other end of a pty linked as /dev/ttyUSBidentix (GetPortNames lists it).
using System.Reflection;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
var idxAssy = Assembly.LoadFrom("bin/IdentixReader.dll");
var reader = (IRFIDTagReader)System.Activator.CreateInstance(idxAssy.GetType("IdentixReader.IdentixRFIDReader"));
print("reader found: " + reader.Initialize());
reader.TagListChanged += (r, tags) => { foreach (var t in tags) print("tag " + t.TagNumber); };
reader.StartHarvesting();
System.Threading.Thread.Sleep(3000);
reader.StopHarvesting();
reader.Dispose();
