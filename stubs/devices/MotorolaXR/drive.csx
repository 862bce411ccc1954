// Drives MotorolaXRSeriesReader.XRReader against the reader stand-in on 127.0.0.1:80: set up the reader
// (login, antenna gain, clock, polling), harvest for 20 s, then the push mode (host link on
// 127.0.0.1:7220, notify options) for 20 s. Type "tag EPC ANTENNA RSSI" / "gone EPC" at the stand-in.
using MotorolaXRSeriesReader;
using ValviVik.ATR.Hardware;
var settings = MotorolaXRSeriesReader.Properties.Settings.Default;
settings.IpAddress = "127.0.0.1";
settings.ListenerAddress = "127.0.0.1";
settings.ListenerPort = 7220;
var reader = new XRReader();
reader.TagListChanged += (r, tags) => print(r.ReaderName + ": " + string.Join(", ", tags.Select(t => t.TagNumber + "@" + t.LastAntenna)));
print("initialize " + reader.Initialize());
reader.StartHarvesting();
System.Threading.Thread.Sleep(20000);
reader.StopHarvesting();
print("push mode " + reader.InitializeLPR(() => DateTime.Now));
System.Threading.Thread.Sleep(20000);
reader.DisposeLPR();
reader.Dispose();
