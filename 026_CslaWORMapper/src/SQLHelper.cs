/*
 * Converts DevExpress criteria trees into SQL where-clause text and provides string helpers that
 * join filter fragments. SQLLegacyToStringProcessor writes values inline, while
 * SQLLegacyToStringWithParametersProcessor replaces each value with a {n} placeholder and returns
 * the values separately, numbering from a start the caller gives so the output can follow existing
 * parameterized text. Both map property names through a PropertyNameProvider delegate, turn
 * StartsWith, EndsWith and Contains into LIKE patterns with % wildcards, and rewrite equality
 * against a constant as LIKE. The static GetWhereClause and AppendWhereSQL methods are thin entry
 * points over these processors and over a StringBuilder.
 */
using System;
using System.Text;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;
using Csla.Core;
using System.Security;
using System.Security.Permissions;
using Csla.WORMapper.Internals;

namespace Csla.WORMapper
{
    public static class SQLHelper
    {
        /// <summary>
        /// Only stored and returned here; no method of this class reads it.
        /// </summary>
        private static bool _ForceUpperCaseSearch = false;
        public static bool ForceUpperCaseSearch
        {
            get { return _ForceUpperCaseSearch; }
            set { _ForceUpperCaseSearch = value; }
        }


        /// <summary>
        /// Visitor that renders a criteria tree as legacy-style text with values inline; its
        /// overrides change only how booleans, equality against constants, property names and three
        /// string functions are written.
        /// </summary>
        public class SQLLegacyToStringProcessor : DevExpress.Data.Filtering.Helpers.CriteriaToStringLegacyProcessor
        {
            /// <summary>
            /// Shared instance used when no name provider is given; it is created on first use
            /// without locking.
            /// </summary>
            private static SQLLegacyToStringProcessor _instance;

            protected static SQLLegacyToStringProcessor Instance
            {
                get
                {
                    if (_instance == null)
                    {
                        _instance = new SQLLegacyToStringProcessor();
                    }
                    return _instance;
                }
            }

            /// <summary>
            /// Boolean constants are written as 1 or 0; every other value uses the base rendering.
            /// </summary>
            public override DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult Visit(DevExpress.Data.Filtering.OperandValue operand)
            {
                if (operand.Value != null && Type.GetTypeCode(operand.Value.GetType()) == TypeCode.Boolean)
                {
                    return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(((bool)operand.Value) ? "1" : "0");
                }
                return base.Visit(operand);
            }

            /// <summary>
            /// Equality with a constant on the right is written as LIKE: the constant's legacy text
            /// is unquoted, decimals and booleans are rewritten, and the result is processed again
            /// as a new string value. Other binary operators, or equality against a non-constant,
            /// keep the base rendering.
            /// </summary>
            public override DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult Visit(DevExpress.Data.Filtering.BinaryOperator operand)
            {
                if (operand.OperatorType == DevExpress.Data.Filtering.BinaryOperatorType.Equal && operand.RightOperand is DevExpress.Data.Filtering.OperandValue)
                {
                    string operandString = "{0}";

                    DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult leftPart = Process(operand.LeftOperand);
                    string value = operand.RightOperand.LegacyToString();
                    // Drops the outer quotes and collapses doubled quotes, so 'O''Neil' becomes
                    // O'Neil; text of two characters or fewer, such as an empty literal, keeps its
                    // quotes.
                    if (value.Length > 2 && value[0] == '\'')
                    {
                        value = value.Substring(1, value.Length - 2).Replace("''", "'");
                    }
                    object rightValue = ((DevExpress.Data.Filtering.OperandValue)operand.RightOperand).Value;
                    // For decimals the string form is also written back into the caller's criteria
                    // tree, so rendering changes that operand's value.
                    if (rightValue is decimal)
                    {
                        // G29 drops trailing zeros, e.g. 12.500 becomes 12.5; the value is
                        // reparsed from its own ToString in the current culture.
                        value = decimal.Parse(rightValue.ToString()).ToString("G29");
                        ((DevExpress.Data.Filtering.OperandValue)operand.RightOperand).Value = value;
                    }
                    else if (rightValue is bool)
                    {
                        // bool.ToString gives True or False, which map to 1 or 0.
                        value = rightValue.ToString().Replace("True", "1").Replace("False", "0");
                    }
                    DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult rightPart = Process(new DevExpress.Data.Filtering.OperandValue(string.Format(operandString, value)));

                    // Each side is wrapped in parentheses by GetEnclosedResultOnGreater when its
                    // priority is above the And class.
                    return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(leftPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And) + " LIKE " + rightPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And));
                }

