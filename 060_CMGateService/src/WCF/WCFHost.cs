using System.ServiceModel;

namespace CMGateService.WCF
{
    /// <summary>
    /// The one instance that a ServiceHost serves: hands every message it is sent to MessageReceived.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WCFHost : IMessageRx
    {
        public delegate void MessageRX(string msg);

        public event MessageRX MessageReceived;

        public void SendMessage(string message)
        {
            MessageRX handler = MessageReceived;
            if (handler != null)
                handler(message);
        }
    }
}
