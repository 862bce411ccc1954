// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.Data.Filtering.
// Filter criteria as the grids build them and as 026 reads them: the operator tree, a parser for the
// criteria language (CriteriaOperator.Parse), and the string processors that 026's SQLHelper derives from.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using DevExpress.Data.Filtering.Helpers;

namespace DevExpress.Data.Filtering
{
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like, BitwiseAnd, BitwiseOr, BitwiseXor, Divide, Modulo, Multiply, Plus, Minus }
    public enum UnaryOperatorType { BitwiseNot, Plus, Minus, Not, IsNull }
    public enum GroupOperatorType { And, Or }
    /// <summary>
    /// Nothing in this stub reads Aggregate, because it declares no aggregate operand. In
    /// DevExpress these values name the function of an AggregateOperand, such as Exists or Count
    /// over a collection property.
    /// </summary>
    public enum Aggregate { Exists, Count, Max, Min, Avg, Sum, Single }

    /// <summary>Function kinds. 54..105 are the date and time functions that MsSqlWhereGenerator renders.</summary>
    public enum FunctionOperatorType
    {
        None = 0, Custom, CustomNonDeterministic, Iif, IsNull, IsNullOrEmpty, Trim, Len, Substring, Upper, Lower, Concat, Ascii, Char, ToStr,
        Replace, Reverse, Insert, CharIndex, Remove, Abs, Sqr, Cos, Sin, Atn, Exp, Log, Rnd, Tan, Power, Sign, Round, Ceiling, Floor,
        Max, Min, Acos, Asin, Atn2, BigMul, Cosh, Log10, Sinh, Tanh, PadLeft, PadRight, StartsWith, EndsWith, Contains, ToInt, ToLong,
        ToFloat, ToDouble, ToDecimal,
        LocalDateTimeThisYear = 54, LocalDateTimeThisMonth, LocalDateTimeLastWeek, LocalDateTimeThisWeek, LocalDateTimeYesterday,
        LocalDateTimeToday, LocalDateTimeNow, LocalDateTimeTomorrow, LocalDateTimeDayAfterTomorrow, LocalDateTimeNextWeek,
        LocalDateTimeTwoWeeksAway, LocalDateTimeNextMonth, LocalDateTimeNextYear,
        IsOutlookIntervalBeyondThisYear, IsOutlookIntervalLaterThisYear, IsOutlookIntervalLaterThisMonth, IsOutlookIntervalNextWeek,
        IsOutlookIntervalLaterThisWeek, IsOutlookIntervalTomorrow, IsOutlookIntervalToday, IsOutlookIntervalYesterday,
        IsOutlookIntervalEarlierThisWeek, IsOutlookIntervalLastWeek, IsOutlookIntervalEarlierThisMonth, IsOutlookIntervalEarlierThisYear,
        IsOutlookIntervalPriorThisYear,
        AddMilliSeconds, AddSeconds, AddMinutes, AddHours, AddDays, AddMonths, AddYears,
        DateDiffMilliSecond, DateDiffSecond, DateDiffMinute, DateDiffHour, DateDiffDay, DateDiffMonth, DateDiffYear,
        GetDate, GetMilliSecond, GetSecond, GetMinute, GetHour, GetDay, GetMonth, GetYear, GetDayOfWeek, GetDayOfYear, Now, Today = 105,
        AddTicks, AddTimeSpan, DateDiffTick, GetTimeOfDay, UtcNow
    }

    public interface ICriteriaVisitor<T>
    {
        T Visit(BetweenOperator theOperator);
        T Visit(BinaryOperator theOperator);
        T Visit(UnaryOperator theOperator);
        T Visit(InOperator theOperator);
        T Visit(GroupOperator theOperator);
        T Visit(OperandValue theOperand);
        T Visit(FunctionOperator theOperator);
    }
    /// <summary>
    /// The DevExpress interface also has Visit overloads for AggregateOperand and JoinOperand. This
    /// one has only the OperandProperty visit, so a processor written against it never meets
    /// collection aggregates or joins.
    /// </summary>
    public interface IClientCriteriaVisitor<T> : ICriteriaVisitor<T>
    {
        T Visit(OperandProperty theOperand);
    }

    public class CriteriaOperatorCollection : List<CriteriaOperator>
    {
        public CriteriaOperatorCollection() { }
        public CriteriaOperatorCollection(IEnumerable<CriteriaOperator> items) : base(items) { }
    }

    [Serializable]
    public abstract class CriteriaOperator
    {
        public abstract T Accept<T>(ICriteriaVisitor<T> visitor);

        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            return new CriteriaParser(criteria, parameters).ParseAll();
        }
        public static CriteriaOperator TryParse(string criteria, params object[] parameters)
        {
            try { return Parse(criteria, parameters); } catch (CriteriaParserException) { return null; }
        }
        public static string ToString(CriteriaOperator criteria) { return ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString(); }
        public static string ToBasicStyleString(CriteriaOperator criteria, out OperandValue[] parameters)
        {
            if (ReferenceEquals(criteria, null)) { parameters = new OperandValue[0]; return string.Empty; }
            var p = new CriteriaToBasicStyleWithParametersProcessor();
            string s = p.Process(criteria).Result;
            parameters = p.Parameters.ToArray();
            return s;
        }
        public static string ToBasicStyleString(CriteriaOperator criteria) { OperandValue[] p; return ToBasicStyleString(criteria, out p); }
        public static bool CriterionEquals(CriteriaOperator a, CriteriaOperator b) { return Equals(a, b); }
        public static CriteriaOperator And(params CriteriaOperator[] operands) { return GroupOperator.Combine(GroupOperatorType.And, operands); }
        public static CriteriaOperator Or(params CriteriaOperator[] operands) { return GroupOperator.Combine(GroupOperatorType.Or, operands); }

        public override string ToString() { return new CriteriaToStringProcessor().Process(this).Result; }
        public string LegacyToString() { return new CriteriaToStringLegacyProcessor().Process(this).Result; }
        public override bool Equals(object obj) { return obj is CriteriaOperator && obj.GetType() == GetType() && obj.ToString() == ToString(); }
        public override int GetHashCode() { return ToString().GetHashCode(); }

        public static CriteriaOperator operator &(CriteriaOperator left, CriteriaOperator right) { return GroupOperator.Combine(GroupOperatorType.And, left, right); }
        public static CriteriaOperator operator |(CriteriaOperator left, CriteriaOperator right) { return GroupOperator.Combine(GroupOperatorType.Or, left, right); }
        public static CriteriaOperator operator !(CriteriaOperator operand) { return new UnaryOperator(UnaryOperatorType.Not, operand); }
        public CriteriaOperator Not() { return new NotOperator(this); }
    }

    [Serializable]
    public class OperandValue : CriteriaOperator
    {
        public OperandValue() { }
        public OperandValue(object value) { Value = value; }
        public virtual object Value { get; set; }
        public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
    }
    [Serializable]
    public class ConstantValue : OperandValue
    {
        public ConstantValue() { }
        public ConstantValue(object value) : base(value) { }
    }
    [Serializable]
    public class OperandParameter : OperandValue
    {
        public OperandParameter() { }
        public OperandParameter(string name) { ParameterName = name; }
        public OperandParameter(string name, object value) : base(value) { ParameterName = name; }
        public string ParameterName { get; set; }
    }

    [Serializable]
    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty() { }
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
        // "prop == operand" builds criteria; "prop == null" (a C# null) stays a reference test, read through BinaryOperator's bool conversion.
        public static BinaryOperator operator ==(OperandProperty left, CriteriaOperator right)
        {
            if (ReferenceEquals(right, null)) return new BinaryOperator(left, new OperandValue(null), BinaryOperatorType.Equal) { referenceTest = ReferenceEquals(left, null) };
            return new BinaryOperator(left, right, BinaryOperatorType.Equal);
        }
        public static BinaryOperator operator !=(OperandProperty left, CriteriaOperator right)
        {
            if (ReferenceEquals(right, null)) return new BinaryOperator(left, new OperandValue(null), BinaryOperatorType.NotEqual) { referenceTest = !ReferenceEquals(left, null) };
            return new BinaryOperator(left, right, BinaryOperatorType.NotEqual);
        }
        public static BinaryOperator operator >(OperandProperty left, CriteriaOperator right) { return new BinaryOperator(left, right, BinaryOperatorType.Greater); }
        public static BinaryOperator operator <(OperandProperty left, CriteriaOperator right) { return new BinaryOperator(left, right, BinaryOperatorType.Less); }
        public static BinaryOperator operator >=(OperandProperty left, CriteriaOperator right) { return new BinaryOperator(left, right, BinaryOperatorType.GreaterOrEqual); }
        public static BinaryOperator operator <=(OperandProperty left, CriteriaOperator right) { return new BinaryOperator(left, right, BinaryOperatorType.LessOrEqual); }
        public override bool Equals(object obj) { return base.Equals(obj); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override T Accept<T>(ICriteriaVisitor<T> visitor)
        {
            var client = visitor as IClientCriteriaVisitor<T>;
            if (client == null) throw new InvalidOperationException("This visitor cannot read properties.");
            return client.Visit(this);
        }
    }

    [Serializable]
    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator() { }
        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
        { LeftOperand = leftOperand; RightOperand = rightOperand; OperatorType = type; }
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
            : this(new OperandProperty(propertyName), value as CriteriaOperator ?? new OperandValue(value), type) { }
        public BinaryOperator(string propertyName, object value) : this(propertyName, value, BinaryOperatorType.Equal) { }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }
        public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
        internal bool? referenceTest;
        /// <summary>The outcome of a comparison of an OperandProperty with a C# null; other criteria are no bool.</summary>
        public static implicit operator bool(BinaryOperator op)
        {
            if (ReferenceEquals(op, null)) return false;
            if (op.referenceTest.HasValue) return op.referenceTest.Value;
            throw new InvalidOperationException("Criteria '" + op + "' is not a bool.");
        }
    }

    [Serializable]
    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator() { }
        public UnaryOperator(UnaryOperatorType operatorType, CriteriaOperator operand) { OperatorType = operatorType; Operand = operand; }
        public UnaryOperator(UnaryOperatorType operatorType, string propertyName) : this(operatorType, new OperandProperty(propertyName)) { }
        public CriteriaOperator Operand { get; set; }
        public UnaryOperatorType OperatorType { get; set; }
        public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
    }
    [Serializable]
    public class NotOperator : UnaryOperator
    {
        public NotOperator() : base(UnaryOperatorType.Not, (CriteriaOperator)null) { }
        public NotOperator(CriteriaOperator operand) : base(UnaryOperatorType.Not, operand) { }
    }
    [Serializable]
    public class NullOperator : UnaryOperator
    {
        public NullOperator() : base(UnaryOperatorType.IsNull, (CriteriaOperator)null) { }
        public NullOperator(CriteriaOperator operand) : base(UnaryOperatorType.IsNull, operand) { }
        public NullOperator(string propertyName) : base(UnaryOperatorType.IsNull, propertyName) { }
    }

    [Serializable]
    public class GroupOperator : CriteriaOperator
    {
        readonly CriteriaOperatorCollection operands = new CriteriaOperatorCollection();
        public GroupOperator() { }
        public GroupOperator(params CriteriaOperator[] operands) : this(GroupOperatorType.And, operands) { }
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) : this(type, (IEnumerable<CriteriaOperator>)operands) { }
        public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = type;
            if (operands != null) this.operands.AddRange(operands);
        }
        public GroupOperatorType OperatorType { get; set; }
        public CriteriaOperatorCollection Operands { get { return operands; } }
        public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }

        /// <summary>Joins the non-null operands; null when there is none, the operand itself when there is one.</summary>
        public static CriteriaOperator Combine(GroupOperatorType opType, params CriteriaOperator[] operands) { return Combine(opType, (IEnumerable<CriteriaOperator>)operands); }
        public static CriteriaOperator Combine(GroupOperatorType opType, IEnumerable<CriteriaOperator> operands)
        {
            var list = new List<CriteriaOperator>();
            if (operands != null)
                foreach (var o in operands)
                {
                    if (ReferenceEquals(o, null)) continue;
                    var g = o as GroupOperator;
                    if (g != null && g.OperatorType == opType) list.AddRange(g.Operands); else list.Add(o);
                }
            if (list.Count == 0) return null;
            if (list.Count == 1) return list[0];
            return new GroupOperator(opType, list);
        }
        public static CriteriaOperator Combine(GroupOperatorType opType, CriteriaOperator left, CriteriaOperator right) { return Combine(opType, new[] { left, right }); }
    }

    [Serializable]
    public class InOperator : CriteriaOperator
    {
        readonly CriteriaOperatorCollection operands = new CriteriaOperatorCollection();
        public InOperator() { }
        public InOperator(CriteriaOperator leftOperand, params CriteriaOperator[] operands) : this(leftOperand, (IEnumerable<CriteriaOperator>)operands) { }
        public InOperator(CriteriaOperator leftOperand, IEnumerable<CriteriaOperator> operands)
        {
            LeftOperand = leftOperand;
            if (operands != null) this.operands.AddRange(operands);
        }
        public InOperator(string propertyName, IEnumerable values) : this(new OperandProperty(propertyName), ToOperands(values)) { }
        public InOperator(CriteriaOperator leftOperand, IEnumerable values) : this(leftOperand, ToOperands(values)) { }
        static IEnumerable<CriteriaOperator> ToOperands(IEnumerable values)
        {
            var list = new List<CriteriaOperator>();
            if (values != null) foreach (var v in values) list.Add(v as CriteriaOperator ?? new OperandValue(v));
            return list;
        }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperatorCollection Operands { get { return operands; } }
        public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
    }

    [Serializable]
    public class BetweenOperator : CriteriaOperator
    {
        public BetweenOperator() { }
        public BetweenOperator(CriteriaOperator testExpression, CriteriaOperator beginExpression, CriteriaOperator endExpression)
        { TestExpression = testExpression; BeginExpression = beginExpression; EndExpression = endExpression; }
        public BetweenOperator(string testProperty, object beginValue, object endValue)
            : this(new OperandProperty(testProperty), beginValue as CriteriaOperator ?? new OperandValue(beginValue), endValue as CriteriaOperator ?? new OperandValue(endValue)) { }
        public CriteriaOperator TestExpression { get; set; }
        public CriteriaOperator BeginExpression { get; set; }
        public CriteriaOperator EndExpression { get; set; }
        /// <summary>Older names of BeginExpression and EndExpression.</summary>
        public CriteriaOperator LeftOperand { get { return BeginExpression; } set { BeginExpression = value; } }
        public CriteriaOperator RightOperand { get { return EndExpression; } set { EndExpression = value; } }
        public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
    }

    [Serializable]
    public class FunctionOperator : CriteriaOperator
    {
        readonly CriteriaOperatorCollection operands = new CriteriaOperatorCollection();
        public FunctionOperator() { }
        public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands) : this(type, (IEnumerable<CriteriaOperator>)operands) { }
        public FunctionOperator(FunctionOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = type;
            if (operands != null) this.operands.AddRange(operands);
        }
        public FunctionOperator(string customFunctionName, params CriteriaOperator[] operands)
        {
            OperatorType = FunctionOperatorType.Custom;
            this.operands.Add(new OperandValue(customFunctionName));
            this.operands.AddRange(operands);
        }
        public FunctionOperatorType OperatorType { get; set; }
        public CriteriaOperatorCollection Operands { get { return operands; } }
        public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
    }

    /// <summary>Contains criteria of a collection property; kept for callers that name it.</summary>
    [Serializable]
    public class ContainsOperator : CriteriaOperator
    {
        public ContainsOperator() { }
        public ContainsOperator(string collectionProperty, CriteriaOperator condition) : this(new OperandProperty(collectionProperty), condition) { }
        public ContainsOperator(OperandProperty collectionProperty, CriteriaOperator condition) { CollectionProperty = collectionProperty; Condition = condition; }
        public OperandProperty CollectionProperty { get; set; }
        public CriteriaOperator Condition { get; set; }
        /// <summary>
        /// In DevExpress, ContainsOperator derives from AggregateOperand with the Exists aggregate,
        /// and visitors see it as an aggregate. Here a visitor instead gets a Custom
        /// FunctionOperator whose operands are the name "Exists", the collection property and the
        /// condition. So CriteriaToStringBase writes new ContainsOperator("Orders", [Price] &gt;
        /// 10) as Exists([Orders], [Price] &gt; 10), where DevExpress writes [Orders][[Price] &gt;
        /// 10]. CriteriaOperator.Parse here turns neither form back into a ContainsOperator.
        /// </summary>
        public override T Accept<T>(ICriteriaVisitor<T> visitor)
        {
            // Read as: there is a row of the collection that meets the condition.
            return visitor.Visit(new FunctionOperator(FunctionOperatorType.Custom, new OperandValue("Exists"), CollectionProperty, Condition));
        }
    }

    public class CriteriaParserException : Exception
    {
        public CriteriaParserException(string message) : base(message) { }
    }

    /// <summary>Recursive-descent parser of the criteria language: [Prop] = 'text' And Not [X] Is Null Or [Y] In (1, 2) ...</summary>
    internal class CriteriaParser
    {
        readonly string text; readonly object[] parameters; int pos; int nextParameter;
        public CriteriaParser(string text, object[] parameters) { this.text = text ?? string.Empty; this.parameters = parameters ?? new object[0]; }

        /// <summary>
        /// This parser does not read the collection syntax of the DevExpress criteria language,
        /// such as [Orders][[Price] &gt; 10] or [Orders].Count(). After [Orders], the next "[" or
        /// "." ends the comparison unmatched, and ParseAll throws CriteriaParserException
        /// "unexpected text" (TryParse gives null). DevExpress builds an aggregate operand from
        /// that text instead.
        /// </summary>
        public CriteriaOperator ParseAll()
        {
            SkipWs();
            if (pos >= text.Length) return null;
            var result = ParseOr();
            SkipWs();
            if (pos < text.Length) throw Error("unexpected text");
            return result;
        }
        Exception Error(string what) { return new CriteriaParserException("Criteria '" + text + "': " + what + " at " + pos); }
        void SkipWs() { while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++; }
        bool Sym(string s)
        {
            SkipWs();
            if (string.CompareOrdinal(text, pos, s, 0, s.Length) == 0) { pos += s.Length; return true; }
            return false;
        }
        bool Word(string w)
        {
            SkipWs();
            if (pos + w.Length > text.Length || string.Compare(text, pos, w, 0, w.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            int end = pos + w.Length;
            if (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_')) return false;
            pos = end; return true;
        }
        CriteriaOperator ParseOr()
        {
            var left = ParseAnd();
            var list = new List<CriteriaOperator> { left };
            while (Word("Or") || Sym("||")) list.Add(ParseAnd());
            return list.Count == 1 ? left : new GroupOperator(GroupOperatorType.Or, list);
        }
        CriteriaOperator ParseAnd()
        {
            var left = ParseNot();
            var list = new List<CriteriaOperator> { left };
            while (Word("And") || Sym("&&")) list.Add(ParseNot());
            return list.Count == 1 ? left : new GroupOperator(GroupOperatorType.And, list);
        }
        CriteriaOperator ParseNot()
        {
            if (Word("Not") || (Peek('!') && !PeekAt(1, '=') && Sym("!"))) return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            return ParseComparison();
        }
        bool Peek(char c) { SkipWs(); return pos < text.Length && text[pos] == c; }
        bool PeekAt(int off, char c) { return pos + off < text.Length && text[pos + off] == c; }
        CriteriaOperator ParseComparison()
        {
            var left = ParseAdditive();
            while (true)
            {
                if (Sym("==") || Sym("=")) left = new BinaryOperator(left, ParseAdditive(), BinaryOperatorType.Equal);
                else if (Sym("<>") || Sym("!=")) left = new BinaryOperator(left, ParseAdditive(), BinaryOperatorType.NotEqual);
                else if (Sym("<=")) left = new BinaryOperator(left, ParseAdditive(), BinaryOperatorType.LessOrEqual);
                else if (Sym(">=")) left = new BinaryOperator(left, ParseAdditive(), BinaryOperatorType.GreaterOrEqual);
                else if (Sym("<")) left = new BinaryOperator(left, ParseAdditive(), BinaryOperatorType.Less);
                else if (Sym(">")) left = new BinaryOperator(left, ParseAdditive(), BinaryOperatorType.Greater);
                else if (Word("Like")) left = new BinaryOperator(left, ParseAdditive(), BinaryOperatorType.Like);
                else if (Word("Is"))
                {
                    bool not = Word("Not");
                    if (!Word("Null")) throw Error("Null expected");
                    CriteriaOperator isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
                    left = not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
                }
                else if (Word("In"))
                {
                    if (!Sym("(")) throw Error("( expected");
                    var items = new List<CriteriaOperator>();
                    if (!Sym(")"))
                    {
                        do items.Add(ParseOr()); while (Sym(","));
                        if (!Sym(")")) throw Error(") expected");
                    }
                    left = new InOperator(left, items);
                }
                else if (Word("Between"))
                {
                    if (!Sym("(")) throw Error("( expected");
                    var a = ParseOr();
                    if (!Sym(",")) throw Error(", expected");
                    var b = ParseOr();
                    if (!Sym(")")) throw Error(") expected");
                    left = new BetweenOperator(left, a, b);
                }
                else if (Word("Not"))
                {
                    // "x Not In (...)", "x Not Like y", "x Not Between(...)"
                    int save = pos;
                    if (Word("In") || Word("Like") || Word("Between"))
                    {
                        pos = save;
                        var inner = ParseComparisonTail(left);
                        left = new UnaryOperator(UnaryOperatorType.Not, inner);
                    }
                    else throw Error("In, Like or Between expected");
                }
                else return left;
            }
        }
        CriteriaOperator ParseComparisonTail(CriteriaOperator left)
        {
            if (Word("Like")) return new BinaryOperator(left, ParseAdditive(), BinaryOperatorType.Like);
            if (Word("In"))
            {
                if (!Sym("(")) throw Error("( expected");
                var items = new List<CriteriaOperator>();
                do items.Add(ParseOr()); while (Sym(","));
                if (!Sym(")")) throw Error(") expected");
                return new InOperator(left, items);
            }
            Word("Between");
            if (!Sym("(")) throw Error("( expected");
            var a = ParseOr(); if (!Sym(",")) throw Error(", expected");
            var b = ParseOr(); if (!Sym(")")) throw Error(") expected");
            return new BetweenOperator(left, a, b);
        }
        CriteriaOperator ParseAdditive()
        {
            var left = ParseMultiplicative();
            while (true)
            {
                if (Sym("+")) left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.Plus);
                else if (Sym("-")) left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.Minus);
                else if (Peek('&') && !PeekAt(1, '&') && Sym("&")) left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.BitwiseAnd);
                else if (Peek('|') && !PeekAt(1, '|') && Sym("|")) left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.BitwiseOr);
                else if (Sym("^")) left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.BitwiseXor);
                else return left;
            }
        }
        CriteriaOperator ParseMultiplicative()
        {
            var left = ParseUnary();
            while (true)
            {
                if (Sym("*")) left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Multiply);
                else if (Sym("/")) left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Divide);
                else if (Sym("%")) left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Modulo);
                else return left;
            }
        }
        CriteriaOperator ParseUnary()
        {
            if (Sym("-")) { var o = ParseUnary(); var v = o as OperandValue; if (v != null && v.Value is IConvertible && !(v.Value is string)) { v.Value = Negate(v.Value); return v; } return new UnaryOperator(UnaryOperatorType.Minus, o); }
            if (Sym("+")) return new UnaryOperator(UnaryOperatorType.Plus, ParseUnary());
            if (Sym("~")) return new UnaryOperator(UnaryOperatorType.BitwiseNot, ParseUnary());
            return ParsePrimary();
        }
        static object Negate(object v)
        {
            if (v is int) return -(int)v; if (v is long) return -(long)v; if (v is decimal) return -(decimal)v; if (v is double) return -(double)v; if (v is float) return -(float)v;
            return v;
        }
        CriteriaOperator ParsePrimary()
        {
            SkipWs();
            if (pos >= text.Length) throw Error("operand expected");
            char c = text[pos];
            if (c == '(') { pos++; var e = ParseOr(); if (!Sym(")")) throw Error(") expected"); return e; }
            if (c == '?')
            {
                pos++;
                if (nextParameter >= parameters.Length) throw Error("too few parameters");
                object p = parameters[nextParameter++];
                return p as CriteriaOperator ?? new OperandValue(p);
            }
            if (c == '\'')
            {
                var sb = new StringBuilder(); pos++;
                while (true)
                {
                    if (pos >= text.Length) throw Error("unclosed string");
                    if (text[pos] == '\'') { if (PeekAt(1, '\'')) { sb.Append('\''); pos += 2; continue; } pos++; break; }
                    sb.Append(text[pos++]);
                }
                if (sb.Length == 1 && pos < text.Length && text[pos] == 'c') { pos++; return new OperandValue(sb[0]); }
                return new OperandValue(sb.ToString());
            }
            if (c == '#')
            {
                int end = text.IndexOf('#', pos + 1);
                if (end < 0) throw Error("unclosed date");
                string s = text.Substring(pos + 1, end - pos - 1); pos = end + 1;
                return new OperandValue(DateTime.Parse(s, CultureInfo.InvariantCulture));
            }
            if (c == '[')
            {
                var sb = new StringBuilder(); pos++;
                while (true)
                {
                    if (pos >= text.Length) throw Error("unclosed property name");
                    if (text[pos] == '\\' && pos + 1 < text.Length) { sb.Append(text[pos + 1]); pos += 2; continue; }
                    if (text[pos] == ']') { pos++; break; }
                    sb.Append(text[pos++]);
                }
                return new OperandProperty(sb.ToString());
            }
            if (char.IsDigit(c) || (c == '.' && PeekAt(1, '0')))
            {
                int start = pos;
                while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.')) pos++;
                if (pos < text.Length && (text[pos] == 'e' || text[pos] == 'E')) { pos++; if (pos < text.Length && (text[pos] == '+' || text[pos] == '-')) pos++; while (pos < text.Length && char.IsDigit(text[pos])) pos++; }
                string num = text.Substring(start, pos - start);
                char suffix = pos < text.Length ? char.ToLowerInvariant(text[pos]) : '\0';
                if (suffix == 'm') { pos++; return new OperandValue(decimal.Parse(num, CultureInfo.InvariantCulture)); }
                if (suffix == 'f') { pos++; return new OperandValue(float.Parse(num, CultureInfo.InvariantCulture)); }
                if (suffix == 'l') { pos++; return new OperandValue(long.Parse(num, CultureInfo.InvariantCulture)); }
                if (num.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0) return new OperandValue(double.Parse(num, CultureInfo.InvariantCulture));
                int i; if (int.TryParse(num, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return new OperandValue(i);
                return new OperandValue(long.Parse(num, CultureInfo.InvariantCulture));
            }
            if (char.IsLetter(c) || c == '_' || c == '^')
            {
                int start = pos;
                while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.' || text[pos] == '^')) pos++;
                string name = text.Substring(start, pos - start);
                if (string.Equals(name, "True", StringComparison.OrdinalIgnoreCase)) return new OperandValue(true);
                if (string.Equals(name, "False", StringComparison.OrdinalIgnoreCase)) return new OperandValue(false);
                if (string.Equals(name, "Null", StringComparison.OrdinalIgnoreCase)) return new OperandValue(null);
                if (Peek('('))
                {
                    Sym("(");
                    var args = new List<CriteriaOperator>();
                    if (!Sym(")"))
                    {
                        do args.Add(ParseOr()); while (Sym(","));
                        if (!Sym(")")) throw Error(") expected");
                    }
                    FunctionOperatorType ft;
                    if (Enum.TryParse(name, true, out ft) && ft != FunctionOperatorType.Custom && ft != FunctionOperatorType.None)
                        return new FunctionOperator(ft, args);
                    return new FunctionOperator(name, args.ToArray());
                }
                return new OperandProperty(name);
            }
            throw Error("unexpected character '" + c + "'");
        }
    }
}

