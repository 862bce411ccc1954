/*
 * Extends TransactionableObject so that each named property change checks write permission, reruns
 * validation and marks the object dirty.
 */
using System;

namespace ValviVik.CribMaster.Data.Util
{
[Serializable]
public class MappedTransactionableObject<T> : TransactionableObject<T>
    where T : MappedTransactionableObject<T>
{
    protected virtual void OnPropertyChanging(string propertyName, object oldValue, string memberfieldName)
    {
        base.CanWriteProperty(propertyName, true);
    }

    protected override void OnPropertyChanged(string propertyName)
    {
        // A null or empty property name skips the rule check and dirty marking, but the base
        // handler still runs.
        if (!string.IsNullOrEmpty(propertyName))
        {
            ValidationRules.CheckRules(propertyName);
            MarkDirty(true);
        }

        base.OnPropertyChanged(propertyName);
    }
}
}
