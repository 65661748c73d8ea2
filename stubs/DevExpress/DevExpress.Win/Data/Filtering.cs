// Stand-in for DevExpress: DevExpress.Data.Filtering, criteria trees (binary, group, unary, function operators,
// properties and values), their text form, and CriteriaOperator.Parse for the criteria language the project
// stores: [Property] or Property, 'text', numbers, #date#, True/False/Null, ?, = <> != < <= > >= Like, Is [Not] Null,
// In (..), Between(a, b), And/Or/Not and functions such as Contains, StartsWith, EndsWith, IsNullOrEmpty.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Data.Filtering
{
	/// <summary>
	/// Builds criteria as trees of operator objects, turns each tree into text through ToText, and
	/// reads text back into a tree with CriteriaParser. When a binary or group operator is nested
	/// inside another operator, its text is put in parentheses. And, Or and the &amp; and |
	/// operators all go through GroupOperator.Combine, which drops null operands and merges nested
	/// groups of the same kind into one. The parser reads by recursive descent with its own
	/// position and a counter for ? placeholders. Its levels bind from loosest to tightest: Or,
	/// And, Not, then one comparison (Is, In, Between, Like or a symbol), then + and -, then * / %,
	/// then unary minus, then primary literals, properties and calls.
	/// </summary>
	public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like, BitwiseAnd, BitwiseOr, BitwiseXor, Divide, Modulo, Multiply, Plus, Minus }

	public enum GroupOperatorType { And, Or }

	public enum UnaryOperatorType { BitwiseNot, Plus, Minus, Not, IsNull }

	public enum FunctionOperatorType { None, Custom, Iif, IsNull, IsNullOrEmpty, Trim, Len, Substring, Upper, Lower, Concat, StartsWith, EndsWith, Contains, ToStr, In, Between }

	public abstract class CriteriaOperator
	{
		public static CriteriaOperator And(params CriteriaOperator[] operands) { return GroupOperator.Combine(GroupOperatorType.And, operands); }
		public static CriteriaOperator Or(params CriteriaOperator[] operands) { return GroupOperator.Combine(GroupOperatorType.Or, operands); }
		public static CriteriaOperator And(CriteriaOperator left, CriteriaOperator right) { return And(new[] { left, right }); }
		public static CriteriaOperator Or(CriteriaOperator left, CriteriaOperator right) { return Or(new[] { left, right }); }

		/// <summary>Reads criteria text; ? placeholders take the parameters in order. Empty text gives null.</summary>
		public static CriteriaOperator Parse(string criteria, params object[] parameters)
		{
			if (string.IsNullOrWhiteSpace(criteria))
				return null;
			return new CriteriaParser(criteria, parameters).ParseAll();
		}

		public static string ToString(CriteriaOperator criteria)
		{
			return ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString();
		}

		public static bool CriterionEquals(CriteriaOperator a, CriteriaOperator b)
		{
			return ToString(a) == ToString(b);
		}

		public static CriteriaOperator operator &(CriteriaOperator left, CriteriaOperator right) { return And(left, right); }
		public static CriteriaOperator operator |(CriteriaOperator left, CriteriaOperator right) { return Or(left, right); }
		public static CriteriaOperator operator !(CriteriaOperator operand) { return new UnaryOperator(UnaryOperatorType.Not, operand); }

		internal abstract string ToText();

		public override string ToString() { return ToText(); }
	}

	public class OperandProperty : CriteriaOperator
	{
		public OperandProperty() { }
		public OperandProperty(string propertyName) { PropertyName = propertyName; }
		public string PropertyName { get; set; }
		internal override string ToText() { return "[" + PropertyName + "]"; }
	}

	public class OperandValue : CriteriaOperator
	{
		public OperandValue() { }
		public OperandValue(object value) { Value = value; }
		public virtual object Value { get; set; }

		internal override string ToText()
		{
			object v = Value;
			if (v == null || v is DBNull)
				return "null";
			if (v is string)
				return "'" + ((string)v).Replace("'", "''") + "'";
			if (v is bool)
				return (bool)v ? "True" : "False";
			if (v is DateTime)
				return "#" + ((DateTime)v).ToString(((DateTime)v).TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
			if (v is Guid)
				return "{" + v + "}";
			if (v is decimal)
				return ((decimal)v).ToString(CultureInfo.InvariantCulture) + "m";
			if (v is double)
				return ((double)v).ToString("R", CultureInfo.InvariantCulture);
			if (v is float)
				return ((float)v).ToString("R", CultureInfo.InvariantCulture) + "f";
			if (v is long)
				return ((long)v).ToString(CultureInfo.InvariantCulture) + "L";
			if (v is Enum)
				return Convert.ToInt64(v).ToString(CultureInfo.InvariantCulture);
			IFormattable f = v as IFormattable;
			return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : "'" + v.ToString().Replace("'", "''") + "'";
		}
	}

	public class ConstantValue : OperandValue
	{
		public ConstantValue() { }
		public ConstantValue(object value) : base(value) { }
	}

	public class OperandParameter : OperandValue
	{
		public OperandParameter() { }
		public OperandParameter(string parameterName) { ParameterName = parameterName; }
		public OperandParameter(string parameterName, object value) : base(value) { ParameterName = parameterName; }
		public string ParameterName { get; set; }
	}

	public class BinaryOperator : CriteriaOperator
	{
		public BinaryOperator() { }

		public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
		{
			LeftOperand = leftOperand;
			RightOperand = rightOperand;
			OperatorType = type;
		}

		public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
			: this(new OperandProperty(propertyName), value as CriteriaOperator ?? new OperandValue(value), type) { }

		public BinaryOperator(string propertyName, object value) : this(propertyName, value, BinaryOperatorType.Equal) { }

		public CriteriaOperator LeftOperand { get; set; }
		public CriteriaOperator RightOperand { get; set; }
		public BinaryOperatorType OperatorType { get; set; }

		internal static string Symbol(BinaryOperatorType t)
		{
			switch (t)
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

		internal override string ToText()
		{
			return Text(LeftOperand) + " " + Symbol(OperatorType) + " " + Text(RightOperand);
		}

		internal static string Text(CriteriaOperator op)
		{
			if (ReferenceEquals(op, null))
				return "null";
			string s = op.ToText();
			return op is GroupOperator || op is BinaryOperator ? "(" + s + ")" : s;
		}
	}

	public class GroupOperator : CriteriaOperator
	{
		public GroupOperator() { }

		public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
		{
			OperatorType = type;
			if (operands != null)
				Operands.AddRange(operands);
		}

		public GroupOperator(params CriteriaOperator[] operands) : this(GroupOperatorType.And, operands) { }

		public GroupOperatorType OperatorType { get; set; }
		public List<CriteriaOperator> Operands { get; } = new List<CriteriaOperator>();

		/// <summary>Joins the non-null operands; one operand is returned as it is, none gives null.</summary>
		public static CriteriaOperator Combine(GroupOperatorType type, params CriteriaOperator[] operands)
		{
			List<CriteriaOperator> list = new List<CriteriaOperator>();
			foreach (CriteriaOperator op in operands ?? new CriteriaOperator[0])
			{
				if (ReferenceEquals(op, null))
					continue;
				GroupOperator g = op as GroupOperator;
				if (g != null && g.OperatorType == type)
					list.AddRange(g.Operands);
				else
					list.Add(op);
			}
			if (list.Count == 0)
				return null;
			if (list.Count == 1)
				return list[0];
			return new GroupOperator(type, list.ToArray());
		}

		internal override string ToText()
		{
			string sep = OperatorType == GroupOperatorType.And ? " And " : " Or ";
			return string.Join(sep, Operands.Select(o => BinaryOperator.Text(o)));
		}
	}

	public class UnaryOperator : CriteriaOperator
	{
		public UnaryOperator() { }

		public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand)
		{
			OperatorType = type;
			Operand = operand;
		}

		public UnaryOperator(UnaryOperatorType type, string propertyName) : this(type, new OperandProperty(propertyName)) { }

		public UnaryOperatorType OperatorType { get; set; }
		public CriteriaOperator Operand { get; set; }

		internal override string ToText()
		{
			switch (OperatorType)
			{
				case UnaryOperatorType.Not: return "Not " + BinaryOperator.Text(Operand);
				case UnaryOperatorType.IsNull: return BinaryOperator.Text(Operand) + " Is Null";
				case UnaryOperatorType.Minus: return "-" + BinaryOperator.Text(Operand);
				case UnaryOperatorType.BitwiseNot: return "~" + BinaryOperator.Text(Operand);
				default: return "+" + BinaryOperator.Text(Operand);
			}
		}
	}

	public class InOperator : CriteriaOperator
	{
		public InOperator() { }

		public InOperator(CriteriaOperator leftOperand, IEnumerable<CriteriaOperator> operands)
		{
			LeftOperand = leftOperand;
			Operands.AddRange(operands);
		}

		public InOperator(string propertyName, System.Collections.IEnumerable values)
		{
			LeftOperand = new OperandProperty(propertyName);
			foreach (object v in values)
				Operands.Add(new OperandValue(v));
		}

		public CriteriaOperator LeftOperand { get; set; }
		public List<CriteriaOperator> Operands { get; } = new List<CriteriaOperator>();

		internal override string ToText()
		{
			return BinaryOperator.Text(LeftOperand) + " In (" + string.Join(", ", Operands.Select(BinaryOperator.Text)) + ")";
		}
	}

	public class BetweenOperator : CriteriaOperator
	{
		public BetweenOperator() { }

		public BetweenOperator(CriteriaOperator testExpression, CriteriaOperator beginExpression, CriteriaOperator endExpression)
		{
			TestExpression = testExpression;
			BeginExpression = beginExpression;
			EndExpression = endExpression;
		}

		public CriteriaOperator TestExpression { get; set; }
		public CriteriaOperator BeginExpression { get; set; }
		public CriteriaOperator EndExpression { get; set; }

		internal override string ToText()
		{
			return BinaryOperator.Text(TestExpression) + " Between(" + BinaryOperator.Text(BeginExpression) + ", " + BinaryOperator.Text(EndExpression) + ")";
		}
	}

	public class FunctionOperator : CriteriaOperator
	{
		public FunctionOperator() { }

		public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands)
		{
			OperatorType = type;
			Operands.AddRange(operands);
		}

		public FunctionOperator(string customFunctionName, params CriteriaOperator[] operands)
		{
			OperatorType = FunctionOperatorType.Custom;
			Operands.Add(new OperandValue(customFunctionName));
			Operands.AddRange(operands);
		}

		public FunctionOperatorType OperatorType { get; set; }
		public List<CriteriaOperator> Operands { get; } = new List<CriteriaOperator>();

		internal override string ToText()
		{
			if (OperatorType == FunctionOperatorType.Custom)
				return Convert.ToString(((OperandValue)Operands[0]).Value) + "(" + string.Join(", ", Operands.Skip(1).Select(BinaryOperator.Text)) + ")";
			return OperatorType + "(" + string.Join(", ", Operands.Select(BinaryOperator.Text)) + ")";
		}
	}

	/// <summary>Reads the criteria language by recursive descent.</summary>
	internal sealed class CriteriaParser
	{
		private readonly string text;
		private readonly object[] parameters;
		private int pos, paramIndex;

		public CriteriaParser(string text, object[] parameters)
		{
			this.text = text;
			this.parameters = parameters ?? new object[0];
		}

		public CriteriaOperator ParseAll()
		{
			CriteriaOperator result = ParseOr();
			SkipWs();
			if (pos < text.Length)
				throw Error("unexpected '" + text.Substring(pos) + "'");
			return result;
		}

		private Exception Error(string message)
		{
			return new CriteriaParserException("Criteria '" + text + "': " + message);
		}

		private void SkipWs()
		{
			while (pos < text.Length && char.IsWhiteSpace(text[pos]))
				pos++;
		}

		private bool TryWord(string word)
		{
			SkipWs();
			if (string.Compare(text, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0)
				return false;
			int end = pos + word.Length;
			if (char.IsLetter(word[word.Length - 1]) && end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_'))
				return false;
			pos = end;
			return true;
		}

		private bool TrySymbol(string symbol)
		{
			SkipWs();
			if (string.CompareOrdinal(text, pos, symbol, 0, symbol.Length) != 0)
				return false;
			pos += symbol.Length;
			return true;
		}

		private void Expect(string symbol)
		{
			if (!TrySymbol(symbol))
				throw Error("'" + symbol + "' expected at " + pos);
		}

		private CriteriaOperator ParseOr()
		{
			CriteriaOperator left = ParseAnd();
			while (TryWord("Or") || TrySymbol("||"))
				left = GroupOperator.Combine(GroupOperatorType.Or, left, ParseAnd());
			return left;
		}

		private CriteriaOperator ParseAnd()
		{
			CriteriaOperator left = ParseNot();
			while (TryWord("And") || TrySymbol("&&"))
				left = GroupOperator.Combine(GroupOperatorType.And, left, ParseNot());
			return left;
		}

		private CriteriaOperator ParseNot()
		{
			if (TryWord("Not") || (Peek('!') && !PeekAt(1, '=') && TrySymbol("!")))
				return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
			return ParseComparison();
		}

		private bool Peek(char c) { SkipWs(); return pos < text.Length && text[pos] == c; }
		private bool PeekAt(int offset, char c) { return pos + offset < text.Length && text[pos + offset] == c; }

		private CriteriaOperator ParseComparison()
		{
			CriteriaOperator left = ParseAdditive();
			if (TryWord("Is"))
			{
				bool not = TryWord("Not");
				if (!TryWord("Null"))
					throw Error("'Null' expected");
				CriteriaOperator isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
				return not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
			}
			if (TryWord("In"))
			{
				Expect("(");
				List<CriteriaOperator> items = new List<CriteriaOperator>();
				if (!TrySymbol(")"))
				{
					do
						items.Add(ParseAdditive());
					while (TrySymbol(","));
					Expect(")");
				}
				return new InOperator(left, items);
			}
			if (TryWord("Between"))
			{
				Expect("(");
				CriteriaOperator a = ParseAdditive();
				Expect(",");
				CriteriaOperator b = ParseAdditive();
				Expect(")");
				return new BetweenOperator(left, a, b);
			}
			if (TryWord("Like"))
				return new BinaryOperator(left, ParseAdditive(), BinaryOperatorType.Like);
			string[] ops = { "<>", "!=", "<=", ">=", "==", "=", "<", ">" };
			BinaryOperatorType[] types = { BinaryOperatorType.NotEqual, BinaryOperatorType.NotEqual, BinaryOperatorType.LessOrEqual, BinaryOperatorType.GreaterOrEqual,
				BinaryOperatorType.Equal, BinaryOperatorType.Equal, BinaryOperatorType.Less, BinaryOperatorType.Greater };
			for (int i = 0; i < ops.Length; i++)
				if (TrySymbol(ops[i]))
					return new BinaryOperator(left, ParseAdditive(), types[i]);
			return left;
		}

		private CriteriaOperator ParseAdditive()
		{
			CriteriaOperator left = ParseMultiplicative();
			while (true)
			{
				if (TrySymbol("+"))
					left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.Plus);
				else if (Peek('-'))
				{
					pos++;
					left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.Minus);
				}
				else
					return left;
			}
		}

		private CriteriaOperator ParseMultiplicative()
		{
			CriteriaOperator left = ParseUnary();
			while (true)
			{
				if (TrySymbol("*"))
					left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Multiply);
				else if (TrySymbol("/"))
					left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Divide);
				else if (TrySymbol("%"))
					left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Modulo);
				else
					return left;
			}
		}

		private CriteriaOperator ParseUnary()
		{
			SkipWs();
			if (pos < text.Length && text[pos] == '-' && !(pos + 1 < text.Length && char.IsDigit(text[pos + 1])))
			{
				pos++;
				return new UnaryOperator(UnaryOperatorType.Minus, ParseUnary());
			}
			return ParsePrimary();
		}

		private CriteriaOperator ParsePrimary()
		{
			SkipWs();
			if (pos >= text.Length)
				throw Error("unexpected end");
			char c = text[pos];
			if (c == '(')
			{
				pos++;
				CriteriaOperator inner = ParseOr();
				Expect(")");
				return inner;
			}
			if (c == '[')
			{
				int end = text.IndexOf(']', pos);
				if (end < 0)
					throw Error("']' expected");
				string name = text.Substring(pos + 1, end - pos - 1);
				pos = end + 1;
				return new OperandProperty(name);
			}
			if (c == '\'')
				return new OperandValue(ReadString());
			if (c == '#')
			{
				int end = text.IndexOf('#', pos + 1);
				if (end < 0)
					throw Error("'#' expected");
				string s = text.Substring(pos + 1, end - pos - 1);
				pos = end + 1;
				return new OperandValue(DateTime.Parse(s, CultureInfo.InvariantCulture));
			}
			if (c == '?')
			{
				pos++;
				return new OperandValue(paramIndex < parameters.Length ? parameters[paramIndex++] : null);
			}
			if (c == '{')
			{
				int end = text.IndexOf('}', pos);
				string s = text.Substring(pos + 1, end - pos - 1);
				pos = end + 1;
				return new OperandValue(new Guid(s));
			}
			if (char.IsDigit(c) || c == '-' || c == '.')
				return new OperandValue(ReadNumber());
			if (char.IsLetter(c) || c == '_' || c == '^')
			{
				int start = pos;
				while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.' || text[pos] == '^'))
					pos++;
				string name = text.Substring(start, pos - start);
				if (name.Equals("True", StringComparison.OrdinalIgnoreCase))
					return new OperandValue(true);
				if (name.Equals("False", StringComparison.OrdinalIgnoreCase))
					return new OperandValue(false);
				if (name.Equals("Null", StringComparison.OrdinalIgnoreCase))
					return new OperandValue(null);
				if (Peek('('))
				{
					pos++;
					List<CriteriaOperator> args = new List<CriteriaOperator>();
					if (!TrySymbol(")"))
					{
						do
							args.Add(ParseOr());
						while (TrySymbol(","));
						Expect(")");
					}
					FunctionOperatorType type;
					// Only the names in this short FunctionOperatorType become typed functions
					// here. Any other name followed by brackets, such as GetYear or Now, becomes a
					// Custom function that keeps the name as its first operand. DevExpress's own
					// enum lists those functions, so its parser returns them as typed
					// FunctionOperators instead.
					if (Enum.TryParse(name, true, out type) && type != FunctionOperatorType.Custom && type != FunctionOperatorType.None)
						return new FunctionOperator(type, args.ToArray());
					return new FunctionOperator(name, args.ToArray());
				}
				return new OperandProperty(name);
			}
			throw Error("unexpected '" + c + "' at " + pos);
		}

		private string ReadString()
		{
			StringBuilder sb = new StringBuilder();
			pos++;
			while (pos < text.Length)
			{
				if (text[pos] == '\'')
				{
					if (pos + 1 < text.Length && text[pos + 1] == '\'')
					{
						sb.Append('\'');
						pos += 2;
						continue;
					}
					pos++;
					return sb.ToString();
				}
				sb.Append(text[pos++]);
			}
			throw Error("unterminated string");
		}

		private object ReadNumber()
		{
			int start = pos;
			if (text[pos] == '-')
				pos++;
			while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
				pos++;
			string s = text.Substring(start, pos - start);
			char suffix = pos < text.Length ? char.ToLowerInvariant(text[pos]) : '\0';
			switch (suffix)
			{
				case 'm': pos++; return decimal.Parse(s, CultureInfo.InvariantCulture);
				case 'f': pos++; return float.Parse(s, CultureInfo.InvariantCulture);
				case 'd': pos++; return double.Parse(s, CultureInfo.InvariantCulture);
				case 'l': pos++; return long.Parse(s, CultureInfo.InvariantCulture);
			}
			if (s.Contains("."))
				return double.Parse(s, CultureInfo.InvariantCulture);
			int i;
			return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? (object)i : long.Parse(s, CultureInfo.InvariantCulture);
		}
	}

	public class CriteriaParserException : Exception
	{
		public CriteriaParserException(string message) : base(message) { }
	}
}
