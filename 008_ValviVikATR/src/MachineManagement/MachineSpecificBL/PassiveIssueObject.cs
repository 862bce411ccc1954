using System;

namespace ValviVik.ATR.MachineManagement.MachineSpecificBL
{
    /// <summary>
    /// One change a passive machine found: a quantity of a bin taken (positive) or put back
    /// (negative), or a tag (OtherId) taken (-1) or put back (1).
    /// </summary>
    public class PassiveIssueObject
    {
        public PassiveIssueObject()
        {
            PIOID = Guid.NewGuid();
        }

        /// <summary>
        /// Identifies this change while it is booked.
        /// </summary>
        public Guid PIOID { get; private set; }

        public string CribBin { get; set; }

        public string OtherId { get; set; }

        public int Quantity { get; set; }

        public bool SuppressReturns { get; set; }

        public string Comment { get; set; }
    }

    /// <summary>
    /// Marks a machine that counts its bins.
    /// </summary>
    public interface ICount
    {
    }
}
