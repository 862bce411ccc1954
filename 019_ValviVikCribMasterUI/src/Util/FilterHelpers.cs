/*
 * Turns a DevExpress filter criteria tree into a SQL-style filter fragment whose values are kept
 * apart as positional parameters, and reads row objects out of a grid view. The general
 * TranslateCriteriaToSql picks a typed overload by the node's runtime type. Each overload reaches
 * its child nodes back through that general method and joins the pieces with
 * FormatHelper.Concatenate, which carries text and parameters together in step. After each node
 * the general method renumbers the placeholders, so the final text reads {0}, {1}, … in the same
 * order as Parameters. Contains and function nodes come back with no text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Text.RegularExpressions;

namespace ValviVik.CribMaster.UI.Util
{
	public static class FilterHelpers
	{
		/// <summary>
		/// Reads rows by handle 0 to RowCount - 1 and keeps those whose GetRow result is not null.
		/// </summary>
		public static List<T> GetVisibleItems<T>(this GridView thisView)
		{
		    int count = thisView.RowCount;
			List<T> returnList = new List<T>(count);

			for (int i = 0; i < count; i++)
			{
			    T obj = (T)(object)thisView.GetRow(i);
                if (obj != null)
				    returnList.Add(obj);
			}

			return returnList;
		}

		/// <summary>
		/// Copies the whole data source without regard to the view's filter. The data source must
		/// implement IEnumerable&lt;T&gt;, or the cast throws InvalidCastException.
		/// </summary>
		public static List<T> GetAllItems<T>(GridView thisView)
		{
			return new List<T>((IEnumerable<T>)(object)thisView.DataSource);
		}

		/// <summary>
		/// A null criteria gives an empty filter with no parameters. The first type test that
		/// matches wins, so a type that derives from another listed type must be tested before it.
		/// </summary>
		public static FormatHelper TranslateCriteriaToSql(CriteriaOperator criteria)
		{
			FormatHelper helper;
			if(criteria == null)
			{
				helper = new FormatHelper();
				helper.FormattedFilter = string.Empty;
			} else if(criteria is ContainsOperator)
			{
				helper = TranslateCriteriaToSql(criteria as ContainsOperator);
			} else if(criteria is BetweenOperator)
			{
				helper = TranslateCriteriaToSql(criteria as BetweenOperator);
			} else if(criteria is BinaryOperator)
			{
				helper = TranslateCriteriaToSql(criteria as BinaryOperator);
			} else if(criteria is FunctionOperator)
			{
				helper = TranslateCriteriaToSql(criteria as FunctionOperator);
			} else if(criteria is GroupOperator)
			{
				helper = TranslateCriteriaToSql(criteria as GroupOperator);
			} else if(criteria is InOperator)
			{
				helper = TranslateCriteriaToSql(criteria as InOperator);
			} else if(criteria is NotOperator)
			{
				helper = TranslateCriteriaToSql(criteria as NotOperator);
			} else if(criteria is NullOperator)
			{
				helper = TranslateCriteriaToSql(criteria as NullOperator);
			} else if(criteria is OperandProperty)
			{
				helper = TranslateCriteriaToSql(criteria as OperandProperty);
			} else if(criteria is OperandValue)
			{
				helper = TranslateCriteriaToSql(criteria as OperandValue);
			} else if(criteria is UnaryOperator)
			{
				helper = TranslateCriteriaToSql(criteria as UnaryOperator);
			} else
			{
				throw new Exception("Criteria type not found");
			}
			// This runs on every node's result, nested ones included, because each overload
			// reaches its children through this method. Criteria is recorded only here.
			FormatHelper.CleanFormatting(helper);
			helper.Criteria = criteria;
			return helper;
		}

		public static FormatHelper TranslateCriteriaToSql(ContainsOperator criteria)
		{
			return new FormatHelper();
		}

		public static FormatHelper TranslateCriteriaToSql(UnaryOperator criteria)
		{
			FormatHelper helper = new FormatHelper();
			// Only Not around IsNull, and plain IsNull, produce text; any other unary type returns
			// a helper with null text. The operand must carry no parameters or this throws, so
			// only parameter-free text such as a property can be tested. Example: Not(IsNull(Bin))
			// gives "Bin IS NOT NULL".
			if(criteria.OperatorType == UnaryOperatorType.Not)
			{
				if((criteria.Operand is UnaryOperator) &&
					(((UnaryOperator)criteria.Operand).OperatorType == UnaryOperatorType.IsNull))
				{
					FormatHelper operand = TranslateCriteriaToSql(((UnaryOperator)criteria.Operand).Operand);
					if(operand.Parameters.Length > 0)
					{
						throw new Exception("Unable to create filter");
					}
					helper.FormattedFilter = operand.FormattedFilter + " IS NOT NULL";
				}
			} else if(criteria.OperatorType == UnaryOperatorType.IsNull)
			{
				FormatHelper operand = TranslateCriteriaToSql(criteria.Operand);
				if(operand.Parameters.Length > 0)
				{
					throw new Exception("Unable to create filter");
				}
				helper.FormattedFilter = operand.FormattedFilter + " IS NULL";
			}
			return helper;
		}

		public static FormatHelper TranslateCriteriaToSql(BetweenOperator criteria)
		{
			FormatHelper testExpression = TranslateCriteriaToSql(criteria.TestExpression);
			FormatHelper beginEpression = TranslateCriteriaToSql(criteria.BeginExpression);
			FormatHelper endExpression = TranslateCriteriaToSql(criteria.EndExpression);
			return FormatHelper.Concatenate(
				testExpression
				, " BETWEEN "
				, beginEpression
				, " AND "
				, endExpression);
		}

		public static FormatHelper TranslateCriteriaToSql(BinaryOperator criteria)
		{
			FormatHelper leftSide = TranslateCriteriaToSql(criteria.LeftOperand);
			FormatHelper rightSide = TranslateCriteriaToSql(criteria.RightOperand);
			BinaryOperatorType operatorType = criteria.OperatorType;
			string sign = null;
			// Any operator outside these seven throws. Example: Qty > 5 gives "Qty" + " > " + "
			// {0} " = "Qty >  {0} " with Parameters [5].
			switch(operatorType)
			{
				case BinaryOperatorType.Equal:
					sign = " = ";
					break;
				case BinaryOperatorType.Greater:
					sign = " > ";
					break;
				case BinaryOperatorType.GreaterOrEqual:
					sign = " >= ";
					break;
				case BinaryOperatorType.Less:
					sign = " < ";
					break;
				case BinaryOperatorType.LessOrEqual:
					sign = " <= ";
					break;
				case BinaryOperatorType.Like:
					sign = " LIKE ";
					break;
				case BinaryOperatorType.NotEqual:
					sign = " <> ";
					break;
				default:
					throw new Exception("Criteria not found");
			}
			return FormatHelper.Concatenate(leftSide, sign, rightSide);
		}

		public static FormatHelper TranslateCriteriaToSql(FunctionOperator criteria)
		{
			return new FormatHelper();
		}

		public static FormatHelper TranslateCriteriaToSql(GroupOperator criteria)
		{
			// A single operand returns its own translation without parentheses. With more
			// operands, those with empty text are dropped and the joiner goes only between kept
			// parts, with parentheses around the whole. If every operand drops, the first
			// operand's empty result is returned; with no operands the result is "()". Example: A
			// = 1 OR B = 2 gives "(A =  {0}  OR B =  {0} )", which the caller renumbers to {0} and
			// {1}.
			FormatHelper returnValue = new FormatHelper();
			GroupOperatorType groupType = criteria.OperatorType;
			string concatenater = null;
			if(groupType == GroupOperatorType.And)
			{
				concatenater = " AND ";
			} else
			{
				concatenater = " OR ";
			}
			ArrayList newCriteria = new ArrayList();
			if(criteria.Operands.Count >= 1)
			{
				FormatHelper helper = TranslateCriteriaToSql(criteria.Operands[0]);
				if(criteria.Operands.Count > 1)
				{
					if(!string.IsNullOrEmpty(helper.FormattedFilter))
						newCriteria.Add(helper);
					for(int i = 1; i < criteria.Operands.Count; i++)
					{
						FormatHelper nextHelper = TranslateCriteriaToSql(criteria.Operands[i]);
						if(string.IsNullOrEmpty(nextHelper.FormattedFilter))
							continue;
						if(newCriteria.Count > 0)
							newCriteria.Add(concatenater);
						newCriteria.Add(nextHelper);
					}
					if(newCriteria.Count == 0)
						return helper;
				} else
				{
					return helper;
				}
			}
			newCriteria.Insert(0, "(");
			newCriteria.Add(")");
			return FormatHelper.Concatenate(newCriteria.ToArray());
		}

		public static FormatHelper TranslateCriteriaToSql(InOperator criteria)
		{
			FormatHelper returnValue = new FormatHelper();
			FormatHelper leftSide = TranslateCriteriaToSql(criteria.LeftOperand);
			ArrayList newCriteria = new ArrayList();
			newCriteria.Add(leftSide);
			newCriteria.Add(" IN (");
			// Values are joined by commas and none are dropped. An empty operand list gives "X IN
			// () ".
			if(criteria.Operands.Count >= 1)
			{
				FormatHelper helper = TranslateCriteriaToSql(criteria.Operands[0]);
				newCriteria.Add(helper);
				if(criteria.Operands.Count > 1)
				{
					for(int i = 1; i < criteria.Operands.Count; i++)
					{
						newCriteria.Add(",");
						FormatHelper nextHelper = TranslateCriteriaToSql(criteria.Operands[i]);
						newCriteria.Add(nextHelper);
					}
				}
			}
			newCriteria.Add(") ");
			return FormatHelper.Concatenate(newCriteria.ToArray());
		}

		public static FormatHelper TranslateCriteriaToSql(NotOperator criteria)
		{
			FormatHelper returnValue = new FormatHelper();
			FormatHelper operand = TranslateCriteriaToSql(criteria.Operand);
			return FormatHelper.Concatenate(" NOT ", operand);
		}

		public static FormatHelper TranslateCriteriaToSql(NullOperator criteria)
		{
			FormatHelper returnValue = new FormatHelper();
			FormatHelper operand = TranslateCriteriaToSql(criteria.Operand);
			return FormatHelper.Concatenate(operand, " IS NULL");
		}

		public static FormatHelper TranslateCriteriaToSql(OperandProperty criteria)
		{
			// The property name goes into the text as it is and adds no parameter.
			return new FormatHelper()
			{
				FormattedFilter = criteria.PropertyName
			};
		}

		public static FormatHelper TranslateCriteriaToSql(OperandValue criteria)
		{
			// Each value becomes a " {0} " placeholder plus one parameter; the caller's
			// CleanFormatting gives it its final number.
			FormatHelper returnValue = new FormatHelper() { FormattedFilter = " {0} " };
			returnValue.AddParameter(criteria.Value);
			return returnValue;
		}

		/// <summary>
		/// Holds a filter fragment and its values. The nth placeholder in FormattedFilter belongs
		/// to the nth entry of the parameter list.
		/// </summary>
		public class FormatHelper
		{
			ArrayList _parameters = new ArrayList();

			public string FormattedFilter { get; set; }

			public object[] Parameters
			{
				// Returns a new array on each call, so changing that array does not change the
				// helper.
				get { return _parameters.ToArray(); }
			}

			public void AddParameter(object obj)
			{
				_parameters.Add(obj);
			}

			/// <summary>
			/// Strings go into the text as they are. A helper adds its text and its parameters in
			/// the same pass, so parameter order follows placeholder order. Any other argument type
			/// throws.
			/// </summary>
			public static FormatHelper Concatenate(params object[] criteria)
			{
				FormatHelper newHelper = new FormatHelper();
				StringBuilder sb = new StringBuilder();
				foreach(object obj in criteria)
				{
					if(obj is FormatHelper)
					{
						FormatHelper helper = (FormatHelper)obj;
						sb.Append(helper.FormattedFilter);
						newHelper._parameters.AddRange(helper._parameters);
					} else if(obj is string)
					{
						sb.Append(obj);
					} else
					{
						throw new Exception("Criteria type not found");
					}
				}
				newHelper.FormattedFilter = sb.ToString();
				return newHelper;
			}

			/// <summary>
			/// Matches one character between braces: a digit, '*' or 'x'.
			/// </summary>
			static readonly Regex formatter = new Regex(@"{[\d*x]}", RegexOptions.Compiled);

			/// <summary>
			/// First turns every placeholder into {x}, then checks the count against Parameters and
			/// throws on a mismatch. It then numbers the placeholders left to right, replacing one
			/// at a time starting just past the previous match. Because {x} and a one-digit {n} are
			/// the same length, the stored match positions stay valid. Example: "A = {0} OR B =
			/// {0}" with two parameters becomes "A = {x} OR B = {x}", then "A = {0} OR B = {1}".
			/// Null or empty text returns at once.
			/// </summary>
			public static void CleanFormatting(FormatHelper helper)
			{
				if(string.IsNullOrEmpty(helper.FormattedFilter))
				{
					return;
				}
				helper.FormattedFilter = formatter.Replace(helper.FormattedFilter, "{x}");
				MatchCollection matches = formatter.Matches(helper.FormattedFilter);
				if(matches.Count != helper.Parameters.Length)
				{
					throw new Exception("Formatting marks don't match number of format parameters");
				}
				int xCount = 0;
				int startIndex = 0;
				if(matches.Count > 0)
				{
					foreach(Match m in matches)
					{
						helper.FormattedFilter = formatter.Replace(helper.FormattedFilter, "{" + xCount.ToString() + "}", 1, startIndex);
						xCount++;
						startIndex = m.Index + m.Length;
					}
				}
			}

			/// <summary>
			/// Set only by the general TranslateCriteriaToSql, so a helper from a typed overload
			/// called on its own leaves it null.
			/// </summary>
			public CriteriaOperator Criteria { get; internal set; }
		}

	}
}
