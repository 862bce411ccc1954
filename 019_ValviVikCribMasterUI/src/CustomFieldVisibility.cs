namespace ValviVik.CribMaster.UI
{
    /// <summary>
    /// Visibility indexes of custom field panels placed inside a property page's tabs (the page
    /// numbers its own tabs when it adds them; a panel inside a tab keeps the index given here).
    /// </summary>
    public static class CustomFieldVisibility
    {
        public const int Supplier = 0;
    }
}
