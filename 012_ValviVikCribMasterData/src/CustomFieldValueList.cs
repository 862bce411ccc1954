/*
 * CustomFieldValueList turns a CustomFieldList into a read-only Csla name/value list of value
 * snapshots, and CustomFieldList.CopyValuesFrom writes values from such a list back into the live
 * fields. Together they let a caller copy custom field values and restore them later.
 */
using Csla.WORMapper;
using System;
using System.ComponentModel;


namespace ValviVik.CribMaster.Data
{
#pragma warning disable 1591
    [Serializable]
    public class CustomFieldValueList : Csla.NameValueListBase<string, string>
    {
        internal CustomFieldValueList(CustomFieldList source)
        {
            if (source != null && source.Count > 0)
            {
                try
                {
                    // The list is opened for writing only while the pairs are added, and the
                    // finally block restores read-only status even if an Add throws. A null or
                    // empty source leaves IsReadOnly untouched.
                    IsReadOnly = false;
                    foreach (var item in source)
                    {
                        this.Add(item.ToNameValuePair());
                    }
                }
                finally
                {
                    IsReadOnly = true;
                }
            }
        }
    }

    [Serializable]
    public class CustomFieldList : BindingList<CustomField>
    {
        public CustomFieldValueList GetValueList()
        {
            return new CustomFieldValueList(this);
        }

        public void CopyValuesFrom(CustomFieldValueList source)
        {
            if (source != null && source.Count > 0)
            {
                foreach (var item in this)
                {
                    // Only fields whose names begin with "UDF", in any letter case, are written
                    // back; other fields, and names missing from source, keep their current
                    // values.
                    if (item.Name.StartsWith("UDF", StringComparison.OrdinalIgnoreCase))
                    {
                        var val = source.GetItemByKey(item.Name);
                        if (val != null)
                        {
                            item.Value = val.Value;
                        }
                    }
                }
            }
        }
    }
#pragma warning restore 1591
}
