using System;

namespace ValviVik.Crystal.Interface
{
    /// <summary>
    /// What to do with a report request (flags). 036 tests the Print, Preview, EMail, machine
    /// interface and Server... bits; Auto lets the user's PrintPreview option choose between
    /// Preview and Print. The other names are the callers' names for these dispositions.
    /// </summary>
    [Flags]
    public enum PrintCode
    {
        Print = 0x1,
        Preview = 0x2,
        EMail = 0x4,
        MachineInterface = 0x8,
        ServerPrint = 0x10,
        ServerExport = 0x20,
        ServerEMail = 0x40,
        ServerMachineInterface = 0x80,
        Auto = 0x100,
        SpecifiedPrinter = 0x200,
        EDILink = 0x400,
        Web = 0x800,
        Export = 0x1000,
        OnlyOne = 0x2000,
        Modal = 0x4000,
        SetFocus = 0x8000,
        Prompt = 0x10000,

        Email = EMail,
        Server = ServerPrint,
        PreviewPrint = Auto,
        Viewer = Preview,
        PRINT_PREVIEW = Preview,
        CrystalPreviewCode = Preview,
        PreviewModal = Preview | Modal,
        PRINT_ALL = Print,
        PRINT_ONE = Print,
        LABELPRINT = Print,
        QuickPrint = Print,
        Printer = Print,
        PrinterNoDialog = Print,
        Background = Print,
        SkipSetup = Print,
        ReportTitle = Print,
        FinalCopy = Print,
        OnePerBatch = Print
    }
}
