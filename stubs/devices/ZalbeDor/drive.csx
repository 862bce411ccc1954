// Drives ZalbeDor.FenvarexReader against the GenTop reader stand-in: the PortName setting names the
// driver's end of the pty pair (/tmp/ttyA); prints the firmware, then every tag for 30 s (type
// "tag HEX" at the stand-in), and one barcode passed through.
ZalbeDor.Properties.Settings.Default.PortName = "/tmp/ttyA";
var reader = new ZalbeDor.FenvarexReader();
reader.TagListChanged += (r, tags) => print("tag " + string.Join(", ", tags.Select(t => t.TagNumber)));
print("initialize " + reader.Initialize());
string info;
reader.GetReaderInfo(out info);
print(info);
reader.StartHarvesting();
reader.AcceptBarCode("TOOL-000123");
System.Threading.Thread.Sleep(30000);
reader.Dispose();
