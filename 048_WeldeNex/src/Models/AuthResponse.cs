/*
 * Login reply body; Json.NET maps the camel-case JSON names to these properties through
 * DataMember.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace WeldeNex.Models
{
    [DataContract]
    public class AuthResponse
    {
        [DataMember(Name = "deviceToken")]
        public string DeviceToken { get; set; }
        [DataMember(Name = "deviceName")]
        public string DeviceName { get; set; }
    }
}
