// Drives CABoardInterface as 002's light bar and 044's lockers do: the light-bar board (CABoard8) from
// CABoard.GetBoard(port, true) switches and reads back a relay, then a multi-open board pulses relays 2 and 9.
// Needs the relay board stand-in (proxr) on the other end of /tmp/ttyA.
using CABoardInterface;
var board = (CABoard8)CABoard.GetBoard("/tmp/ttyA", true);
board.OpenRelay(2);
print("relay 2 after open: " + board.GetRelayStatus(2));
board.CloseRelay(2);
print("relay 2 after close: " + board.GetRelayStatus(2));
board.Dispose();
var multi = new CABoardMultiOpen("/tmp/ttyA", 38400);
multi.OpenMultiple(new System.Collections.Generic.List<int> { 2, 9 }, 300);
multi.Dispose();
print("pulsed relays 2 and 9");
