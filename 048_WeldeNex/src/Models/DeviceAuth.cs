using System.Runtime.Serialization;

namespace WeldeNex.Models
{
    /// <summary>
    /// Represents the DeviceAuth that needs to be passed to DorlaVia to retrieve a User Authentication Token.
    /// </summary>
    [DataContract]
    public class DeviceAuth
    {
        /// <summary>
        /// Read from settings at serialization time, so the payload always carries the current
        /// configured name and key.
        /// </summary>
        [DataMember(Name = "deviceName")]
        public string DeviceName => Properties.Settings.Default.DeviceName;
        [DataMember(Name = "activeKey")]
        public string ActiveKey => Properties.Settings.Default.ActiveKey;
    }
}
