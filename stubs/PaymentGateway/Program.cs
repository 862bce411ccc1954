// Console host of the payment service stand-in:
//   PaymentGatewayStandIn.exe [port=8081]   the SOAP service on http://127.0.0.1:port/
// It declines every card until "credit <card token> <amount>" (a line on standard input) gives that card
// credit; "quit" stops it.
using System;
using System.Globalization;

namespace StandIns.PaymentGateway
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (var service = new PaymentService(args.Length > 0 ? int.Parse(args[0]) : 8081))
            {
                service.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
                Console.WriteLine("Payment service stand-in on " + service.Url);
                string input;
                while ((input = Console.ReadLine()) != null && input != "quit")
                {
                    string[] w = input.Split(' ');
                    if (w.Length == 3 && w[0] == "credit")
                        service.SetCredit(w[1], decimal.Parse(w[2], CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
