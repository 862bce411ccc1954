using System;

namespace ValviVik.CribMaster.UI 
{
    /// <summary>
    /// Saved state of one column; Sequence holds the visible index, where -1 means hidden.
    /// </summary>
    [Serializable]
    public sealed class CachedColumn : IComparable<CachedColumn>
    {
        public string FieldName;
        public string Caption;
        public int Sequence;
        public int Width;

        /// <summary>
        /// Width -1 marks a column saved without a width.
        /// </summary>
        public CachedColumn(string fieldName, string caption, int sequence)
            : this(fieldName, caption, sequence, -1)
        {
        }

        public CachedColumn(string fieldName, string caption, int sequence, int width)
        {
            FieldName = fieldName;
            Caption = caption;
            Sequence = sequence;
            Width = width;
        }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(FieldName);
            if (!string.IsNullOrEmpty(Caption))
            {
                sb.AppendFormat("[{0}]", Caption);
            }
            sb.AppendFormat(", Sequence={0}, Width={1}", Sequence, Width);
            return sb.ToString();
        }

        /// <summary>
        /// Orders visible columns by Sequence, then hidden ones after them by field name; ties in
        /// Sequence fall back to field name. Example: sequences 2, -1, 0 sort as 0, 2, -1.
        /// </summary>
        public int CompareTo(CachedColumn other)
        {
            // make sure columns with a [positive] sequence column appear before those which don't
            if (other.Sequence == -1)
            {   // "other" is a non-visible column; make sure it goes to the end of the list
                if (this.Sequence == -1)
                {   // "this" is also a non-visible column; sort them by their name
                    return string.Compare(FieldName, other.FieldName);
                }
                else
                {   // "this" is a visible column; it should come before "other"
                    return -1;
                }
            }
            if (Sequence == -1)
            {   // "this" is a non-visible column; "other" is visible; "this" should come after "other"
                return 1;
            }

            // otherwise, just compare display positions
            if (Sequence > other.Sequence)
            {
                return 1;
            }
            if (Sequence < other.Sequence)
            {
                return -1;
            }
            return string.Compare(FieldName, other.FieldName); // default to default alphabetical order if no other order exists
        }
    }
}
