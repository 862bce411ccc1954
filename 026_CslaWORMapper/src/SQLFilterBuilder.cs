/*
 * Builds a SQL filter as format text in a StringBuilder plus an ordered list of parameter values,
 * where each value is referenced by a {n} placeholder whose number is its position in that list.
 * AppendFormat renumbers a caller's {0},{1}… so they continue after the parameters already held,
 * which lets fragments from separate calls or other builders be joined without index clashes.
 * ToString renders inline SQL by turning each value into literal text and substituting it into the
 * format. GetTranslatedParameters instead passes the unrendered text and the values to QueryHelper
 * to get ORM parameters. The parameter list is created lazily and may stay null until first
 * needed.
 */
using System;
using System.Collections;
using System.Data.Common;
using System.Text;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;
using Csla.WORMapper.Internals;
using QueryHelper = Csla.WORMapper.Internals.QueryHelper;

namespace Csla.WORMapper
{
    [Serializable]
    public sealed class SQLFilterBuilder
    {
        /// <summary>
        /// Parameter values in placeholder order; stays null until ParamArray is first read, so a
        /// builder made only from text carries no list.
        /// </summary>
        private ArrayList _params = null;

        public SQLFilterBuilder() : this(String.Empty)
        {
        }

        /// <summary>
        /// Copy constructor: the text is copied and the list is shallow-cloned, so later appends to
        /// either builder leave the other's list alone, while the value objects themselves are
        /// shared.
        /// </summary>
        public SQLFilterBuilder(SQLFilterBuilder s)
        {
            Builder = new StringBuilder(s.Builder.ToString());

            // Reading the field rather than ParamArray avoids creating an empty list on the source
            // builder.
            if (s._params != null)
            {
                _params = (ArrayList)s.ParamArray.Clone();
            }
        }
        
        /// <summary>
        /// The text is stored verbatim; if parameters are added later, any braces in it will be
        /// read as format items when the filter is rendered.
        /// </summary>
        public SQLFilterBuilder(string s)
        {
            Builder = new StringBuilder(s);
        }

        /// <summary>
        /// Starts empty and goes through AppendFormat, so the {0}, {1}… in s bind to parameters
        /// numbered from 0.
        /// </summary>
        public SQLFilterBuilder(string s, params object[] parameters)
            : this()
        {
            AppendFormat(s, parameters);
        }

        /// This constructor is useful when you want to translate an ObjectQueryCriteria instance into a SQLFilterBuilder
        /// The generated SQLFilterBUilder always uses ? to represent parameter. In case ODBC data is used your code will need an extra
        /// step to replace question marks with actual paramater names.
        public SQLFilterBuilder(ObjectQueryCriteria criteria) : this(criteria.WhereClause)
        {
            // The where clause is stored unchanged and the criteria's parameters are appended in
            // their given order.
            ParamArray.AddRange(criteria.Parameters);
        }

        /// <summary>
        /// Explicit conversion yields the rendered SQL with values inlined, not the placeholder
        /// text.
        /// </summary>
        public static explicit operator string(SQLFilterBuilder filter)
        {
            return filter.ToString();
        }

        /// <summary>
        /// Use GetFilterString when the raw placeholder text is needed instead of the inlined SQL.
        /// </summary>
        public override string ToString()
        {
            return GetNativeSQLString();
        }

        private System.Text.StringBuilder Builder { get; set; }    

        private string GetNativeSQLString()
        {
            return GetNativeSQLString(GetFilterString(), _params);
        }
        // Converts a neutral SQL string SQLFilterBuilder into a String containing native SQL. Used as the text to set on
        // a WORMapper data command
        internal static string GetNativeSQLString(string format, IList _params)
        {
            // With no parameters the format is returned untouched, so literal braces survive; once
            // any parameter exists, String.Format parses the whole text.
            if ((_params == null) || (_params.Count == 0))
            {
                return format;
            }

            // Each value becomes SQL literal text: null gives NULL, strings are single-quoted with
            // embedded quotes doubled (O'Brien gives 'O''Brien'), DateTime goes through
            // DatabaseHelper, bool gives 1 or 0, decimal uses the invariant culture so 1.5 is
            // never written 1,5, and any other type uses its own ToString. The type tests use
            // exact GetType equality.
            ArrayList escapedParams = new ArrayList(_params.Count);

            foreach (object o in _params)
            {
                object escapedObject;

                if (o == null)
                {
                    escapedObject = "NULL";
                }
                else if (o.GetType() == typeof(string))
                {
                    escapedObject = String.Format("'{0}'", ((string)o).Replace("'", "''"));
                }
                else if (o.GetType() == typeof(System.DateTime))
                {
                    escapedObject = String.Format("{0}", DatabaseHelper.GetDateTimeString((System.DateTime)o));
                }
                else if (o.GetType() == typeof(bool))
                {
                    escapedObject = (bool)o ? 1 : 0;
                }
                else if (o.GetType() == typeof(decimal))
                {
                    escapedObject = ((decimal)o).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    escapedObject = o.ToString();
                }

                escapedParams.Add(escapedObject);
            }

            // Placeholder {n} receives the n-th converted value; e.g. format Name={0} AND Age={1}
            // with ("Ann", 30) gives Name='Ann' AND Age=30.
            return String.Format(format, escapedParams.ToArray());
        }

