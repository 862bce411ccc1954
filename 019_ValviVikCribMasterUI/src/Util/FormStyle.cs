namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>Where columns added by a screen go in the grid (the visible index).</summary>
    public static class FormStyle
    {
        /// <summary>First, ahead of the saved layout's columns.</summary>
        public const int PropertyLongName = 0;
    }
}
