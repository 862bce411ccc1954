/*
 * Per-reader timing values in milliseconds that FlowRanger reads for its grouping window,
 * anti-spike delay and maximum read gap. When these settings are supplied, all three replace the
 * defaults, even zeros.
 */
using System.Runtime.Serialization;

namespace BriraDex
{
    [DataContract]
    public class LocationSettings
    {
        [DataMember] public int WindowSize { get; set; }

        [DataMember] public int AntiSpikeTime { get; set; }

        [DataMember] public int MaxReadGap { get; set; }
    }
}