namespace DevExpress.Data.Filtering.Helpers
{
    /// <summary>Binding strength of a piece of criteria text; a piece is put in brackets where it binds looser than its place asks.</summary>
    public enum CriteriaPriorityClass { Atom, Neg, Mul, Add, BinaryAnd, BinaryXor, BinaryOr, InBetween, CmpGt, CmpEq, IsNull, Not, And, Or }

    public class CriteriaToStringVisitResult
    {
        public CriteriaToStringVisitResult(string result) : this(result, CriteriaPriorityClass.Atom) { }
        public CriteriaToStringVisitResult(string result, CriteriaPriorityClass priority) { Result = result; Priority = priority; }
        public readonly string Result;
        public readonly CriteriaPriorityClass Priority;
        public bool IsNull { get { return Result == null; } }
        public string GetEnclosedResult() { return "(" + Result + ")"; }
        public string GetEnclosedResultOnGreater(CriteriaPriorityClass basePriority) { return Priority > basePriority ? GetEnclosedResult() : Result; }
        public string GetEnclosedResultOnGreaterOrEqual(CriteriaPriorityClass basePriority) { return Priority >= basePriority ? GetEnclosedResult() : Result; }
    }

    /// <summary>Turns a criteria tree into text. Subclasses override the Visit methods of the pieces they write otherwise.</summary>
    public abstract class CriteriaToStringBase : IClientCriteriaVisitor<CriteriaToStringVisitResult>
    {
        public CriteriaToStringVisitResult Process(CriteriaOperator operand)
        {
            if (ReferenceEquals(operand, null)) return new CriteriaToStringVisitResult(string.Empty);
            return operand.Accept(this);
        }
        protected virtual string GetBetweenText() { return "Between"; }
        protected virtual string GetIsNullText() { return "Is Null"; }
        protected virtual string GetNotText() { return "Not"; }
        protected virtual string GetInText() { return "In"; }
        protected virtual string GetOperatorString(BinaryOperatorType type)
        {
            switch (type)
            {
                case BinaryOperatorType.Equal: return "=";
                case BinaryOperatorType.NotEqual: return "<>";
                case BinaryOperatorType.Greater: return ">";
                case BinaryOperatorType.Less: return "<";
                case BinaryOperatorType.LessOrEqual: return "<=";
                case BinaryOperatorType.GreaterOrEqual: return ">=";
                case BinaryOperatorType.Like: return "Like";
                case BinaryOperatorType.BitwiseAnd: return "&";
                case BinaryOperatorType.BitwiseOr: return "|";
                case BinaryOperatorType.BitwiseXor: return "^";
                case BinaryOperatorType.Divide: return "/";
                case BinaryOperatorType.Modulo: return "%";
                case BinaryOperatorType.Multiply: return "*";
                case BinaryOperatorType.Plus: return "+";
                default: return "-";
            }
        }
        static CriteriaPriorityClass PriorityOf(BinaryOperatorType type)
        {
            switch (type)
            {
                case BinaryOperatorType.Multiply: case BinaryOperatorType.Divide: case BinaryOperatorType.Modulo: return CriteriaPriorityClass.Mul;
                case BinaryOperatorType.Plus: case BinaryOperatorType.Minus: return CriteriaPriorityClass.Add;
                case BinaryOperatorType.BitwiseAnd: return CriteriaPriorityClass.BinaryAnd;
                case BinaryOperatorType.BitwiseXor: return CriteriaPriorityClass.BinaryXor;
                case BinaryOperatorType.BitwiseOr: return CriteriaPriorityClass.BinaryOr;
                case BinaryOperatorType.Equal: case BinaryOperatorType.NotEqual: case BinaryOperatorType.Like: return CriteriaPriorityClass.CmpEq;
                default: return CriteriaPriorityClass.CmpGt;
            }
        }

