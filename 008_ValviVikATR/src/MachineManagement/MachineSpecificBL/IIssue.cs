/*
 * Issues a quantity from a cribBin and reports whether users choose the quantity.
 */
using System;

namespace ValviVik.ATR.MachineManagement.MachineSpecificBL
{
    public interface IIssue
    {
        bool Issue( String cribBin, int quantity, int currentBinQty );

        bool UserChoosesIssueQuantity( String cribBin );
    }
}
