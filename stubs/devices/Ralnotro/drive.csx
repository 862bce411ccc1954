// Drives Ralnotro.MatrixTCPIP.MatrixClient against the controller stand-in on 127.0.0.1:8001:
// log in, open drawer 3, ask the drawers' status and the version, wait for "close 3" typed at the stand-in.
using Ralnotro.MatrixTCPIP;
var client = new MatrixClient();
client.OnTCPMsg += (s, e) => print(e.MessageID + " drawer " + e.DrawerID + " " + e.MsgInfo);
client.OnTCPErr += (s, e) => print(e);
print("log in " + client.LogIn("127.0.0.1", 8001, "", ""));
print("open drawer 3 acknowledged " + client.SendTCP_IP(MessageID.OpenSingleDrawer, 3, 0, 0));
print("status acknowledged " + client.SendTCP_IP(MessageID.DrawersStatusRequest, 0, 0, 0));
print("version acknowledged " + client.SendTCP_IP(MessageID.CtrlVersionRequest, 0, 0, 0));
System.Threading.Thread.Sleep(20000);
client.LogOut();
