/*
 * Base list of child objects that saves itself inside a transaction the caller already holds.
 * Update passes each removed child, then each dirty remaining child, to UpdateChild, which
 * subclasses can override.
 */
using System;
using Csla;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// A list of transactionable children saved inside the caller's transaction: Update writes
    /// the removed children, then every dirty one, through UpdateChild.
    /// </summary>
    [Serializable]
    public abstract class TransactionalObjectBusinessList<T, C> : BusinessListBase<T, C>
        where T : TransactionalObjectBusinessList<T, C>
        where C : BusinessBase<C>, ISimpleTransaction
    {
        protected TransactionalObjectBusinessList()
        {
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// The list itself is never new or deleted; its self state is its overall dirty and valid
        /// state.
        /// </summary>
        public bool IsNew
        {
            get { return false; }
        }

        public bool IsDeleted
        {
            get { return false; }
        }

        public bool IsSelfDirty
        {
            get { return IsDirty; }
        }

        public bool IsSelfValid
        {
            get { return IsValid; }
        }

        public virtual void Update(TransactionContext transaction)
        {
            foreach (C child in DeletedList)
                UpdateChild(transaction, child);
            // Clearing here keeps a later Update from writing the same deletions twice.
            DeletedList.Clear();
            foreach (C child in this)
                if (child.IsDirty)
                    UpdateChild(transaction, child);
        }

        protected virtual void UpdateChild(TransactionContext transaction, C child)
        {
            child.Update(transaction);
        }
    }
}
