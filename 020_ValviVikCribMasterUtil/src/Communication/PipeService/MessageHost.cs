using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace ValviVik.CribMaster.Util.Communication.PipeService
{
    /// <summary>
    /// Hosts IPipeService for a status viewer: PipeOut answers with what the delegate given to
    /// ServiceOn returns. The service listens on this machine only, at
    /// net.tcp://localhost:{port}/{pipeName}.
    /// </summary>
    public class MessageHost : IDisposable
    {
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
        private class PipeService : IPipeService
        {
            internal Func<List<string>> Source;

            public List<string> PipeOut()
            {
                Func<List<string>> source = Source;
                return source == null ? new List<string>() : source();
            }
        }

        private readonly PipeService _service = new PipeService();
        private ServiceHost _host;

        public MessageHost(string pipeName, int port)
        {
            Address = new Uri(string.Format("net.tcp://localhost:{0}/{1}", port, pipeName));
        }

        public Uri Address { get; private set; }

        /// <summary>
        /// Opens the service (once) and answers requests from the given source.
        /// </summary>
        public void ServiceOn(Func<List<string>> source)
        {
            _service.Source = source;
            if (_host == null)
            {
                ServiceHost host = new ServiceHost(_service);
                // No transactions flow here; under Mono the transaction-flow listener of a plain
                // NetTcpBinding leaves a TransactionScope open on the thread that opens the host.
                CustomBinding binding = new CustomBinding(new NetTcpBinding(SecurityMode.None));
                binding.Elements.Remove<TransactionFlowBindingElement>();
                host.AddServiceEndpoint(typeof(IPipeService), binding, Address);
                host.Open();
                _host = host;
            }
        }

        public void ServiceOff()
        {
            _service.Source = null;
            if (_host != null)
            {
                try
                {
                    _host.Close();
                }
                catch (CommunicationException)
                {
                    _host.Abort();
                }
                _host = null;
            }
        }

        public void Dispose()
        {
            ServiceOff();
        }
    }
}
