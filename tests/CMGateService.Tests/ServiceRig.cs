using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using CMGateService.WCF;

// The service settings are static and the gate list file is one per machine: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CMGateService.Tests
{
    /// <summary>
    /// A gate service started as its console mode does, on loopback ports of its own, with socat ptys for
    /// its readers and relays; the machine's gate list file is put back as it was afterwards.
    /// </summary>
    public class ServiceRig : IDisposable
    {
        public static readonly string GateFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CribMaster", "MGate", "GateOptions.cfg");

        readonly List<Process> socats = new List<Process>();
        readonly List<string> links = new List<string>();
        readonly string stem = Path.Combine(Path.GetTempPath(), "mgate-" + Process.GetCurrentProcess().Id + "-");
        readonly byte[] savedGateFile;

        public ServiceRig()
        {
            savedGateFile = File.Exists(GateFile) ? File.ReadAllBytes(GateFile) : null;
            if (savedGateFile != null)
                File.Delete(GateFile);
            // The suite database of the config (key Base) gets 012's schema, so a first ping finds its tables.
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQL", "SQLite", "schema.sql")));
        }

        /// <summary>
        /// Runs SQL on the suite database. Enlist=False: the test thread holds the TransactionScope that Mono's
        /// NetTcpBinding leaves on a host's opener.
        /// </summary>
        public static void Sql(string sql)
        {
            using (var db = new SQLiteConnection(ConfigurationManager.ConnectionStrings["Base"].ConnectionString + ";Enlist=False"))
            {
                db.Open();
                new SQLiteCommand(sql, db).ExecuteNonQuery();
            }
        }

        /// <summary>Points the service settings at two free loopback ports; the relay opens for 200 ms.</summary>
        public static void UseFreePorts()
        {
            CMGateSettings.NetworkAddress = "127.0.0.1";
            CMGateSettings.ServicePort = FreePort();
            CMGateSettings.ClientPort = FreePort();
            CMGateSettings.GateOpenTime = 200;
            CMGateSettings.ReaderResubscribeTime = 0;
        }

        public CMGateService StartService()
        {
            var service = new CMGateService();
            service.StartInteractive(new string[0]);
            return service;
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>A socat pty pair: the gate opens the returned name, a stand-in opens name + "-dev".</summary>
        public string Pair(string name)
        {
            string link = stem + name;
            socats.Add(Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + link + " pty,raw,echo=0,link=" + link + "-dev") { UseShellExecute = false }));
            for (int i = 0; i < 50 && !(File.Exists(link) && File.Exists(link + "-dev")); i++)
                Thread.Sleep(100);
            links.Add(link);
            return link;
        }

        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 60 && !condition(); i++)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            foreach (var socat in socats)
            {
                socat.Kill();
                socat.WaitForExit(2000);
            }
            foreach (string link in links)
            {
                File.Delete(link);
                File.Delete(link + "-dev");
            }
            if (savedGateFile != null)
                File.WriteAllBytes(GateFile, savedGateFile);
            else if (File.Exists(GateFile))
                File.Delete(GateFile);
        }
    }

    /// <summary>The client end of the control channel: listens on ClientPort and sends to ServicePort.</summary>
    public class ChannelClient
    {
        readonly BlockingCollection<string> received = new BlockingCollection<string>();
        readonly ChannelFactory<IMessageRx> factory;

        public ChannelClient()
        {
            var receiver = new WCFHost();
            receiver.MessageReceived += msg => received.Add(msg);
            var host = new ServiceHost(receiver, new Uri(string.Format("net.tcp://127.0.0.1:{0}", CMGateSettings.ClientPort)));
            host.AddServiceEndpoint(typeof(IMessageRx), Binding(), "SendMessage");
            host.Open();
            factory = new ChannelFactory<IMessageRx>(Binding(),
                new EndpointAddress(string.Format("net.tcp://127.0.0.1:{0}/SendMessage", CMGateSettings.ServicePort)));
        }

        // The tray's binding without its transaction-flow element: under Mono that element leaves a
        // TransactionScope on the (pooled) thread that opens the channel, which the service's own
        // database calls in this process would then enlist in.
        static System.ServiceModel.Channels.Binding Binding()
        {
            var binding = new System.ServiceModel.Channels.CustomBinding(new NetTcpBinding());
            binding.Elements.Remove<System.ServiceModel.Channels.TransactionFlowBindingElement>();
            return binding;
        }

        public void Send(string instruction)
        {
            IMessageRx channel = factory.CreateChannel();
            channel.SendMessage(instruction + "<CMG>");
            ((IClientChannel)channel).Close();
        }

        /// <summary>The next message from the service, without its "&lt;CMG&gt;" end, or null after 5 s.</summary>
        public string Next()
        {
            string msg;
            return received.TryTake(out msg, 5000) ? msg.Replace("<CMG>", string.Empty) : null;
        }

        /// <summary>Sends the instruction and returns the service's messages up to and with the one that starts so.</summary>
        public List<string> Ask(string instruction, string lastStart)
        {
            Send(instruction);
            var messages = new List<string>();
            string msg;
            while ((msg = Next()) != null)
            {
                messages.Add(msg);
                if (msg.StartsWith(lastStart))
                    break;
            }
            return messages;
        }
    }
}
