/*
 * Maps one bin's row of 24 nullable monthly usage numbers, keyed by its CribBin string. Each PrevN
 * property skips unchanged values through Object.Equals. Otherwise it calls OnPropertyChanging
 * with the old value and the private field name, assigns, and calls OnPropertyChanged. The
 * IObjectHelper indexer maps the names _cribBin and _prev1 to _prev24 onto the fields for the
 * mapper, and the Prev array property reuses that indexer, building each name, to gather all 24
 * numbers. Rows sort by CribBin with the default string comparer.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// The monthly usage of a bin (Prev1 is last month).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class StationHistory : PersistBase<StationHistory>, Wilson.ORMapper.IObjectHelper, IComparable<StationHistory>
    {
        #region fields
        /// <summary>
        /// The key for both GetPrimaryKeyValue and CompareTo; being a string, keys compare as text.
        /// </summary>
        private string _cribBin;
        /// <summary>
        /// The 24 month fields are nullable ints, so a month with no value stays null instead of 0.
        /// Prev builds their names _prev1 to _prev24 as strings, so renaming any of them breaks
        /// that property at run time.
        /// </summary>
        private int? _prev1;
        private int? _prev2;
        private int? _prev3;
        private int? _prev4;
        private int? _prev5;
        private int? _prev6;
        private int? _prev7;
        private int? _prev8;
        private int? _prev9;
        private int? _prev10;
        private int? _prev11;
        private int? _prev12;
        private int? _prev13;
        private int? _prev14;
        private int? _prev15;
        private int? _prev16;
        private int? _prev17;
        private int? _prev18;
        private int? _prev19;
        private int? _prev20;
        private int? _prev21;
        private int? _prev22;
        private int? _prev23;
        /// <summary>
        /// Last of the numbered fields. Prev stops at 24, so a 25th field would need its loop
        /// bound, its array size and both indexer switches changed together.
        /// </summary>
        private int? _prev24;
        #endregion

        #region Public Properties
        /// <summary>
        /// Primary key but not identity: the bin string itself is the key, not a generated number.
        /// </summary>
        [DataObjectField(true, false)]
        public string CribBin
        {
            get { return _cribBin; }
            set
            {
                // String == is ordinal, so a bin id that changes only in case still raises both
                // notifications.
                if (!(_cribBin == value))
                {
                    OnPropertyChanging("CribBin", _cribBin, "_cribBin");
                    _cribBin = value;
                    OnPropertyChanged("CribBin");
                }
            }
        }

        /// <summary>
        /// Every PrevN property below follows this same pattern; only the number in the names
        /// differs.
        /// </summary>
        public int? Prev1
        {
            get { return _prev1; }
            set
            {
                // Object.Equals on the boxed nullables: null against null is unchanged, null
                // against 0 is a change, and 12 against 12 is unchanged and raises nothing.
                if (!(System.Object.Equals(_prev1, value)))
                {
                    // The old value and the field name go out before the assignment and the
                    // property name after it; the third argument is the same name the indexer
                    // accepts for this field.
                    OnPropertyChanging("Prev1", _prev1, "_prev1");
                    _prev1 = value;
                    OnPropertyChanged("Prev1");
                }
            }
        }

        /// <summary>
        /// Setting one month writes only its own field; no value moves to another month.
        /// </summary>
        public int? Prev2
        {
            get { return _prev2; }
            set
            {
                if (!(System.Object.Equals(_prev2, value)))
                {
                    OnPropertyChanging("Prev2", _prev2, "_prev2");
                    _prev2 = value;
                    OnPropertyChanged("Prev2");
                }
            }
        }

        public int? Prev3
        {
            get { return _prev3; }
            set
            {
                if (!(System.Object.Equals(_prev3, value)))
                {
                    OnPropertyChanging("Prev3", _prev3, "_prev3");
                    _prev3 = value;
                    OnPropertyChanged("Prev3");
                }
            }
        }

        public int? Prev4
        {
            get { return _prev4; }
            set
            {
                if (!(System.Object.Equals(_prev4, value)))
                {
                    OnPropertyChanging("Prev4", _prev4, "_prev4");
                    _prev4 = value;
                    OnPropertyChanged("Prev4");
                }
            }
        }

        public int? Prev5
        {
            get { return _prev5; }
            set
            {
                if (!(System.Object.Equals(_prev5, value)))
                {
                    OnPropertyChanging("Prev5", _prev5, "_prev5");
                    _prev5 = value;
                    OnPropertyChanged("Prev5");
                }
            }
        }

        public int? Prev6
        {
            get { return _prev6; }
            set
            {
                if (!(System.Object.Equals(_prev6, value)))
                {
                    OnPropertyChanging("Prev6", _prev6, "_prev6");
                    _prev6 = value;
                    OnPropertyChanged("Prev6");
                }
            }
        }

        public int? Prev7
        {
            get { return _prev7; }
            set
            {
                if (!(System.Object.Equals(_prev7, value)))
                {
                    OnPropertyChanging("Prev7", _prev7, "_prev7");
                    _prev7 = value;
                    OnPropertyChanged("Prev7");
                }
            }
        }

        public int? Prev8
        {
            get { return _prev8; }
            set
            {
                if (!(System.Object.Equals(_prev8, value)))
                {
                    OnPropertyChanging("Prev8", _prev8, "_prev8");
                    _prev8 = value;
                    OnPropertyChanged("Prev8");
                }
            }
        }

        public int? Prev9
        {
            get { return _prev9; }
            set
            {
                if (!(System.Object.Equals(_prev9, value)))
                {
                    OnPropertyChanging("Prev9", _prev9, "_prev9");
                    _prev9 = value;
                    OnPropertyChanged("Prev9");
                }
            }
        }

        public int? Prev10
        {
            get { return _prev10; }
            set
            {
                if (!(System.Object.Equals(_prev10, value)))
                {
                    OnPropertyChanging("Prev10", _prev10, "_prev10");
                    _prev10 = value;
                    OnPropertyChanged("Prev10");
                }
            }
        }

        public int? Prev11
        {
            get { return _prev11; }
            set
            {
                if (!(System.Object.Equals(_prev11, value)))
                {
                    OnPropertyChanging("Prev11", _prev11, "_prev11");
                    _prev11 = value;
                    OnPropertyChanged("Prev11");
                }
            }
        }

        /// <summary>
        /// Prev[12] returns this same value, read through the indexer as "_prev12".
        /// </summary>
        public int? Prev12
        {
            get { return _prev12; }
            set
            {
                if (!(System.Object.Equals(_prev12, value)))
                {
                    OnPropertyChanging("Prev12", _prev12, "_prev12");
                    _prev12 = value;
                    OnPropertyChanged("Prev12");
                }
            }
        }

        public int? Prev13
        {
            get { return _prev13; }
            set
            {
                if (!(System.Object.Equals(_prev13, value)))
                {
                    OnPropertyChanging("Prev13", _prev13, "_prev13");
                    _prev13 = value;
                    OnPropertyChanged("Prev13");
                }
            }
        }

        public int? Prev14
        {
            get { return _prev14; }
            set
            {
                if (!(System.Object.Equals(_prev14, value)))
                {
                    OnPropertyChanging("Prev14", _prev14, "_prev14");
                    _prev14 = value;
                    OnPropertyChanged("Prev14");
                }
            }
        }

        public int? Prev15
        {
            get { return _prev15; }
            set
            {
                if (!(System.Object.Equals(_prev15, value)))
                {
                    OnPropertyChanging("Prev15", _prev15, "_prev15");
                    _prev15 = value;
                    OnPropertyChanged("Prev15");
                }
            }
        }

        public int? Prev16
        {
            get { return _prev16; }
            set
            {
                if (!(System.Object.Equals(_prev16, value)))
                {
                    OnPropertyChanging("Prev16", _prev16, "_prev16");
                    _prev16 = value;
                    OnPropertyChanged("Prev16");
                }
            }
        }

        public int? Prev17
        {
            get { return _prev17; }
            set
            {
                if (!(System.Object.Equals(_prev17, value)))
                {
                    OnPropertyChanging("Prev17", _prev17, "_prev17");
                    _prev17 = value;
                    OnPropertyChanged("Prev17");
                }
            }
        }

        public int? Prev18
        {
            get { return _prev18; }
            set
            {
                if (!(System.Object.Equals(_prev18, value)))
                {
                    OnPropertyChanging("Prev18", _prev18, "_prev18");
                    _prev18 = value;
                    OnPropertyChanged("Prev18");
                }
            }
        }

        public int? Prev19
        {
            get { return _prev19; }
            set
            {
                if (!(System.Object.Equals(_prev19, value)))
                {
                    OnPropertyChanging("Prev19", _prev19, "_prev19");
                    _prev19 = value;
                    OnPropertyChanged("Prev19");
                }
            }
        }

        public int? Prev20
        {
            get { return _prev20; }
            set
            {
                if (!(System.Object.Equals(_prev20, value)))
                {
                    OnPropertyChanging("Prev20", _prev20, "_prev20");
                    _prev20 = value;
                    OnPropertyChanged("Prev20");
                }
            }
        }

        public int? Prev21
        {
            get { return _prev21; }
            set
            {
                if (!(System.Object.Equals(_prev21, value)))
                {
                    OnPropertyChanging("Prev21", _prev21, "_prev21");
                    _prev21 = value;
                    OnPropertyChanged("Prev21");
                }
            }
        }

        public int? Prev22
        {
            get { return _prev22; }
            set
            {
                if (!(System.Object.Equals(_prev22, value)))
                {
                    OnPropertyChanging("Prev22", _prev22, "_prev22");
                    _prev22 = value;
                    OnPropertyChanged("Prev22");
                }
            }
        }

        public int? Prev23
        {
            get { return _prev23; }
            set
            {
                if (!(System.Object.Equals(_prev23, value)))
                {
                    OnPropertyChanging("Prev23", _prev23, "_prev23");
                    _prev23 = value;
                    OnPropertyChanged("Prev23");
                }
            }
        }

        /// <summary>
        /// The last slot Prev fills; Prev[24] equals this property's value.
        /// </summary>
        public int? Prev24
        {
            get { return _prev24; }
            set
            {
                if (!(System.Object.Equals(_prev24, value)))
                {
                    OnPropertyChanging("Prev24", _prev24, "_prev24");
                    _prev24 = value;
                    OnPropertyChanged("Prev24");
                }
            }
        }

        #endregion

        protected StationHistory() { /* require use of factory methods */ }

        /// <summary>
        /// The usage of the months before this one, Prev[1]..Prev[24].
        /// </summary>
        public int?[] Prev
        {
            get
            {
                // Size 25 so that month N sits at index N; index 0 is never written and stays
                // null. For example Prev[1] is Prev1 and Prev[24] is Prev24.
                int?[] values = new int?[25];
                // Runs 1 to 24 inclusive, matching the fields. Each name is built by
                // concatenation, so i = 7 gives "_prev7", which the indexer maps to _prev7, and
                // the boxed value unboxes back to an int? or null. Going past 24 would reach the
                // indexer's default case and throw.
                for (int i = 1; i <= 24; i++)
                    values[i] = (int?)((Wilson.ORMapper.IObjectHelper)this)["_prev" + i];
                // A new array on every read, so writing into it changes nothing on the row; set
                // the PrevN properties to change values.
                return values;
            }
        }

        /// <summary>
        /// The bin string is the key value; it is null until a CribBin is set or loaded.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _cribBin;
        }

        protected override string GetPrimaryKeyMember()
        {
            // Returns the same name the indexer accepts for the key field.
            return "_cribBin";
        }

        /// <summary>
        /// Maps each private field name to its field for get and set; Prev also reads through the
        /// getter.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_cribBin": return _cribBin;
                    case "_prev1": return _prev1;
                    case "_prev2": return _prev2;
                    case "_prev3": return _prev3;
                    case "_prev4": return _prev4;
                    case "_prev5": return _prev5;
                    case "_prev6": return _prev6;
                    case "_prev7": return _prev7;
                    case "_prev8": return _prev8;
                    case "_prev9": return _prev9;
                    case "_prev10": return _prev10;
                    case "_prev11": return _prev11;
                    case "_prev12": return _prev12;
                    case "_prev13": return _prev13;
                    case "_prev14": return _prev14;
                    case "_prev15": return _prev15;
                    case "_prev16": return _prev16;
                    case "_prev17": return _prev17;
                    case "_prev18": return _prev18;
                    case "_prev19": return _prev19;
                    case "_prev20": return _prev20;
                    case "_prev21": return _prev21;
                    case "_prev22": return _prev22;
                    case "_prev23": return _prev23;
                    case "_prev24": return _prev24;
                    // Any other name throws, including "_prev0" or "_prev25"; Prev never asks for
                    // those because its loop stays within 1 to 24.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, a null is ignored and the field keeps its current value, which is
                // null on a new row; outside loading, a null reaches the cast and clears a month.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    // A value that is neither a string nor null fails this cast with
                    // InvalidCastException.
                    case "_cribBin": _cribBin = (string)value; break;
                    // A boxed int and a null both cast to int?, but a boxed long or decimal fails
                    // with InvalidCastException, so the month values must arrive as ints.
                    case "_prev1": _prev1 = (int?)value; break;
                    case "_prev2": _prev2 = (int?)value; break;
                    case "_prev3": _prev3 = (int?)value; break;
                    case "_prev4": _prev4 = (int?)value; break;
                    case "_prev5": _prev5 = (int?)value; break;
                    case "_prev6": _prev6 = (int?)value; break;
                    case "_prev7": _prev7 = (int?)value; break;
                    case "_prev8": _prev8 = (int?)value; break;
                    case "_prev9": _prev9 = (int?)value; break;
                    case "_prev10": _prev10 = (int?)value; break;
                    case "_prev11": _prev11 = (int?)value; break;
                    case "_prev12": _prev12 = (int?)value; break;
                    case "_prev13": _prev13 = (int?)value; break;
                    case "_prev14": _prev14 = (int?)value; break;
                    case "_prev15": _prev15 = (int?)value; break;
                    case "_prev16": _prev16 = (int?)value; break;
                    case "_prev17": _prev17 = (int?)value; break;
                    case "_prev18": _prev18 = (int?)value; break;
                    case "_prev19": _prev19 = (int?)value; break;
                    case "_prev20": _prev20 = (int?)value; break;
                    case "_prev21": _prev21 = (int?)value; break;
                    case "_prev22": _prev22 = (int?)value; break;
                    case "_prev23": _prev23 = (int?)value; break;
                    case "_prev24": _prev24 = (int?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(StationHistory other)
        {
            // Comparer<string>.Default compares culture-sensitively through String.CompareTo and
            // puts a null CribBin before any text; a null other throws NullReferenceException.
            return System.Collections.Generic.Comparer<string>.Default.Compare(_cribBin, other._cribBin);
        }
    }
}
