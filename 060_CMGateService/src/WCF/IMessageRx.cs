using System.ServiceModel;

namespace CMGateService.WCF
{
    /// <summary>
    /// The text channel between the gate service and its client: each side hosts it at
    /// net.tcp://address:port/SendMessage and sends "&lt;CMG&gt;"-ended messages to the other.
    /// </summary>
    [ServiceContract]
    public interface IMessageRx
    {
        [OperationContract(IsOneWay = true)]
        void SendMessage(string message);
    }
}
