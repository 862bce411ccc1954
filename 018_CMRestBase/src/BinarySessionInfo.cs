using System;
using System.Linq;

/// <summary>
/// Class that provides data to support long polling on an EOC device
/// </summary>
public class BinarySessionInfo
{
    /// <summary>
    /// Binary image number
    /// </summary>
    public int BinaryImageNo { get; set; }
    /// <summary>
    /// The crib number the session is currently active in
    /// </summary>
    public int? Crib { get; set; }
    /// <summary>
    /// Device identifier
    /// </summary>
    public string DeviceId { get; set; }
    /// <summary>
    /// Reason the session checked in
    /// </summary>
    public string Reason { get; set; }
    /// <summary>
    /// Last time the device long polled the Portal
    /// </summary>
    public DateTime LastActivity { get; set; }
    /// <summary>
    /// Constructor, copies data from API session
    /// </summary>
    public BinarySessionInfo(CMRestBase.CMApiSession session, int imgNum, string reason)
    {
        // Values are copied once at construction, so later changes to the session's crib or
        // activity time do not show here.
        Crib = session.Crib;
        BinaryImageNo = imgNum;
        // DeviceId keeps the session's device id, which is also the machine id used when licensing
        // that device.
        DeviceId = session.DeviceId;
        Reason = reason;
        LastActivity = session.LastActivity;
    }
}
