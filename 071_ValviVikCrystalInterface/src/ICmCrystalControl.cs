namespace ValviVik.Crystal.Interface
{
    /// <summary>
    /// A report panel placed on a page (019 start page). It is handed to 036 as the viewer of
    /// its own report request, so it is a viewer too.
    /// </summary>
    public interface ICmCrystalControl : ICmCrystalViewer
    {
        /// <summary>The report the panel was created for.</summary>
        string GetReportString();
        /// <summary>Hides the viewer's own tool and group bars, leaving only the report.</summary>
        void RemoveFluff();
    }
}
