using System;

namespace ValviVik.CribMaster.BOL.Managers.IssueManager
{
    /// <summary>What became of the posting of an issued bin.</summary>
    [Flags]
    public enum TransactionFlags
    {
        None = 0,
        ExecutedOK = 0x01
    }

    /// <summary>Carries the result of an issued bin's posting to whoever listens for it.</summary>
    public class IssueEventProxy
    {
        /// <summary>The bin whose posting ended; its Flags say whether it went through.</summary>
        public class TransactionEventArgs : EventArgs
        {
            public TransactionEventArgs(IssueBin transactionArg)
            {
                TransactionArg = transactionArg;
            }

            public IssueBin TransactionArg { get; private set; }
        }
    }
}
