/*
 * Compares two operands with one of six operators, using values supplied by an IValueProvider. The
 * constructor rejects null operands, undefined operators and operands that are themselves
 * LogicalExpression or CompiledExpression. Evaluate resolves each side through GetValue. Equals or
 * Compare then run a cascade: null handling, same-type comparison, C# implicit numeric widening
 * from ImplicitNumericConversions, conversion to a floating-point operand's type, and finally a
 * case-insensitive comparison of the ToString forms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;


namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    internal sealed class ComparisonExpression : BooleanExpression
    {
        /// <summary>
        /// Gets the left argument of the ComparisonExpression.
        /// </summary>
        /// <value>The left value of the binary expression.</value>
        public object Left { get; }

        /// <summary>
        /// Gets the comparison operator used by the ComparisonExpression.
        /// </summary>
        /// <value>The comparison operator used by the ComparisonExpression.</value>
        public ComparisonOperator Operator { get; }

        /// <summary>
        /// Gets the right value of the binary expression.
        /// </summary>
        /// <value>The right value of the binary expression.</value>
        public object Right { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComparisonExpression"/> class.
        /// </summary>
        /// <param name="left">The left argument of the ComparisonExpression.</param>
        /// <param name="op">The binary operator used by the binary expression.</param>
        /// <param name="right">The right argument of the ComparisonExpression.</param>
        /// <exception cref="InvalidEnumArgumentException"><paramref name="op"/> is not valid.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="left"/> or <paramref name="right"/> is null.</exception>
        /// <exception cref="ArgumentException"><paramref name="left"/> or <paramref name="right"/> is not valid.</exception>
        public ComparisonExpression(object left, ComparisonOperator op, object right)
        {
            if (!Enum.IsDefined(typeof(ComparisonOperator), op))
                throw new InvalidEnumArgumentException(nameof(op), (int)op, typeof(ComparisonOperator));
            Operator = op;

            if (left == null)
                throw new ArgumentNullException(nameof(left));
            // Only these two kinds are refused; any other non-null object is accepted here and
            // resolved later by GetValue.
            if (left is LogicalExpression || left is CompiledExpression)
                throw new ArgumentException("Invalid type of value.", nameof(left));
            Left = left;

            if (right == null)
                throw new ArgumentNullException(nameof(right));
            if (right is LogicalExpression || right is CompiledExpression)
                throw new ArgumentException("Invalid type of value.", nameof(right));
            Right = right;
        }

        /// <summary>
        /// A provider is required even when both operands are literals. ne and the ordering
        /// operators are built from the single Equals and Compare results, so all six share the
        /// same conversion rules.
        /// </summary>
        public override bool Evaluate(IValueProvider valueProvider)
        {
            if (valueProvider == null)
                throw new ArgumentNullException(nameof(valueProvider));

            switch (Operator)
            {
                case ComparisonOperator.eq:
                    return Equals(valueProvider);
                case ComparisonOperator.ne:
                    return !Equals(valueProvider);
                case ComparisonOperator.gt:
                    return Compare(valueProvider) > 0;
                case ComparisonOperator.ge:
                    return Compare(valueProvider) >= 0;
                case ComparisonOperator.lt:
                    return Compare(valueProvider) < 0;
                case ComparisonOperator.le:
                    return Compare(valueProvider) <= 0;
                default:
                    throw new ArgumentException($"Nieobsługiwany operator '{Operator}' wyrażenia binarnego!");
            }
        }

        /// <summary>
        /// Equality steps: two nulls are equal and one null is unequal. The same runtime type uses
        /// Equals. Otherwise the side that widens implicitly is converted to the other's type, e.g.
        /// int 5 against long 5 becomes long 5 and is equal.
        /// </summary>
        private bool Equals(IValueProvider valueProvider)
        {
            var left = GetValue(valueProvider, Left);
            var right = GetValue(valueProvider, Right);
            if (left == null || right == null)
                return object.Equals(left, right);
            else if (left.GetType() == right.GetType())
                return left.Equals(right);
            else if (CheckImplicitNumericConversionExist(left, right))
                return Convert.ChangeType(left, right.GetType()).Equals(right);
            else if (CheckImplicitNumericConversionExist(right, left))
                return left.Equals(Convert.ChangeType(right, left.GetType()));
            // With no widening but one side double, float or decimal, the other side is converted
            // to that type, e.g. decimal 2.5 against double 2.5 compares as doubles. A conversion
            // failure yields null and moves on to the next step. Swapping the arguments is
            // harmless because equality is symmetric.
            if (IsFloatingPointNumeric(left) && ChangeTypeAndCheckValuesAreEquals(left, right, left.GetType()) is bool result1)
                return result1;
            if (IsFloatingPointNumeric(right) && ChangeTypeAndCheckValuesAreEquals(right, left, right.GetType()) is bool result2)
                return result2;
            // Last resort: the ToString forms are compared ignoring case with invariant culture,
            // so "ABC" equals "abc".
            return string.Equals(left?.ToString(), right?.ToString(), StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns the sign of left against right. If either side is null, both are compared as
        /// strings, where null sorts before any text and two nulls give 0.
        /// </summary>
        private int Compare(IValueProvider valueProvider)
        {
            var left = GetValue(valueProvider, Left);
            var right = GetValue(valueProvider, Right);
            if (left == null || right == null)
                return string.Compare(left?.ToString(), right?.ToString());
            else if (left.GetType() == right.GetType() && left is IComparable leftAsIComparable)
                return leftAsIComparable.CompareTo(right);
            else if (CheckImplicitNumericConversionExist(left, right))
                return ((IComparable)Convert.ChangeType(left, right.GetType())).CompareTo(right);
            else if (CheckImplicitNumericConversionExist(right, left))
                return ((IComparable)left).CompareTo(Convert.ChangeType(right, left.GetType()));
            if (IsFloatingPointNumeric(left) && ChangeTypeAndCompareValues(left, right, left.GetType()) is int result1)
                return result1;
            // Unlike Equals, the arguments keep their left, right order while converting to the
            // right side's type, so the sign is not flipped.
            if (IsFloatingPointNumeric(right) && ChangeTypeAndCompareValues(left, right, right.GetType()) is int result2)
                return result2;
            // Falls back to culture-sensitive, case-insensitive ordering of the ToString forms.
            return string.Compare(left?.ToString(), right?.ToString(), ignoreCase: true);
        }

        /// <summary>
        /// Resolves an operand in one of three ways. An ArithmeticExpression is evaluated with the
        /// provider, and a FunctionExpression or PropertyExpression is looked up in it. Anything
        /// else is a literal and is returned unchanged.
        /// </summary>
        private static object GetValue(IValueProvider valueProvider, object argument)
        {
            switch (argument)
            {
                case ArithmeticExpression expr:
                    return expr.Evaluate(valueProvider);
                case FunctionExpression expr:
                    return valueProvider.Get(expr);
                case PropertyExpression expr:
                    return valueProvider.Get(expr);
            }
            return argument;
        }

        /// <summary>
        /// True only when the runtime type of fromObject has an entry that lists the runtime type
        /// of toObject. Types with no entry, such as double, decimal or string, never widen here.
        /// </summary>
        private bool CheckImplicitNumericConversionExist(object fromObject, object toObject)
        {
            return ImplicitNumericConversions.ContainsKey(fromObject.GetType()) &&
                ImplicitNumericConversions[fromObject.GetType()].Any(x => x == toObject.GetType());
        }

        private bool IsFloatingPointNumeric(object value)
        {
            return value is double || value is float || value is decimal;
        }

        /// <summary>
        /// Converts both values to toType unless they already have it, then compares them. Returns
        /// null when the converted left is not IComparable or a conversion throws one of the four
        /// listed exceptions, so the caller falls through. Other exceptions propagate.
        /// </summary>
        private int? ChangeTypeAndCompareValues(object left, object right, Type toType)
        {
            try
            {
                return (left.GetType() == toType ? left : Convert.ChangeType(left, toType)) is IComparable leftAsIComparable ?
                    leftAsIComparable.CompareTo(right.GetType() == toType ? right : Convert.ChangeType(right, toType))
                    : null;
            }
            catch (Exception ex) when (ex is ArgumentException || ex is InvalidCastException || ex is FormatException || ex is OverflowException)
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the same conversion rules but returns equality. A listed conversion failure gives
        /// null, e.g. "abc" converted to double throws FormatException.
        /// </summary>
        private bool? ChangeTypeAndCheckValuesAreEquals(object left, object right, Type toType)
        {
            try
            {
                var convLeft = left.GetType() == toType ? left : Convert.ChangeType(left, toType);
                var convRight = right.GetType() == toType ? right : Convert.ChangeType(right, toType);
                return convLeft.Equals(convRight);
            }
            catch (Exception ex) when (ex is ArgumentException || ex is InvalidCastException || ex is FormatException || ex is OverflowException)
            {
                return null;
            }
        }

        /// <summary>
        /// For each integral type and float, lists the numeric types C# converts it to implicitly.
        /// A listed pair is converted with Convert.ChangeType before comparing.
        /// </summary>
        private static readonly Dictionary<Type, HashSet<Type>> ImplicitNumericConversions = new Dictionary<Type, HashSet<Type>>
        {
            { typeof(sbyte), new HashSet<Type> { typeof(short), typeof(int), typeof(long), typeof(float), typeof(double), typeof(decimal), } },
            { typeof(byte), new HashSet<Type> { typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(decimal), } },
            { typeof(short), new HashSet<Type> { typeof(int), typeof(long), typeof(float), typeof(double), typeof(decimal), } },
            { typeof(ushort), new HashSet<Type> { typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(decimal), } },
            { typeof(int), new HashSet<Type> { typeof(long), typeof(float), typeof(double), typeof(decimal), } },
            { typeof(uint), new HashSet<Type> { typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(decimal), } },
            { typeof(long), new HashSet<Type> { typeof(float), typeof(double), typeof(decimal), } },
            { typeof(ulong), new HashSet<Type> { typeof(float), typeof(double), typeof(decimal), } },
            { typeof(float), new HashSet<Type> { typeof(double), } },
        };
    }
}
