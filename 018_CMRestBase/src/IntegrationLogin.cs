namespace CMRestBase
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Answer of an integration login: the session token, when it expires and the session id.
    /// </summary>
    [DataContract]
    public class IntegrationLogin
    {
        [DataMember]
        public string token { get; set; }

        [DataMember]
        public DateTime expirationdate { get; set; }

        [DataMember]
        public string sessionid { get; set; }
    }
}
