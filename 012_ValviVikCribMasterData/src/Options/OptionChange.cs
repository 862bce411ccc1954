using System;
using System.Collections.Generic;

namespace ValviVik.CribMaster.Data.Options
{
    /// <summary>
    /// One option value a device changed: for a crib, and for one crib type of it or (null) all.
    /// </summary>
    [Serializable]
    public class OptionChange
    {
        public int Crib { get; set; }
        public int? CribType { get; set; }
        public string OptionName { get; set; }
        public object Value { get; set; }

        /// <summary>
        /// The ATRSettings key: "Option", or "Option:cribType" for one crib type.
        /// </summary>
        public string KeyName
        {
            get { return CribType.HasValue ? OptionName + ":" + CribType.Value : OptionName; }
        }
    }

    /// <summary>
    /// Writes a set of option changes into the cribs' ATRSettings rows, one row per crib and key.
    /// </summary>
    [Serializable]
    public class OptionChangeUploader
    {
        private readonly List<OptionChange> _changes = new List<OptionChange>();

        protected OptionChangeUploader()
        {
        }

        public static OptionChangeUploader Create()
        {
            return new OptionChangeUploader();
        }

        public List<OptionChange> Changes
        {
            get { return _changes; }
        }

        public void AddOptionChange(OptionChange change)
        {
            _changes.Add(change);
        }

        public OptionChangeUploader Save()
        {
            foreach (OptionChange change in _changes)
            {
                string keyName = change.KeyName;
                ATRSettings row = ATRSettings.GetFirst("CRIB = {0} AND KEYNAME = {1}", string.Empty, change.Crib, keyName);
                if (row == null)
                {
                    row = ATRSettings.Create();
                    row.Crib = change.Crib;
                    row.KeyName = keyName;
                }
                if (change.Value == null)
                {
                    row.Int = null;
                    row.String = null;
                }
                else
                {
                    row.CaptureValue(new OptionInfo(keyName, change.Value.GetType()), change.Value);
                }
                row.Save();
            }
            return this;
        }
    }
}
