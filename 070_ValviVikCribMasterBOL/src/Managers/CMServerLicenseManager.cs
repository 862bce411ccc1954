namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// The licence of the server agent: a full, valid, unexpired key.
    /// </summary>
    public class CMServerLicenseManager : CMLicenseManager
    {
        public CMServerLicenseManager()
            : base(LicenseType.CMServer)
        {
        }
    }
}
