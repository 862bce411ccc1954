// Drives RalriBex.P2PE as the kiosk's card flow does (047): reader S/N, one swipe, claim ticket, token.
// Needs the reader stand-in on the other end of /tmp/ttyA and the gateway stand-in on 127.0.0.1:8080.
using RalriBex;
var p2pe = new P2PE(log4net.LogManager.GetLogger("drive"), "client-7", "http://127.0.0.1", "8080", 0, 0, "/tmp/ttyA");
var sn = p2pe.getDeviceSN();
print("reader S/N " + sn + ", swipe a card at the reader stand-in");
var card = p2pe.readDeviceData(30000);
print("card " + card.RoutingNumber + "..." + card.LastFourDigits + " " + card.NameOnCard + " " + card.ExpDate + " inError=" + card.inError);
var guid = p2pe.submitP2PE(sn, card.Payload);
print("claim ticket " + guid);
var token = p2pe.getResponse(guid);
print("token " + token.Token + " " + token.CardType + " " + token.ExpDate + " " + token.Status + " inError=" + token.inError);
