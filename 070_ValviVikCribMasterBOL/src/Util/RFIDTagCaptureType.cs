namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// What captured RFID tags are assigned to: an item, a bin, a serial ID, or nothing yet
    /// (new tags, registered as they are).
    /// </summary>
    public enum RFIDTagCaptureType
    {
        NewTags,
        Item,
        CribBin,
        SerialID
    }
}
