using System;

namespace ValviVik.CribMaster.Data.Options
{
    /// <summary>
    /// One option value of an owner: its ATRSettings row read and written through the option's
    /// metadata (OptionInfoList.GlobalList, or one made from the row when the option has none).
    /// The row key is "Option" or "Option:cribType".
    /// </summary>
    [Serializable]
    public class OptionValue
    {
        private readonly ATRSettings _row;

        internal OptionValue(ATRSettings row)
        {
            _row = row;
            string[] parts = (row.KeyName ?? string.Empty).Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            Name = parts.Length > 0 ? parts[0] : string.Empty;
            short parsed;
            short? cribType = null;
            if (parts.Length == 2 && short.TryParse(parts[1], out parsed))
                cribType = parsed;

            MetaData = OptionInfoList.GlobalList.Find(Name, cribType)
                ?? new OptionInfo(Name, row.Int.HasValue ? typeof(Int32) : typeof(String)) { CribType = cribType };
            if (!cribType.HasValue)
                cribType = MetaData.CribType;
            CribType = cribType.HasValue ? cribType.Value.ToString() : string.Empty;
        }

        public OptionInfo MetaData { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// The crib type as the option list's crib filter compares it ([CribType] = '5' OR
        /// [CribType] = DBNull formatted): the type's number, or empty for an option of every crib type.
        /// </summary>
        public string CribType { get; private set; }

        public string OptionGroup
        {
            get { return MetaData.OptionGroup; }
        }

        public string Category
        {
            get { return MetaData.Category; }
        }

        /// <summary>
        /// The value in the row as the option's type: a Boolean option keeps 1/0 in the Int column
        /// and reads as true only for 1.
        /// </summary>
        public object CurrentValue
        {
            get
            {
                object value = _row.ExtractValue(MetaData);
                if (value != null && MetaData.Type == typeof(Boolean).ToString())
                    return (int)value == 1;
                return value;
            }
            set
            {
                if (value == null)
                {
                    _row.Int = null;
                    _row.String = null;
                }
                else
                {
                    _row.CaptureValue(MetaData, value);
                }
            }
        }
    }
}
