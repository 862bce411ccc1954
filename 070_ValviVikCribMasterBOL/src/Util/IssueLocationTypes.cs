namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Barcode identifiers of the places an issue is made to.
    /// </summary>
    public static class IssueLocationTypes
    {
        public const string Employee = "E";
    }
}
