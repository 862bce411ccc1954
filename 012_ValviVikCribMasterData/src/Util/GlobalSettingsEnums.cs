/*
 * Nested classes of string constants name a settings section and its keys, so every caller passes
 * the same literal text when looking a setting up.
 */
namespace ValviVik.CribMaster.Data.Util
{
    /// <summary>Section and key names of global settings (GlobalSettingsCache.Get).</summary>
    public static class GlobalSettingsEnums
    {
        public static class PurchasingKeys
        {
            public const string Module_Name = "Purchasing";
            public const string AdjustUsage = "AdjustUsage";
        }

        public static class GenericKeys
        {
            public const string ReasonCode_COUNT = "ReasonCode_COUNT";
            public const string ReasonCode_COUNT_Def = "ReasonCode_COUNT_Def";
        }
    }
}
