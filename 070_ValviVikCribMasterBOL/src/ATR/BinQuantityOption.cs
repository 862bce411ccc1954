namespace ValviVik.CribMaster.BOL.ATR
{
    /// <summary>
    /// Whether the RFID transactions of a set move the bin quantities (Always: the kiosk's
    /// machine counts its bins) or only record the transactions and checkouts (Never).
    /// </summary>
    public enum BinQuantityOption
    {
        Never = 0,
        Always = 1
    }
}
