using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ServiceModel;
using CMGateService;
using CMGateService.WCF;

namespace ValviVik.CribMaster.MGateService
{
    /// <summary>
    /// The client end of the gate service's text channel. The service listens at
    /// net.tcp://NetworkAddress:ServicePort/SendMessage and answers only while something listens on
    /// ClientPort, so the client hosts the same contract there and waits for the answer it asked for.
    /// </summary>
    public class ClientServices
    {
        private const string EndOfMessage = "<CMG>";
        private static readonly TimeSpan AnswerTimeout = TimeSpan.FromSeconds(10);
        private static readonly object sync = new object();
        private static ClientServices client;

        public static ClientServices Client
        {
            get
            {
                lock (sync)
                {
                    if (client == null)
                        client = new ClientServices();
                    return client;
                }
            }
        }

        private readonly ServiceHost host;
        private readonly ChannelFactory<IMessageRx> factory;
        private readonly BlockingCollection<string> received = new BlockingCollection<string>();

        private ClientServices()
        {
            var receiver = new WCFHost();
            receiver.MessageReceived += msg => received.Add(msg.Replace(EndOfMessage, string.Empty));
            host = new ServiceHost(receiver, new Uri(string.Format("net.tcp://{0}:{1}", CMGateSettings.NetworkAddress, CMGateSettings.ClientPort)));
            host.AddServiceEndpoint(typeof(IMessageRx), new NetTcpBinding(), "SendMessage");
            host.Open();
            factory = new ChannelFactory<IMessageRx>(new NetTcpBinding(),
                new EndpointAddress(string.Format("net.tcp://{0}:{1}/SendMessage", CMGateSettings.NetworkAddress, CMGateSettings.ServicePort)));
        }

        /// <summary>What the service reports about itself, its database connection and its gates.</summary>
        public string GetClientInfo()
        {
            return Ask("QueryService", "CribMaster MGate service running!");
        }

        /// <summary>The gates the service runs, from its installed gate list ("name|crib|reader|relay|protocol" lines).</summary>
        public IMGateSettings Settings
        {
            get
            {
                var settings = new GateSettings();
                string[] lines = Ask("GetInstalledGateList", "GateListUpdate").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 1; i < lines.Length; i++)
                {
                    string[] gate = lines[i].Split('|');
                    settings.Readers.Add(new ReaderDescription { Protocol = "MGate", RelayName = gate[2], Port = gate[2] });
                    settings.Readers.Add(new ReaderDescription { Protocol = "MGate", RelayName = gate[3], Port = gate[3] });
                    settings.Readers.Add(new ReaderDescription { Protocol = gate[4], DeviceName = gate[0], RelayName = gate[2], Port = gate[2] });
                    settings.Gates.Add(new GateDescription { Name = gate[0], Crib = gate[1], ReaderName = gate[0], RelayName = gate[3] });
                }
                return settings;
            }
        }

        /// <summary>
        /// Sends the instruction and returns the first message from the service that starts with
        /// answerStart; the gate status messages the service sends meanwhile are passed over.
        /// </summary>
        private string Ask(string instruction, string answerStart)
        {
            lock (sync)
            {
                string stale;
                while (received.TryTake(out stale)) { }

                IMessageRx channel = factory.CreateChannel();
                channel.SendMessage(instruction + EndOfMessage);
                ((IClientChannel)channel).Close();

                DateTime until = DateTime.UtcNow + AnswerTimeout;
                string answer;
                while (received.TryTake(out answer, Remaining(until)))
                {
                    if (answer.StartsWith(answerStart))
                        return answer;
                }
                throw new TimeoutException(string.Format("The CribMaster MGate service did not answer {0}", instruction));
            }
        }

        private static TimeSpan Remaining(DateTime until)
        {
            TimeSpan left = until - DateTime.UtcNow;
            return left > TimeSpan.Zero ? left : TimeSpan.Zero;
        }

        private class GateSettings : IMGateSettings
        {
            public readonly List<ReaderDescription> Readers = new List<ReaderDescription>();
            public readonly List<GateDescription> Gates = new List<GateDescription>();

            public IEnumerable<ReaderDescription> ReaderDescriptions { get { return Readers; } }
            public IEnumerable<GateDescription> GateDescriptions { get { return Gates; } }
        }
    }
}
