namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>The option pages of the client.</summary>
    public static class OptionManager
    {
        /// <summary>The category of options an option tree shows.</summary>
        public enum CategoryType
        {
            GeneralSetting,
            Ordering,
            PM,
            CNS,
            Performance,
            LocalOption
        }
    }
}
