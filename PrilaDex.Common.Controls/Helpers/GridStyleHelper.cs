/*
 * Turns grid decoration metadata into style setters and row conditions. ConvertDecorations reads
 * each decoration's kind and colour, and hands its rule text to RuleParser. RuleParser splits the
 * text into tokens when it is built, then reads them by recursive descent, with one method per
 * precedence level, from or down to single values. Before each comparison or arithmetic step,
 * Unify brings the two sides to one type. The finished bool expression is compiled into a delegate
 * over a row parameter of the given type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Expression = System.Linq.Expressions.Expression;
using PrilaDex.App.Interfaces.DynamicDataAccess;
using PrilaDex.Common.Interfaces.Enums;

namespace PrilaDex.Common.Controls.Helpers
{
    /// <summary>
    /// Grid decorations: the setters a decoration kind puts in a style, and the decoration rules of
    /// the metadata (GridDecorationDTO) turned into conditional decorations whose rule is compiled
    /// into a delegate over the row.
    /// </summary>
    public static class GridStyleHelper
    {
        /// <summary>
        /// The setter of a decoration kind: bold or italic text, text colour, strikethrough, a
        /// transparent (faded) element, the background, or an element the user cannot select.
        /// </summary>
        public static Setter AssignStyleSetter(GridCellDecorationKind decorationKind, Brush color)
        {
            // Background and AlternateRowBackground give the same setter, and only the colour
            // tells them apart. A kind not listed here throws.
            switch (decorationKind)
            {
                case GridCellDecorationKind.Bold:
                    return new Setter(TextElement.FontWeightProperty, FontWeights.Bold);
                case GridCellDecorationKind.Italic:
                    return new Setter(TextElement.FontStyleProperty, FontStyles.Italic);
                case GridCellDecorationKind.Color:
                    return new Setter(TextElement.ForegroundProperty, color);
                case GridCellDecorationKind.Strikethrough:
                    return new Setter(TextBlock.TextDecorationsProperty, TextDecorations.Strikethrough);
                case GridCellDecorationKind.Transparent:
                    // Opacity 0.5 draws the element at half strength.
                    return new Setter(UIElement.OpacityProperty, 0.5d);
                case GridCellDecorationKind.Unselectable:
                    // With hit testing off, mouse clicks pass through the element, so the mouse
                    // cannot pick it.
                    return new Setter(UIElement.IsHitTestVisibleProperty, false);
                case GridCellDecorationKind.Background:
                case GridCellDecorationKind.AlternateRowBackground:
                    return new Setter(Control.BackgroundProperty, color);
                default:
                    throw new ArgumentOutOfRangeException(nameof(decorationKind), decorationKind, null);
            }
        }

        /// <summary>
        /// The font value of a text decoration kind: the bold weight for Bold, the italic style for
        /// Italic; null for the other kinds.
        /// </summary>
        public static object GetFontWeight(GridCellDecorationKind decorationKind)
        {
            // Returns object because the two kinds yield different types: a FontWeight for Bold
            // and a FontStyle for Italic. A caller must apply the value to the matching property.
            switch (decorationKind)
            {
                case GridCellDecorationKind.Bold:
                    return FontWeights.Bold;
                case GridCellDecorationKind.Italic:
                    return FontStyles.Italic;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The decorations of the metadata whose type is a known decoration kind, with their colour
        /// and their rule compiled into a delegate taking a row of rowType and giving a bool (none
        /// when the rule is empty: the decoration always applies). A "[Field]" of the rule is read
        /// with getValue; the rule may compare (== = != &lt;&gt; &lt; &lt;= &gt; &gt;= or eq ne lt le gt ge),
        /// combine (&amp;&amp; || ! or and or not), count (+ - * /), and use numbers, 'text', true, false
        /// and null.
        /// </summary>
        public static IEnumerable<ConditionalDecoration> ConvertDecorations(Type rowType, GridDecorationDTO[] decorations,
            Func<ParameterExpression, string, Expression> getValue)
        {
            var result = new List<ConditionalDecoration>();
            // No decorations give an empty list, never null.
            if (decorations == null)
                return result;

            var brushConverter = new BrushConverter();
            foreach (var decoration in decorations)
            {
                // Null entries are skipped silently, and so are entries whose type text does not
                // parse as a kind. The parse is case-sensitive, so "bold" is skipped while "Bold"
                // is kept.
                if (decoration == null || !Enum.TryParse(decoration.DecorationType, out GridCellDecorationKind kind))
                    continue;

                // The colour is text the BrushConverter reads, such as "Red" or "#FF0000". Text it
                // cannot read throws and ends the whole conversion; an empty colour leaves Color
                // null.
                var conditional = new ConditionalDecoration
                {
                    DecorationKind = kind,
                    Color = string.IsNullOrEmpty(decoration.Color) ? null : (Brush)brushConverter.ConvertFromString(decoration.Color),
                    GroupPropertyName = decoration.GroupPropertyName
                };

                // A blank or whitespace-only rule compiles nothing: Delegate stays null and the
                // decoration holds for every row.
                if (!string.IsNullOrWhiteSpace(decoration.Rule))
                {
                    // The row parameter has rowType, so the field expressions that getValue builds
                    // from it are typed against the real row class.
                    var row = Expression.Parameter(rowType, "row");
                    // A malformed rule throws FormatException here, so one bad rule stops the
                    // whole list rather than being skipped.
                    var body = new RuleParser(decoration.Rule, row, getValue).Parse();
                    // The untyped Lambda infers the delegate type from the parameter and the bool
                    // body, for example Func<Invoice, bool> when rowType is Invoice.
                    conditional.Delegate = Expression.Lambda(body, row).Compile();
                }

                result.Add(conditional);
            }

            return result;
        }

        /// <summary>
        /// Reads a decoration rule into an expression giving a bool.
        /// </summary>
        private class RuleParser
        {
            /// <summary>
            /// The whole rule text, kept only for error messages.
            /// </summary>
            private readonly string text;
            private readonly ParameterExpression row;
            /// <summary>
            /// Builds the expression for a field token; it receives the token with its brackets
            /// still on.
            /// </summary>
            private readonly Func<ParameterExpression, string, Expression> getValue;
            /// <summary>
            /// The tokens are made once, in the constructor; position is the index of the next
            /// unread token.
            /// </summary>
            private readonly List<string> tokens = new List<string>();
            private int position;

            public RuleParser(string text, ParameterExpression row, Func<ParameterExpression, string, Expression> getValue)
            {
                this.text = text;
                this.row = row;
                this.getValue = getValue;
                // Splitting happens here, so an unclosed bracket or quote throws as the parser is
                // created, before any parsing.
                Tokenize();
            }

            public Expression Parse()
            {
                // The top level goes through ToBool, so a rule that is only a value, such as
                // "[IsPaid]", still yields a bool.
                var result = ToBool(ParseOr());
                // Leftover tokens mean the grammar ended before the text did. In "[A] = 1 2" the
                // comparison takes three tokens, and "2" is reported.
                if (position < tokens.Count)
                    throw Error("unexpected '" + tokens[position] + "'");
                return result;
            }

            private Exception Error(string message)
            {
                // Every parse error is a FormatException whose Polish text quotes the whole rule,
                // then the detail.
                return new FormatException(string.Format("Błędna reguła dekoracji \"{0}\": {1}.", text, message));
            }

            private void Tokenize()
            {
                int i = 0;
                while (i < text.Length)
                {
                    char c = text[i];
                    if (char.IsWhiteSpace(c))
                    {
                        i++;
                    }
                    else if (c == '[')
                    {
                        // A field runs to the first ']' after its '[' and keeps both brackets;
                        // brackets do not nest.
                        int end = text.IndexOf(']', i);
                        if (end < 0)
                            throw Error("missing ']'");
                        tokens.Add(text.Substring(i, end - i + 1));
                        i = end + 1;
                    }
                    else if (c == '\'' || c == '"')
                    {
                        // A text literal ends at the next quote of the same kind, with no escapes.
                        // So it's can be written inside double quotes but not inside single ones.
                        int end = text.IndexOf(c, i + 1);
                        if (end < 0)
                            throw Error("missing " + c);
                        tokens.Add(text.Substring(i, end - i + 1));
                        i = end + 1;
                    }
                    else if (char.IsDigit(c))
                    {
                        int start = i;
                        // Digits and dots are taken together, so 1.5 is one token and 1.2.3 is one
                        // token that decimal.Parse later rejects. A number cannot start with a
                        // dot: .5 becomes "." and "5", and the parser rejects the dot.
                        while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.'))
                            i++;
                        tokens.Add(text.Substring(start, i - start));
                    }
                    else if (char.IsLetter(c) || c == '_')
                    {
                        int start = i;
                        // Words cover the keywords (and, or, not, eq, ne, lt, le, gt, ge, true,
                        // false, null). Any other word becomes a token that ParsePrimary rejects.
                        while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_'))
                            i++;
                        tokens.Add(text.Substring(start, i - start));
                    }
                    else
                    {
                        // Two-character operators are tried first, so "<=" is not split into "<"
                        // and "=". The check on i + 1 keeps Substring within the text.
                        string two = i + 1 < text.Length ? text.Substring(i, 2) : null;
                        if (two == "==" || two == "!=" || two == "<>" || two == "<=" || two == ">=" || two == "&&" || two == "||")
                        {
                            tokens.Add(two);
                            i += 2;
                        }
                        else
                        {
                            // Anything else becomes a one-character token, such as ( ) + - * / % <
                            // > = or !. A character with no meaning, such as a lone '&', fails
                            // later as unexpected.
                            tokens.Add(c.ToString());
                            i++;
                        }
                    }
                }
            }

            private string Peek()
            {
                // Null marks the end of the tokens.
                return position < tokens.Count ? tokens[position] : null;
            }

            private bool Accept(params string[] options)
            {
                var token = Peek();
                // Matching ignores case, so AND, And and and are the same. The position moves only
                // on a match.
                if (token != null && options.Any(x => string.Equals(x, token, StringComparison.OrdinalIgnoreCase)))
                {
                    position++;
                    return true;
                }
                return false;
            }

            private Expression ParseOr()
            {
                var left = ParseAnd();
                // or binds loosest and groups left to right, so "a or b and c" reads as a or (b
                // and c). Each side goes through ToBool, so nullable bool fields can be combined.
                while (Accept("||", "or"))
                    left = Expression.OrElse(ToBool(left), ToBool(ParseAnd()));
                return left;
            }

            private Expression ParseAnd()
            {
                var left = ParseNot();
                // and binds tighter than or and looser than not.
                while (Accept("&&", "and"))
                    left = Expression.AndAlso(ToBool(left), ToBool(ParseNot()));
                return left;
            }

            private Expression ParseNot()
            {
                // not takes a whole comparison, so "not [A] = 1" means not ([A] = 1). "!=" never
                // reaches here, because the tokenizer keeps it as one token.
                if (Accept("!", "not"))
                    return Expression.Not(ToBool(ParseNot()));
                return ParseComparison();
            }

            private Expression ParseComparison()
            {
                var left = ParseAdditive();
                // Only one comparison is read. In "1 < 2 < 3" the second "<" is left over, and
                // Parse reports it.
                var op = Peek();
                if (op == null)
                    return left;

                // Lower-casing makes EQ and eq the same. A token that is no comparator, such as
                // ')' or 'and', ends the comparison without being consumed.
                switch (op.ToLowerInvariant())
                {
                    case "==": case "=": case "eq": position++; return Compare(ExpressionType.Equal, left, ParseAdditive());
                    case "!=": case "<>": case "ne": position++; return Compare(ExpressionType.NotEqual, left, ParseAdditive());
                    case "<": case "lt": position++; return Compare(ExpressionType.LessThan, left, ParseAdditive());
                    case "<=": case "le": position++; return Compare(ExpressionType.LessThanOrEqual, left, ParseAdditive());
                    case ">": case "gt": position++; return Compare(ExpressionType.GreaterThan, left, ParseAdditive());
                    case ">=": case "ge": position++; return Compare(ExpressionType.GreaterThanOrEqual, left, ParseAdditive());
                    default: return left;
                }
            }

            private Expression ParseAdditive()
            {
                var left = ParseMultiplicative();
                while (true)
                {
                    // Plus and minus group left to right: "10 - 3 - 2" is (10 - 3) - 2, giving 5.
                    if (Accept("+"))
                        left = Arithmetic(ExpressionType.Add, left, ParseMultiplicative());
                    else if (Accept("-"))
                        left = Arithmetic(ExpressionType.Subtract, left, ParseMultiplicative());
                    else
                        return left;
                }
            }

            private Expression ParseMultiplicative()
            {
                var left = ParseUnary();
                while (true)
                {
                    // These bind tighter than + and -, so "1 + 2 * 3" gives 7; '%' gives the
                    // remainder.
                    if (Accept("*"))
                        left = Arithmetic(ExpressionType.Multiply, left, ParseUnary());
                    else if (Accept("/"))
                        left = Arithmetic(ExpressionType.Divide, left, ParseUnary());
                    else if (Accept("%"))
                        left = Arithmetic(ExpressionType.Modulo, left, ParseUnary());
                    else
                        return left;
                }
            }

            private Expression ParseUnary()
            {
                // A '-' here is a sign, because ParseAdditive has already taken any '-' that
                // follows an operand. Signs can repeat, as in "- -5".
                if (Accept("-"))
                    return Expression.Negate(ParseUnary());
                return ParsePrimary();
            }

            private Expression ParsePrimary()
            {
                var token = Peek();
                // Running out of tokens where a value is due, as in "[A] =", throws 'unexpected
                // end'.
                if (token == null)
                    throw Error("unexpected end");
                position++;

                if (token == "(")
                {
                    // A bracketed part starts again from or, so parentheses override every
                    // precedence level.
                    var inner = ParseOr();
                    if (!Accept(")"))
                        throw Error("missing ')'");
                    return inner;
                }
                if (token.StartsWith("["))
                    return getValue(row, token);
                if (token.StartsWith("'") || token.StartsWith("\""))
                    return Expression.Constant(token.Substring(1, token.Length - 2));
                if (char.IsDigit(token[0]))
                {
                    // Numbers with a dot become decimal and the others int. Both are read with the
                    // invariant culture, so the dot is the separator whatever the user's settings.
                    // An int literal too large for int, such as 3000000000, makes int.Parse throw
                    // OverflowException.
                    if (token.Contains("."))
                        return Expression.Constant(decimal.Parse(token, CultureInfo.InvariantCulture));
                    return Expression.Constant(int.Parse(token, CultureInfo.InvariantCulture));
                }
                if (string.Equals(token, "true", StringComparison.OrdinalIgnoreCase))
                    return Expression.Constant(true);
                if (string.Equals(token, "false", StringComparison.OrdinalIgnoreCase))
                    return Expression.Constant(false);
                // A bare null has type object until Unify gives it the other side's type.
                if (string.Equals(token, "null", StringComparison.OrdinalIgnoreCase))
                    return Expression.Constant(null);

                // Any other token, such as an unknown word or a stray ')', ends in this error.
                throw Error("unexpected '" + token + "'");
            }

            private static Expression ToBool(Expression expression)
            {
                if (expression.Type == typeof(bool))
                    return expression;
                // A bool? counts as true only when it holds true; null gives false.
                if (expression.Type == typeof(bool?))
                    return Expression.Equal(expression, Expression.Constant(true, typeof(bool?)));
                // Other types are converted. An object value is unboxed when the delegate runs,
                // and a type with no conversion to bool makes building the expression throw.
                return Expression.Convert(expression, typeof(bool));
            }

            private static Expression Compare(ExpressionType type, Expression left, Expression right)
            {
                // Both sides are brought to one type first, so "[Count] > 1.5" with an int Count
                // compares as decimal.
                Unify(ref left, ref right);
                if (left.Type == typeof(string) && type != ExpressionType.Equal && type != ExpressionType.NotEqual)
                {
                    // Texts are ordered as string.Compare orders them.
                    var compare = Expression.Call(typeof(string).GetMethod(nameof(string.Compare), new[] { typeof(string), typeof(string) }), left, right);
                    // The result of string.Compare is set against 0. For "'abc' < 'abd'" it gives
                    // a negative number, and that is less than 0, so the rule is true. The
                    // ordering follows the current culture.
                    return Expression.MakeBinary(type, compare, Expression.Constant(0));
                }
                if (left.Type == typeof(object) && (type == ExpressionType.Equal || type == ExpressionType.NotEqual))
                {
                    // Values Unify could not bring together arrive boxed as object and are tested
                    // with the static object.Equals. So "'5' = 5" is false (a string against a
                    // boxed int), and two literal nulls are equal.
                    var equals = Expression.Call(typeof(object).GetMethod(nameof(object.Equals), new[] { typeof(object), typeof(object) }), left, right);
                    return type == ExpressionType.Equal ? equals : Expression.Not(equals);
                }
                // On nullable sides, an ordering test with a null value gives false, while
                // equality treats two nulls as equal.
                return Expression.MakeBinary(type, left, right);
            }

            private static Expression Arithmetic(ExpressionType type, Expression left, Expression right)
            {
                Unify(ref left, ref right);
                // Only + has a meaning for text: two strings are joined, so "'a' + 'b'" gives
                // "ab".
                if (type == ExpressionType.Add && left.Type == typeof(string))
                    return Expression.Call(typeof(string).GetMethod(nameof(string.Concat), new[] { typeof(string), typeof(string) }), left, right);
                // Otherwise the unified type decides: "7 / 2" divides ints and gives 3, while "7.0
                // / 2" is decimal and gives 3.5.
                return Expression.MakeBinary(type, left, right);
            }

            /// <summary>
            /// The types run from narrowest to widest, and the larger index of the two sides wins.
            /// Types not listed, such as uint, are not treated as numbers by Unify.
            /// </summary>
            private static readonly Type[] NumericOrder =
            {
                typeof(byte), typeof(short), typeof(int), typeof(long), typeof(float), typeof(double), typeof(decimal)
            };

            /// <summary>
            /// Brings both sides to one type: null takes the other side's type (a value type made
            /// nullable), numbers the wider of the two, and a nullable side makes both nullable.
            /// </summary>
            private static void Unify(ref Expression left, ref Expression right)
            {
                // Equal types, such as two nullable ints or two objects, are left untouched.
                if (left.Type == right.Type)
                    return;

                if (IsNullConstant(left))
                {
                    // A literal null takes the other side's type, made nullable. In "null =
                    // [Count]" with an int Count, null becomes an int? constant and Count is
                    // converted to int?.
                    left = Expression.Constant(null, MakeNullable(right.Type));
                    right = ConvertTo(right, left.Type);
                    return;
                }
                if (IsNullConstant(right))
                {
                    // The mirror case, as in "[Count] = null".
                    right = Expression.Constant(null, MakeNullable(left.Type));
                    left = ConvertTo(left, right.Type);
                    return;
                }

                var leftType = Nullable.GetUnderlyingType(left.Type) ?? left.Type;
                var rightType = Nullable.GetUnderlyingType(right.Type) ?? right.Type;
                // If either side was nullable, the common type is made nullable at the end.
                bool nullable = leftType != left.Type || rightType != right.Type;

                Type common;
                int leftIndex = Array.IndexOf(NumericOrder, leftType);
                int rightIndex = Array.IndexOf(NumericOrder, rightType);
                // Two numbers meet at the wider type: int and decimal give decimal. Otherwise a
                // shared underlying type is kept (DateTime? against DateTime gives DateTime?). An
                // enum against a number takes the number's type, so "[Status] = 2" compares as
                // int.
                if (leftIndex >= 0 && rightIndex >= 0)
                    common = NumericOrder[Math.Max(leftIndex, rightIndex)];
                else if (leftType == rightType)
                    common = leftType;
                else if (leftType.IsEnum && rightIndex >= 0)
                    common = rightType;
                else if (rightType.IsEnum && leftIndex >= 0)
                    common = leftType;
                else
                {
                    // With no common type, both sides are boxed; Compare turns equality between
                    // objects into object.Equals.
                    left = Expression.Convert(left, typeof(object));
                    right = Expression.Convert(right, typeof(object));
                    return;
                }

                if (nullable)
                    common = MakeNullable(common);
                // For example, an int? side against a decimal side gives decimal?, and both are
                // converted to it.
                left = ConvertTo(left, common);
                right = ConvertTo(right, common);
            }

            private static bool IsNullConstant(Expression expression)
            {
                // Only a null literal written in the rule counts; a field whose value is null at
                // run time does not.
                return expression is ConstantExpression constant && constant.Value == null;
            }

            private static Type MakeNullable(Type type)
            {
                // Reference types and types that are already nullable come back unchanged, so a
                // null against a string stays typed as string.
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? typeof(Nullable<>).MakeGenericType(type) : type;
            }

            private static Expression ConvertTo(Expression expression, Type type)
            {
                // A Convert node is added only when the type actually changes.
                return expression.Type == type ? expression : Expression.Convert(expression, type);
            }
        }
    }
}
