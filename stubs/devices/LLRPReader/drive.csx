// Drives the suite's LLRP reader ImpinjRFIDReader.Revolution44 (on GenericLLRPTagReader.AbstractLLRPTagReader)
// against the LLRP reader stand-in on 127.0.0.1:5084: connect and configure, read the tags and their
// user memory for two seconds, switch GPO 1 on and off, and print the transmit power table.
var reader = new ImpinjRFIDReader.Revolution44 { IpAddress = "127.0.0.1" };
reader.TagListChanged += (r, tags) => { foreach (var t in tags) print(t.TagNumber + " antenna " + t.LastAntenna + " user memory '" + (t.UserData ?? "").TrimEnd('\0') + "'"); };
print("initialized " + reader.Initialize());
reader.DiscoveryMode = true;
reader.StartHarvesting();
System.Threading.Thread.Sleep(2000);
reader.StopHarvesting();
reader.WriteGPO(1, true);
reader.WriteGPO(1, false);
print("power table: " + string.Join(", ", reader.GetTransmitPowers().Select(kv => kv.Key + "=" + kv.Value + " dBm").Take(5)) + ", ...");
reader.Dispose();