        /// <summary>
        /// Text with {n} placeholders, before any value substitution.
        /// </summary>
        public string GetFilterString()
        {
            return Builder.ToString();
        }

        /// <summary>
        /// Equal only when the texts match exactly and both parameter lists have the same length
        /// with pairwise Object.Equals elements; a null list on either side is created empty by
        /// ParamArray during the comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is SQLFilterBuilder)
            {
                SQLFilterBuilder builder = (SQLFilterBuilder)obj;
                if (String.Equals(Builder.ToString(), builder.Builder.ToString()))
                {
                    if (ParamArray.Count == builder.ParamArray.Count)
                    {
                        for (int i = 0; i < ParamArray.Count; i++)
                        {
                            if (!Object.Equals(ParamArray[i], builder.ParamArray[i]))
                            {
                                return false;
                            }
                        }

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Hashes the rendered SQL rather than the placeholder text.
        /// </summary>
        public override int GetHashCode()
        {
            return GetNativeSQLString().GetHashCode();
        }

        public int Length
        {
            get
            { 
                return Builder.Length;
            }
        }

        public bool IsEmpty
        {
            get
            {
                return (Builder.Length == 0);
            }
        }

        public static implicit operator SQLFilterBuilder(string s)
        {
            return new SQLFilterBuilder(s);
        }

        /// <summary>
        /// Reads or writes one character of the placeholder text; the index follows StringBuilder
        /// bounds.
        /// </summary>
        public char this[int index]
        {
            get
            {
                return Builder[index];
            }
            set
            {
                Builder[index] = value;
            }
        }

        /// <summary>
        /// Copies a and appends b as raw text, leaving a unchanged; braces in b are not renumbered.
        /// </summary>
        [Obsolete("This is inefficent and Append() is preferred")]
        public static SQLFilterBuilder operator+(SQLFilterBuilder a, string b)
        {
            SQLFilterBuilder newInstance = new SQLFilterBuilder(a);
            newInstance.Builder.Append(b);
            return newInstance;
        }
        /// <summary>
        /// The string becomes the new builder's text, and b is merged through Append so its values
        /// are copied and its placeholders renumbered from 0.
        /// </summary>
        [Obsolete("This is inefficent and Append() is preferred")]
        public static SQLFilterBuilder operator+(string a, SQLFilterBuilder b)
        {
            SQLFilterBuilder newInstance = new SQLFilterBuilder(a);
            newInstance.Append(b);
            return newInstance;
        }

        public void Append(char c)
        {
            Builder.Append(c);
        }

        /// <summary>
        /// Returns a new array, so changing it does not alter the builder's list.
        /// </summary>
        public object[] Parameters
        {
            get
            {
                return ParamArray.ToArray();
            }

        }
 
        /// <summary>
        /// Insert and Remove edit only the text; placeholders and the parameter list are not
        /// adjusted.
        /// </summary>
        public void Insert(int index, string value)
        {
            Builder.Insert(index, value);
        }

        public void Insert(int index, char value)
        {
            Builder.Insert(index, value);
        }


        public void Remove(int startIndex, int length)
        {
            Builder.Remove(startIndex, length);
        }

        /// <summary>
        /// Raw text; braces in it will be read as format items when rendered if any parameter
        /// exists.
        /// </summary>
        public void Append(string s)
        {
            Builder.Append(s);
        }

        /// <summary>
        /// Reissues the other builder's text as a format with its values; e.g. if this builder
        /// holds two parameters, builder's {0} becomes {2} and its values follow. Without values
        /// its text is appended verbatim.
        /// </summary>
        public void Append(SQLFilterBuilder builder)
        {
            AppendFormat(builder.Builder.ToString(), builder.Parameters);
        }

        /// <summary>
        /// An empty builder adds nothing, not even the predicate; e.g. A={0}, AND and a builder
        /// holding B={0} give A={0} AND B={1}.
        /// </summary>
        public void AppendWhereSQL(string pszPredicate, SQLFilterBuilder builder)
        {
            if (!builder.IsEmpty)
            {
                AppendPredicate(pszPredicate);
                Append(builder);
            }
        }

        /// <summary>
        /// Unlike the builder overload, the format is appended even when it is empty.
        /// </summary>
        public void AppendWhereSQL(string pszPredicate, string pszFormat, params object[] parameters)
        {
            AppendPredicate(pszPredicate);
            AppendFormat(pszFormat, parameters);
        }

        /// <summary>
        /// With null or empty parameters the format is appended verbatim, so braces are not parsed
        /// then.
        /// </summary>
        public void AppendFormat(string pszFormat, params object[] parameters)
        {
            if (parameters != null && parameters.Length > 0)
            {
                // Number the first new parameter will take.
                int nStart = ParamArray.Count;

                // Append rec list to param array
                ParamArray.AddRange(parameters);

                // Update format list so new parameters are indexed correctly
                Builder.AppendFormat(pszFormat, GetParameterFormatList(nStart, parameters));
            }
            else
            {
                Builder.Append(pszFormat);
            }
        }
        public void AppendField(string fieldName, object value)
        {
            AppendField(fieldName, value, false);
        }

        /// <summary>
        /// With bWhere set and a null value this writes IS NULL, since = NULL is never true in SQL;
        /// otherwise it adds ={n}, and a null value then renders as =NULL.
        /// </summary>
        public void AppendField(string fieldName, object value, bool bWhere)
        {
            Builder.Append(fieldName);

            if ((value == null) & bWhere)
            {
                Builder.AppendFormat(" IS NULL");
            }
            else
            {
                AppendFormat("={0}", value);
            }
        }


        #region Private Implementation

        /// <summary>
        /// Pads the predicate with spaces and adds it only after existing text, so the first clause
        /// never starts with it.
        /// </summary>
        private void AppendPredicate(string pszPredicate)
        {
            if ((Builder.Length > 0) && (!String.IsNullOrEmpty(pszPredicate)))
            {
                Builder.Append(' ');
                Builder.Append(pszPredicate);
                Builder.Append(' ');
            }
        }

        /// <summary>
        /// Produces the strings {nStart}, {nStart+1}…; AppendFormat substitutes them for the
        /// caller's {0},{1}, moving them to their places in the whole list, e.g. nStart 3 with two
        /// values gives {3} and {4}.
        /// </summary>
        private object[] GetParameterFormatList(int nStart, object[] parameters)
        {
            object[] formatIndex = new object[parameters.Length];

            for (int i = 0; i < parameters.Length; i++)
            {
                formatIndex[i] = String.Format("{{{0}}}", nStart + i);
            }
            return formatIndex;
        }

        /// <summary>
        /// Creates the list on first use; every internal read goes through here, so internal
        /// callers never see null.
        /// </summary>
        private ArrayList ParamArray
        {
            get
            {
                if (_params == null)
                {
                    _params = new ArrayList();
                }
                return _params;
            }
        }

        #endregion // PRIVATE IMPLEMENTATION

        /// <summary>
        /// Returns an array of WilsonORM parameters corresponding to the SQLFilterBuilder parameters this instance contains in its command text.
        /// This method assumes the sequence of question marks (in the order in this instance's commandtext) will match the passed in BusinessBase-derived type ordering.
        /// translatedFilter contains the orm filter. Generally, traslated filter will not be needed after you translate sqlfilterbuilder.
        /// </summary>
        public Parameter[] GetTranslatedParameters(Type type, out string translatedFilter)
        {
            return GetTranslatedParameters(type, out translatedFilter, 0);
        }

        /// <summary>
        /// Looks up the type's default ObjectSpace and passes it with the placeholder text, the
        /// values and nOffset to QueryHelper; its where clause comes back through translatedFilter
        /// and its parameters as the result.
        /// </summary>
        public Parameter[] GetTranslatedParameters(Type type, out string translatedFilter , int nOffset)
        {
            // This will typically use the default ObjectSpace for that type
            ObjectSpace os = DataHelper.Global.GetDefaultObjectSpace(type);

            QueryHelper queryHelper = QueryHelper.CreateForParameterizedSQL(type, os,GetFilterString(), Parameters,nOffset);

            translatedFilter = queryHelper.WhereClause;
            return queryHelper.Parameters;
        }

        /// <summary>
        /// Resets the text and parameters in place, keeping the same list instance.
        /// </summary>
        public void Clear()
        {
            Builder.Length = 0;

            if (_params != null)
            {
                _params.Clear();
            }
        }

    }

}
