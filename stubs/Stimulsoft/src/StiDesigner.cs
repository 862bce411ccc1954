// Stand-in for the Stimulsoft report designer (not served by any registry): the designer window is
// not here. StiReport.Design opens nothing, so the designer's events, which a host subscribes
// to, are never raised; a designer control holds the report it edits.
using System;

namespace Stimulsoft.Report
{
    public class StiSavingObjectEventArgs : EventArgs
    {
    }

    public delegate void StiSavingObjectEventHandler(object sender, StiSavingObjectEventArgs e);

    /// <summary>The designer's events (of every designer window).</summary>
    public static class StiDesigner
    {
        public static event StiSavingObjectEventHandler SavingReport;
        public static event EventHandler LoadedDesigner;
        public static event EventHandler ClosedDesigner;
        public static event EventHandler PreviewingReport;
    }

    /// <summary>A designer editing one report (the sender of StiDesigner.SavingReport).</summary>
    public class StiDesignerControl
    {
        public StiReport Report { get; set; }
    }
}