                return base.Visit(operand);
            }

            /// <summary>
            /// Maps criteria property names to the text written into SQL; identity by default and
            /// replaced only through the ToString overload taking a provider.
            /// </summary>
            PropertyNameProvider _provider = (x) => x;

            public override DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult Visit(DevExpress.Data.Filtering.OperandProperty operand)
            {
                // A null mapping becomes empty; backslash, ], newline, carriage return and tab are
                // then escaped with a backslash, and no brackets are put around the name.
                string property = _provider(operand.PropertyName);
                if (property == null)
                    property = string.Empty;
                property = property.Replace("\\", @"\\").Replace("]", @"\]").Replace("\n", @"\n").Replace("\r", @"\r").Replace("\t", @"\t");
                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(property);
            }

            /// <summary>
            /// StartsWith, EndsWith and Contains become LIKE with % after, before or on both sides
            /// of the unquoted second operand; e.g. StartsWith on Name with 'Ab' yields Name LIKE
            /// with the pattern Ab%.
            /// </summary>
            public override DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult Visit(DevExpress.Data.Filtering.FunctionOperator operand)
            {
                switch (operand.OperatorType)
                {

                    case DevExpress.Data.Filtering.FunctionOperatorType.StartsWith:
                        {
                            DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult leftPart = Process(operand.Operands[0]);
                            string value = operand.Operands[1].LegacyToString();
                            // Text of two characters or fewer, such as an empty quoted literal,
                            // falls to the else branch, which compares against an OperandValue
                            // with no value.
                            if (!string.IsNullOrEmpty(value) && value.Length > 2)
                            {
                                DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult rightPart = Process(new DevExpress.Data.Filtering.OperandValue(String.Format("{0}%", value.Substring(1, value.Length - 2).Replace("''", "'"))));
                                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(leftPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And) + " LIKE " + rightPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And));
                            }
                            else
                            {
                                DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult rightPart = Process(new DevExpress.Data.Filtering.OperandValue());
                                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(leftPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And) + " LIKE " + rightPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And));

                            }
                        }

                    case DevExpress.Data.Filtering.FunctionOperatorType.EndsWith:
                        {
                            DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult leftPart = Process(operand.Operands[0]);
                            string value = operand.Operands[1].LegacyToString();
                            if (!string.IsNullOrEmpty(value) && value.Length > 2)
                            {
                                DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult rightPart = Process(new DevExpress.Data.Filtering.OperandValue(String.Format("%{0}", value.Substring(1, value.Length - 2).Replace("''", "'"))));

                                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(leftPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And) + " LIKE " + rightPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And));
                            }
                            else
                            {
                                DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult rightPart = Process(new DevExpress.Data.Filtering.OperandValue());
                                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(leftPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And) + " LIKE " + rightPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And));
                            }
                        }
                    case DevExpress.Data.Filtering.FunctionOperatorType.Contains:
                        {

                            DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult leftPart = Process(operand.Operands[0]);
                            string value = operand.Operands[1].LegacyToString();
                            if (!string.IsNullOrEmpty(value) && value.Length > 2)
                            {
                                DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult rightPart = Process(new DevExpress.Data.Filtering.OperandValue(String.Format("%{0}%", value.Substring(1, value.Length - 2).Replace("''", "'"))));

                                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(leftPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And) + " LIKE " + rightPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And));
                            }
                            else
                            {
                                DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult rightPart = Process(new DevExpress.Data.Filtering.OperandValue());
                                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(leftPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And) + " LIKE " + rightPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And));
                            }
                        }
                    // Any other function keeps the base rendering.
                    default:
                        return base.Visit(operand);
                }
            }

            /// <summary>
            /// Null criteria give an empty string; otherwise the shared instance renders with names
            /// unchanged.
            /// </summary>
            public static string ToString(DevExpress.Data.Filtering.CriteriaOperator operand)
            {
                if (operand is object)
                {
                    return Instance.Process(operand).Result;
                }
                else
                {
                    return string.Empty;
                }
            }

            /// <summary>
            /// A fresh instance per call keeps the given provider out of the shared instance.
            /// </summary>
            public static string ToString(DevExpress.Data.Filtering.CriteriaOperator operand, PropertyNameProvider provider)
            {
                if (operand is object)
                {
                    SQLLegacyToStringProcessor instance = new SQLLegacyToStringProcessor();
                    instance._provider = provider;
                    return instance.Process(operand).Result;
                }
                else
                {
                    return string.Empty;
                }
            }

        }

        /// <summary>
        /// Maps a criteria property name to the text written for it in SQL.
        /// </summary>
        public delegate string PropertyNameProvider(string propertyName);
       
        /// <summary>
        /// Parameterized variant: each constant becomes a {n} marker numbered from a start the
        /// caller chooses, while the base class collects the values in visit order; the equality
        /// and string-function rewrites mirror the inline processor.
        /// </summary>
        public class SQLLegacyToStringWithParametersProcessor : DevExpress.Data.Filtering.Helpers.CriteriaToBasicStyleWithParametersProcessor
        {
            /// <summary>
            /// Next marker number; it grows by one each time a constant is visited.
            /// </summary>
            private int _nParameter;
            PropertyNameProvider _provider = (x) => x;
           

            /// <summary>
            /// Protected, so instances come only from the static ToString, which sets the counter
            /// and provider before processing.
            /// </summary>
            protected SQLLegacyToStringWithParametersProcessor() : base()
            {

            }

            /// <summary>
            /// Returns text with {n} markers and the matching values; e.g. a start of 2 and
            /// criteria Name = 'A' and Age &gt; 3 give markers {2} and {3}, with parameters holding
            /// A then 3.
            /// </summary>
            public static string ToString(DevExpress.Data.Filtering.CriteriaOperator criteria, PropertyNameProvider provider, int nInitialParameter, out object[] parameters)
            {
                if (criteria == null)
                {
                    // Null criteria produce no text and an empty array.
                    parameters = new DevExpress.Data.Filtering.OperandValue[0];
                    return string.Empty;
                }

                SQLLegacyToStringWithParametersProcessor instance = new SQLLegacyToStringWithParametersProcessor();
                instance._nParameter = nInitialParameter;
                instance._provider = provider;
                DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult processResult = instance.Process(criteria);

                // Copies only the raw values out of the base class's collected operands, keeping
                // visit order so parameters[i] matches marker {nInitialParameter + i}.
                parameters = new object[instance.Parameters.Count];
                if (instance.Parameters.Count > 0)
                {
                    int n = 0;
                    foreach (DevExpress.Data.Filtering.OperandValue oper in instance.Parameters)
                    {
                        parameters[n++] = oper.Value;
                    }
                }
                return processResult.Result;
            }

            /// <summary>
            /// Same equality-to-LIKE rewrite as the inline processor, but here the rebuilt right
            /// side goes through the OperandValue override, so it becomes a marker whose value is
            /// the unquoted text.
            /// </summary>
            public override DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult Visit(DevExpress.Data.Filtering.BinaryOperator operand)
            {
                if (operand.OperatorType == DevExpress.Data.Filtering.BinaryOperatorType.Equal && operand.RightOperand is DevExpress.Data.Filtering.OperandValue)
                {
                    string operandString = "{0}";

                    DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult leftPart = Process(operand.LeftOperand);
                    string value = operand.RightOperand.LegacyToString();
                    if (value.Length > 2 && value[0] == '\'')
                    {
                        value = value.Substring(1, value.Length - 2).Replace("''", "'");
                    }
                    object rightValue = ((DevExpress.Data.Filtering.OperandValue)operand.RightOperand).Value;
                    if (rightValue is decimal)
                    {
                        value = decimal.Parse(rightValue.ToString()).ToString("G29");
                        ((DevExpress.Data.Filtering.OperandValue)operand.RightOperand).Value = value;
                    }
                    else if (rightValue is bool)
                    {
                        value = rightValue.ToString().Replace("True", "1").Replace("False", "0");
                    }
                    DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult rightPart = Process(new DevExpress.Data.Filtering.OperandValue(string.Format(operandString, value)));

                    return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(leftPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And) + " LIKE " + rightPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And));
                }
                return base.Visit(operand);
            }
              /// <summary>
              /// Lets the base class record the value as a parameter, then replaces its text with
              /// {n} from the running counter, so marker numbers follow the order in which values
              /// are visited.
              /// </summary>
              public override DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult Visit(DevExpress.Data.Filtering.OperandValue operand)
            {
                
                base.Visit(operand);
                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult("{" + _nParameter++ + "}");
            }

            /// <summary>
            /// Unlike the inline processor, the second operand's text comes from ToString rather
            /// than LegacyToString; the substring step below still drops its first and last
            /// characters before adding the wildcards.
            /// </summary>
            public override DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult Visit(DevExpress.Data.Filtering.FunctionOperator operand)
            {
                switch (operand.OperatorType)
                {

                    case DevExpress.Data.Filtering.FunctionOperatorType.StartsWith:
                        {
                            DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult leftPart = Process(operand.Operands[0]);
                            string value = operand.Operands[1].ToString();
                            if (!string.IsNullOrEmpty(value) && value.Length > 2)
                            {
                                DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult rightPart = Process(new DevExpress.Data.Filtering.OperandValue(String.Format("{0}%", value.Substring(1, value.Length - 2).Replace("''", "'"))));
                                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(leftPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And) + " LIKE " + rightPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And));
                            }
                            else
                            {
                                DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult rightPart = Process(new DevExpress.Data.Filtering.OperandValue());
                                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(leftPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And) + " LIKE " + rightPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And));

                            }
                        }

                    case DevExpress.Data.Filtering.FunctionOperatorType.EndsWith:
                        {
                            DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult leftPart = Process(operand.Operands[0]);
                            string value = operand.Operands[1].ToString();
                            if (!string.IsNullOrEmpty(value) && value.Length > 2)
                            {
                                DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult rightPart = Process(new DevExpress.Data.Filtering.OperandValue(String.Format("%{0}", value.Substring(1, value.Length - 2).Replace("''", "'"))));

                                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(leftPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And) + " LIKE " + rightPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And));
                            }
                            else
                            {
                                DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult rightPart = Process(new DevExpress.Data.Filtering.OperandValue());
                                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(leftPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And) + " LIKE " + rightPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And));
                            }
                        }
                    case DevExpress.Data.Filtering.FunctionOperatorType.Contains:
                        {
                            DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult leftPart = Process(operand.Operands[0]);
                            string value = operand.Operands[1].ToString();
                            if (!string.IsNullOrEmpty(value) && value.Length > 2)
                            {
                                DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult rightPart = Process(new DevExpress.Data.Filtering.OperandValue(String.Format("%{0}%", value.Substring(1, value.Length - 2).Replace("''", "'"))));

                                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(leftPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And) + " LIKE " + rightPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And));
                            }
                            else
                            {
                                DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult rightPart = Process(new DevExpress.Data.Filtering.OperandValue());
                                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(leftPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And) + " LIKE " + rightPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And));
                            }
                        }
                    // Expands to (column IS NULL OR column = {n}) with an empty string as that
                    // parameter; the column text is built once and written twice.
                    case DevExpress.Data.Filtering.FunctionOperatorType.IsNullOrEmpty:
                        {
                            string column = Process(operand.Operands[0]).Result;
                            return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult("(" + column + " IS NULL OR " + column + " = " + Process(new DevExpress.Data.Filtering.OperandValue(string.Empty)).Result + ")");
                        }
                    default:
                        // Function types whose numeric value lies from 54 through 105 go to a
                        // separate SQL Server where generator, which is not given this processor's
                        // name provider or marker counter.
                        if ((int)operand.OperatorType >= 54 && (int)operand.OperatorType <= 105)
                        {
                            return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(((DevExpress.Data.Filtering.Helpers.BaseWhereGenerator)new DevExpress.Data.Filtering.Helpers.MsSqlWhereGenerator(new DevExpress.Data.Db.MsSqlFormatterHelper.MSSqlServerVersion(false, false, true))).Process(operand));
                        }
                        // Any other function uses the base parameterized rendering.
                        return base.Visit(operand);
                }
            }

            /// <summary>
            /// Same name mapping and escaping as the inline processor.
            /// </summary>
            public override DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult Visit(DevExpress.Data.Filtering.OperandProperty operand)
            {
                string property = _provider(operand.PropertyName);
                if (property == null)
                    property = string.Empty;
                property = property.Replace("\\", @"\\").Replace("]", @"\]").Replace("\n", @"\n").Replace("\r", @"\r").Replace("\t", @"\t");
                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(property);
            }

           /// <summary>
           /// Writes the test expression, the keyword from GetBetweenText, then low AND high. The
           /// test part is enclosed at or above the InBetween priority, each bound above the And
           /// class, and the result carries the InBetween priority for enclosing expressions.
           /// </summary>
           public override DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult Visit(DevExpress.Data.Filtering.BetweenOperator operand)
            {
                
                string testPart = base.Process(operand.TestExpression).GetEnclosedResultOnGreaterOrEqual(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.InBetween);
                DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult begPart = base.Process(operand.LeftOperand);
                DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult endPart = base.Process(operand.RightOperand);
                return new DevExpress.Data.Filtering.Helpers.CriteriaToStringVisitResult(testPart + " " + GetBetweenText() + " " + begPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And) + " AND " + endPart.GetEnclosedResultOnGreater(DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.And), DevExpress.Data.Filtering.Helpers.CriteriaPriorityClass.InBetween);
            }
              
        }

        /// <summary>
        /// Expression builder to parse SQL functions into ORM filters
        /// </summary>
        public static string GetWhereClause(DevExpress.Data.Filtering.CriteriaOperator O, PropertyNameProvider provider)
        {
            // Inline rendering with the given name mapping.
            return SQLLegacyToStringProcessor.ToString(O, provider);
        }

        /// <summary>
        /// Expression builder to parse SQL functions into ORM filters
        /// </summary>
        public static string GetWhereClause(this DevExpress.Data.Filtering.CriteriaOperator O)
        {
            DevExpress.Data.Filtering.OperandValue[] parameters;
            DevExpress.Data.Filtering.CriteriaOperator.ToBasicStyleString(O, out parameters);

            // Renders inline with property names unchanged through the shared instance.
            return SQLLegacyToStringProcessor.ToString(O);
        }

        /// <summary>
        /// Helper function to append SQL parameters
        /// </summary>
        public static void AppendWhereSQL(ref string strFilter, string pszPredicate, string pszFormat, params object[] parameters)
        {
            // Works on a StringBuilder copy and writes the result back through ref, so the
            // caller's variable receives the new string.
            StringBuilder builder = new StringBuilder(strFilter);
            AppendWhereSQL(builder, pszPredicate, pszFormat, parameters);
            strFilter = builder.ToString();
        }

        /// <summary>
        /// Helper function to append SQL parameters
        /// </summary>
        public static void AppendWhereSQL(StringBuilder builder, string pszPredicate, string pszFormat, params object[] parameters)
        {
            // The predicate is joined only onto existing text and padded with spaces, so the first
            // clause never starts with it.
            if ((builder.Length > 0) && (!String.IsNullOrEmpty(pszPredicate)))
            {
                builder.Append(' ');
                builder.Append(pszPredicate);
                builder.Append(' ');
            }

            // Unlike SQLFilterBuilder.AppendFormat, values are formatted straight into the text
            // with no quoting or renumbering, e.g. Name={0} with Ann gives Name=Ann; a null
            // parameters array throws NullReferenceException here.
            if (parameters.Length > 0)
            {
                builder.AppendFormat(pszFormat, parameters);
            }
            else
            {
                // With no values the format is appended as is, so its braces are not parsed.
                builder.Append(pszFormat);
            }
        }
    }
}