        /// <summary>A value as literal text: quoted strings, invariant numbers, True/False, null.</summary>
        protected virtual string ValueToString(object value)
        {
            if (value == null || value is DBNull) return "null";
            if (value is string) return "'" + ((string)value).Replace("'", "''") + "'";
            if (value is char) return "'" + (((char)value) == '\'' ? "''" : value.ToString()) + "'c";
            if (value is bool) return ((bool)value) ? "True" : "False";
            if (value is DateTime) return FormatDateTime((DateTime)value);
            if (value is Guid) return "'" + value + "'";
            if (value is Enum) return Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);
            if (value is decimal) return ((decimal)value).ToString(CultureInfo.InvariantCulture) + "m";
            if (value is double) return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is float) return ((float)value).ToString("R", CultureInfo.InvariantCulture) + "f";
            if (value is long) return ((long)value).ToString(CultureInfo.InvariantCulture) + "L";
            if (value is IFormattable) return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            return "'" + value.ToString().Replace("'", "''") + "'";
        }
        protected virtual string FormatDateTime(DateTime value)
        {
            return "#" + value.ToString(value.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "#";
        }

        public virtual CriteriaToStringVisitResult Visit(OperandValue operand) { return new CriteriaToStringVisitResult(ValueToString(operand.Value)); }
        public virtual CriteriaToStringVisitResult Visit(OperandProperty operand)
        {
            string name = (operand.PropertyName ?? string.Empty).Replace("\\", @"\\").Replace("]", @"\]");
            return new CriteriaToStringVisitResult("[" + name + "]");
        }
        public virtual CriteriaToStringVisitResult Visit(BinaryOperator operand)
        {
            var p = PriorityOf(operand.OperatorType);
            var l = Process(operand.LeftOperand); var r = Process(operand.RightOperand);
            return new CriteriaToStringVisitResult(l.GetEnclosedResultOnGreater(p) + " " + GetOperatorString(operand.OperatorType) + " " + r.GetEnclosedResultOnGreaterOrEqual(p), p);
        }
        public virtual CriteriaToStringVisitResult Visit(UnaryOperator operand)
        {
            var o = Process(operand.Operand);
            switch (operand.OperatorType)
            {
                case UnaryOperatorType.IsNull: return new CriteriaToStringVisitResult(o.GetEnclosedResultOnGreater(CriteriaPriorityClass.IsNull) + " " + GetIsNullText(), CriteriaPriorityClass.IsNull);
                case UnaryOperatorType.Not: return new CriteriaToStringVisitResult(GetNotText() + " " + o.GetEnclosedResultOnGreater(CriteriaPriorityClass.Not), CriteriaPriorityClass.Not);
                case UnaryOperatorType.Minus: return new CriteriaToStringVisitResult("-" + o.GetEnclosedResultOnGreater(CriteriaPriorityClass.Neg), CriteriaPriorityClass.Neg);
                case UnaryOperatorType.Plus: return new CriteriaToStringVisitResult("+" + o.GetEnclosedResultOnGreater(CriteriaPriorityClass.Neg), CriteriaPriorityClass.Neg);
                default: return new CriteriaToStringVisitResult("~" + o.GetEnclosedResultOnGreater(CriteriaPriorityClass.Neg), CriteriaPriorityClass.Neg);
            }
        }
        public virtual CriteriaToStringVisitResult Visit(GroupOperator operand)
        {
            var p = operand.OperatorType == GroupOperatorType.And ? CriteriaPriorityClass.And : CriteriaPriorityClass.Or;
            string word = operand.OperatorType == GroupOperatorType.And ? " And " : " Or ";
            var parts = new List<string>();
            foreach (var o in operand.Operands)
            {
                if (ReferenceEquals(o, null)) continue;
                parts.Add(Process(o).GetEnclosedResultOnGreaterOrEqual(p));
            }
            if (parts.Count == 0) return new CriteriaToStringVisitResult(string.Empty);
            if (parts.Count == 1) return Process(FirstNotNull(operand.Operands));
            return new CriteriaToStringVisitResult(string.Join(word, parts.ToArray()), p);
        }
        static CriteriaOperator FirstNotNull(IEnumerable<CriteriaOperator> list) { foreach (var o in list) if (!ReferenceEquals(o, null)) return o; return null; }
        public virtual CriteriaToStringVisitResult Visit(InOperator operand)
        {
            var items = new List<string>();
            foreach (var o in operand.Operands) items.Add(Process(o).Result);
            return new CriteriaToStringVisitResult(Process(operand.LeftOperand).GetEnclosedResultOnGreaterOrEqual(CriteriaPriorityClass.InBetween)
                + " " + GetInText() + " (" + string.Join(", ", items.ToArray()) + ")", CriteriaPriorityClass.InBetween);
        }
        public virtual CriteriaToStringVisitResult Visit(BetweenOperator operand)
        {
            return new CriteriaToStringVisitResult(Process(operand.TestExpression).GetEnclosedResultOnGreaterOrEqual(CriteriaPriorityClass.InBetween)
                + " " + GetBetweenText() + "(" + Process(operand.BeginExpression).Result + ", " + Process(operand.EndExpression).Result + ")", CriteriaPriorityClass.InBetween);
        }
        public virtual CriteriaToStringVisitResult Visit(FunctionOperator operand)
        {
            var args = new List<string>();
            int first = 0; string name = operand.OperatorType.ToString();
            if (operand.OperatorType == FunctionOperatorType.Custom || operand.OperatorType == FunctionOperatorType.CustomNonDeterministic)
            {
                var v = operand.Operands.Count > 0 ? operand.Operands[0] as OperandValue : null;
                name = v != null ? Convert.ToString(v.Value, CultureInfo.InvariantCulture) : name;
                first = 1;
            }
            for (int i = first; i < operand.Operands.Count; i++) args.Add(Process(operand.Operands[i]).Result);
            return new CriteriaToStringVisitResult(name + "(" + string.Join(", ", args.ToArray()) + ")");
        }
    }

    /// <summary>The criteria language text that CriteriaOperator.Parse reads back.</summary>
    public class CriteriaToStringProcessor : CriteriaToStringBase { }

    /// <summary>The older text form: what 026 turns into a SQL WHERE clause. Dates are quoted ISO text that SQL reads.</summary>
    public class CriteriaToStringLegacyProcessor : CriteriaToStringBase
    {
        protected override string FormatDateTime(DateTime value) { return "'" + value.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'"; }
        protected override string ValueToString(object value)
        {
            if (value is decimal) return ((decimal)value).ToString(CultureInfo.InvariantCulture);
            if (value is float) return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is long) return ((long)value).ToString(CultureInfo.InvariantCulture);
            if (value is char) return "'" + (((char)value) == '\'' ? "''" : value.ToString()) + "'";
            return base.ValueToString(value);
        }
    }

    /// <summary>Writes every value as a "?" placeholder and collects the values in Parameters, in order.</summary>
    public class CriteriaToBasicStyleWithParametersProcessor : CriteriaToStringLegacyProcessor
    {
        readonly List<OperandValue> parameters = new List<OperandValue>();
        public CriteriaToBasicStyleWithParametersProcessor() { }
        public List<OperandValue> Parameters { get { return parameters; } }
        public override CriteriaToStringVisitResult Visit(OperandValue operand)
        {
            parameters.Add(operand);
            return new CriteriaToStringVisitResult("?");
        }
    }

    /// <summary>Writes criteria as SQL text with literal values; subclasses give the dialect's functions.</summary>
    public abstract class BaseWhereGenerator : CriteriaToStringBase
    {
        public new string Process(CriteriaOperator operand) { return base.Process(operand).Result; }
        protected override string FormatDateTime(DateTime value) { return "'" + value.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'"; }
        protected override string ValueToString(object value)
        {
            if (value is bool) return ((bool)value) ? "1" : "0";
            if (value is string) return "N'" + ((string)value).Replace("'", "''") + "'";
            if (value is decimal) return ((decimal)value).ToString(CultureInfo.InvariantCulture);
            if (value is float) return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is long) return ((long)value).ToString(CultureInfo.InvariantCulture);
            return base.ValueToString(value);
        }
        protected override string GetBetweenText() { return "between"; }
        public override CriteriaToStringVisitResult Visit(BetweenOperator operand)
        {
            return new CriteriaToStringVisitResult(base.Process(operand.TestExpression).GetEnclosedResultOnGreaterOrEqual(CriteriaPriorityClass.InBetween)
                + " between " + base.Process(operand.BeginExpression).GetEnclosedResultOnGreater(CriteriaPriorityClass.And)
                + " and " + base.Process(operand.EndExpression).GetEnclosedResultOnGreater(CriteriaPriorityClass.And), CriteriaPriorityClass.InBetween);
        }
        public override CriteriaToStringVisitResult Visit(FunctionOperator operand)
        {
            var args = new string[operand.Operands.Count];
            for (int i = 0; i < args.Length; i++) args[i] = base.Process(operand.Operands[i]).Result;
            string sql = FormatFunction(operand.OperatorType, args);
            return sql != null ? new CriteriaToStringVisitResult(sql) : base.Visit(operand);
        }
        /// <summary>SQL for one function over its already written arguments; null where the dialect has none.</summary>
        public abstract string FormatFunction(FunctionOperatorType operatorType, params string[] operands);
    }

    /// <summary>SQL Server dialect.</summary>
    public class MsSqlWhereGenerator : BaseWhereGenerator
    {
        public MsSqlWhereGenerator(DevExpress.Data.Db.MsSqlFormatterHelper.MSSqlServerVersion version) { Version = version; }
        public DevExpress.Data.Db.MsSqlFormatterHelper.MSSqlServerVersion Version { get; private set; }

        const string Today = "DATEADD(day, DATEDIFF(day, 0, GETDATE()), 0)";
        static string DaysFromToday(int days) { return "DATEADD(day, " + days + ", " + Today + ")"; }
        const string WeekStart = "DATEADD(day, 1 - DATEPART(weekday, GETDATE()), DATEADD(day, DATEDIFF(day, 0, GETDATE()), 0))";
        const string MonthStart = "DATEADD(month, DATEDIFF(month, 0, GETDATE()), 0)";
        const string YearStart = "DATEADD(year, DATEDIFF(year, 0, GETDATE()), 0)";
        static string Range(string x, string from, string to) { return "(" + x + " >= " + from + " and " + x + " < " + to + ")"; }

        public override string FormatFunction(FunctionOperatorType t, params string[] a)
        {
            string x = a.Length > 0 ? a[0] : null;
            string y = a.Length > 1 ? a[1] : null;
            switch (t)
            {
                case FunctionOperatorType.LocalDateTimeThisYear: return YearStart;
                case FunctionOperatorType.LocalDateTimeThisMonth: return MonthStart;
                case FunctionOperatorType.LocalDateTimeLastWeek: return "DATEADD(day, -7, " + WeekStart + ")";
                case FunctionOperatorType.LocalDateTimeThisWeek: return WeekStart;
                case FunctionOperatorType.LocalDateTimeYesterday: return DaysFromToday(-1);
                case FunctionOperatorType.LocalDateTimeToday: return Today;
                case FunctionOperatorType.LocalDateTimeNow: return "GETDATE()";
                case FunctionOperatorType.LocalDateTimeTomorrow: return DaysFromToday(1);
                case FunctionOperatorType.LocalDateTimeDayAfterTomorrow: return DaysFromToday(2);
                case FunctionOperatorType.LocalDateTimeNextWeek: return "DATEADD(day, 7, " + WeekStart + ")";
                case FunctionOperatorType.LocalDateTimeTwoWeeksAway: return "DATEADD(day, 14, " + WeekStart + ")";
                case FunctionOperatorType.LocalDateTimeNextMonth: return "DATEADD(month, 1, " + MonthStart + ")";
                case FunctionOperatorType.LocalDateTimeNextYear: return "DATEADD(year, 1, " + YearStart + ")";
                case FunctionOperatorType.IsOutlookIntervalBeyondThisYear: return "(" + x + " >= DATEADD(year, 1, " + YearStart + "))";
                case FunctionOperatorType.IsOutlookIntervalLaterThisYear: return Range(x, "DATEADD(month, 1, " + MonthStart + ")", "DATEADD(year, 1, " + YearStart + ")");
                case FunctionOperatorType.IsOutlookIntervalLaterThisMonth: return Range(x, "DATEADD(day, 14, " + WeekStart + ")", "DATEADD(month, 1, " + MonthStart + ")");
                case FunctionOperatorType.IsOutlookIntervalNextWeek: return Range(x, "DATEADD(day, 7, " + WeekStart + ")", "DATEADD(day, 14, " + WeekStart + ")");
                case FunctionOperatorType.IsOutlookIntervalLaterThisWeek: return Range(x, DaysFromToday(2), "DATEADD(day, 7, " + WeekStart + ")");
                case FunctionOperatorType.IsOutlookIntervalTomorrow: return Range(x, DaysFromToday(1), DaysFromToday(2));
                case FunctionOperatorType.IsOutlookIntervalToday: return Range(x, Today, DaysFromToday(1));
                case FunctionOperatorType.IsOutlookIntervalYesterday: return Range(x, DaysFromToday(-1), Today);
                case FunctionOperatorType.IsOutlookIntervalEarlierThisWeek: return Range(x, WeekStart, DaysFromToday(-1));
                case FunctionOperatorType.IsOutlookIntervalLastWeek: return Range(x, "DATEADD(day, -7, " + WeekStart + ")", WeekStart);
                case FunctionOperatorType.IsOutlookIntervalEarlierThisMonth: return Range(x, MonthStart, "DATEADD(day, -7, " + WeekStart + ")");
                case FunctionOperatorType.IsOutlookIntervalEarlierThisYear: return Range(x, YearStart, MonthStart);
                case FunctionOperatorType.IsOutlookIntervalPriorThisYear: return "(" + x + " < " + YearStart + ")";
                case FunctionOperatorType.AddMilliSeconds: return "DATEADD(millisecond, " + y + ", " + x + ")";
                case FunctionOperatorType.AddSeconds: return "DATEADD(second, " + y + ", " + x + ")";
                case FunctionOperatorType.AddMinutes: return "DATEADD(minute, " + y + ", " + x + ")";
                case FunctionOperatorType.AddHours: return "DATEADD(hour, " + y + ", " + x + ")";
                case FunctionOperatorType.AddDays: return "DATEADD(day, " + y + ", " + x + ")";
                case FunctionOperatorType.AddMonths: return "DATEADD(month, " + y + ", " + x + ")";
                case FunctionOperatorType.AddYears: return "DATEADD(year, " + y + ", " + x + ")";
                case FunctionOperatorType.DateDiffMilliSecond: return "DATEDIFF(millisecond, " + x + ", " + y + ")";
                case FunctionOperatorType.DateDiffSecond: return "DATEDIFF(second, " + x + ", " + y + ")";
                case FunctionOperatorType.DateDiffMinute: return "DATEDIFF(minute, " + x + ", " + y + ")";
                case FunctionOperatorType.DateDiffHour: return "DATEDIFF(hour, " + x + ", " + y + ")";
                case FunctionOperatorType.DateDiffDay: return "DATEDIFF(day, " + x + ", " + y + ")";
                case FunctionOperatorType.DateDiffMonth: return "DATEDIFF(month, " + x + ", " + y + ")";
                case FunctionOperatorType.DateDiffYear: return "DATEDIFF(year, " + x + ", " + y + ")";
                case FunctionOperatorType.GetDate: return "DATEADD(day, DATEDIFF(day, 0, " + x + "), 0)";
                case FunctionOperatorType.GetMilliSecond: return "DATEPART(millisecond, " + x + ")";
                case FunctionOperatorType.GetSecond: return "DATEPART(second, " + x + ")";
                case FunctionOperatorType.GetMinute: return "DATEPART(minute, " + x + ")";
                case FunctionOperatorType.GetHour: return "DATEPART(hour, " + x + ")";
                case FunctionOperatorType.GetDay: return "DATEPART(day, " + x + ")";
                case FunctionOperatorType.GetMonth: return "DATEPART(month, " + x + ")";
                case FunctionOperatorType.GetYear: return "DATEPART(year, " + x + ")";
                case FunctionOperatorType.GetDayOfWeek: return "(DATEPART(weekday, " + x + ") - 1)";
                case FunctionOperatorType.GetDayOfYear: return "DATEPART(dayofyear, " + x + ")";
                case FunctionOperatorType.Now: return "GETDATE()";
                case FunctionOperatorType.UtcNow: return "GETUTCDATE()";
                case FunctionOperatorType.Today: return Today;
                case FunctionOperatorType.Len: return "LEN(" + x + ")";
                case FunctionOperatorType.Upper: return "UPPER(" + x + ")";
                case FunctionOperatorType.Lower: return "LOWER(" + x + ")";
                case FunctionOperatorType.Trim: return "LTRIM(RTRIM(" + x + "))";
                case FunctionOperatorType.IsNull: return a.Length == 1 ? "(" + x + " IS NULL)" : "ISNULL(" + x + ", " + y + ")";
                case FunctionOperatorType.IsNullOrEmpty: return "(" + x + " IS NULL OR LEN(" + x + ") = 0)";
                case FunctionOperatorType.Iif: return "CASE WHEN " + x + " THEN " + y + " ELSE " + a[2] + " END";
                // Functions without a case here, such as Substring, Concat, CharIndex or the math
                // functions, give null. BaseWhereGenerator then falls back to criteria syntax, so
                // Substring over a Name property with 0 and 2 is written Substring([Name], 0, 2)
                // rather than SQL. The DevExpress SQL Server generator writes SQL for these
                // functions.
                default: return null;
            }
        }
    }
}

namespace DevExpress.Data.Db
{
    public static class MsSqlFormatterHelper
    {
        public class MSSqlServerVersion
        {
            public MSSqlServerVersion(bool is2000, bool is2005, bool is2008) { Is2000 = is2000; Is2005 = is2005; Is2008 = is2008; }
            public bool Is2000 { get; private set; }
            public bool Is2005 { get; private set; }
            public bool Is2008 { get; private set; }
        }
    }
}
