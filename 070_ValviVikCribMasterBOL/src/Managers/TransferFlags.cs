using System;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Steps and marks of a transfer request. The first three are the steps a transfer goes
    /// through; a one-step transfer is initiated and completed at once (Unknown5).
    /// </summary>
    [Flags]
    public enum TransferFlags
    {
        None = 0,
        InitiateTransfers = 0x0001,
        CreateTransfer = 0x0002,
        CompleteTransfers = 0x0004,
        Unknown5 = InitiateTransfers | CompleteTransfers,
        Reset = 0x0008,
        TransferProcessed = 0x0010,
        Success = 0x0020,
        Succeeded = Success,
        fTransferSuccess = Success,
        Rejected = 0x0040,
        ImportOriginal = 0x0080,
        NewFIFOCribBin = 0x0100,
        OverrideValidationDuringRestock = 0x0200,
        SetTrackingCrib = 0x0400,
        ShipmentReceipt = 0x0800,
        SkipKitAssemblyChecks = 0x1000,
        TagIssue = 0x2000,
        fRFTransfer = 0x4000,
        fRestock = 0x8000,
        fSerialReturnAndAssign = 0x10000
    }
}
