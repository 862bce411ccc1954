namespace ValviVik.Crystal.Interface
{
    /// <summary>
    /// A window that shows an opened report (036 ViewReportRequest: SetReportSource, then Show).
    /// </summary>
    public interface ICmCrystalViewer
    {
        void SetReportSource(ICmCrystal report);
        void Show(ICmCrystal report);
    }
}
