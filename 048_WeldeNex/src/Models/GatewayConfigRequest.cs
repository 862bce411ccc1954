/*
 * Request body for the configuration call, carrying only the environment name.
 */
using System.Runtime.Serialization;

namespace WeldeNex.Models
{
    [DataContract]
    public class GatewayConfigRequest
    {
        [DataMember]
        public string Environment { get; set; }
    }
}
