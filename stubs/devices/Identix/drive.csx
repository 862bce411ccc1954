// Drives IdentixReader as 006's ToolHomeScan does: IdentixReader.dll loaded by file name, the reader found by its
// port discovery, inventory started, the tags it reports printed for 3 seconds, inventory stopped.
// Needs the harvester stand-in on the other end of a pty linked as /dev/ttyUSBidentix (GetPortNames lists it).
// Mono's SerialPort raises no DataReceived: MonoSerialEvents raises it on the reader's port.
using System.Reflection;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
var idxAssy = Assembly.LoadFrom("bin/IdentixReader.dll");
var reader = (IRFIDTagReader)System.Activator.CreateInstance(idxAssy.GetType("IdentixReader.IdentixRFIDReader"));
print("reader found: " + reader.Initialize());
reader.TagListChanged += (r, tags) => { foreach (var t in tags) print("tag " + t.TagNumber); };
reader.StartHarvesting();
var port = (System.IO.Ports.SerialPort)reader.GetType().GetField("_serialPort", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(reader);
var pump = StandIns.Identix.MonoSerialEvents.Pump(port);
System.Threading.Thread.Sleep(3000);
reader.StopHarvesting();
pump.Dispose();
reader.Dispose();
