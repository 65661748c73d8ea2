/*
 * Tests one left value against a list. In and NotIn check membership; Between and Outside check an
 * inclusive range bounded by the first and last items. GetValue resolves operands through an
 * IValueProvider. Equals and Compare then follow the cascade of ComparisonExpression, adding a
 * step that parses text as a number when the other side is primitive. The constructor fixes the
 * allowed left types and the list size for each operator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;


namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    internal sealed class SetExpression : BooleanExpression
    {
        /// <summary>
        /// Gets the left argument of the set expression.
        /// </summary>
        /// <value>The left argument of the set expression.</value>
        public object Left { get; }

        /// <summary>
        /// Gets the set operator.
        /// </summary>
        /// <value>The set operator.</value>
        public SetOperator Operator { get; }

        /// <summary>
        /// Gets the right argument of the set expression.
        /// </summary>
        /// <value>The right argument of the set expression.</value>
        public List<object> Right { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetExpression"/> class.
        /// </summary>
        /// <param name="left">The left argument of the set expression.</param>
        /// <param name="setOperator">The set operator.</param>
        /// <param name="right">The right argument of the set expression.</param>
        /// <exception cref="ArgumentNullException"><paramref name="left"/> or <paramref name="right"/> is null.</exception>
        /// <exception cref="InvalidEnumArgumentException"><paramref name="setOperator"/> is not valid.</exception>
        public SetExpression(object left, SetOperator setOperator, List<object> right)
        {
            if (!Enum.IsDefined(typeof(SetOperator), setOperator))
                throw new InvalidEnumArgumentException(nameof(setOperator), (int)setOperator, typeof(SetOperator));
            Operator = setOperator;

            if (left == null)
                throw new ArgumentNullException(nameof(left));
            // Left must be a property, function, int, double or string; any other type, such as
            // bool or long, throws.
            if (left is PropertyExpression || left is FunctionExpression || left is int || left is double || left is string)
                Left = left;
            else
                throw new ArgumentException("Niewłasciwy typ argumentu 'left': " + left.GetType().FullName, nameof(left));

            if (right == null)
                throw new ArgumentNullException(nameof(right));
            // In and NotIn need at least one item; Between and Outside need exactly two, the first
            // being the lower bound and the last the upper.
            switch (setOperator)
            {
                case SetOperator.In:
                case SetOperator.NotIn:
                    if (right.Count == 0)
                        throw new ArgumentException("Pusta lista elementów zbioru", nameof(right));
                    break;
                case SetOperator.Between:
                case SetOperator.Outside:
                    if (right.Count != 2)
                        throw new ArgumentException("Niepoprawna definicja przedziału", nameof(right));
                    break;
            }

            Right = right;
        }

        /// <summary>
        /// Left is resolved once per call, and each list item is resolved only when reached, so
        /// items after the first match are never looked up.
        /// </summary>
        public override bool Evaluate(IValueProvider valueProvider)
        {
            switch (Operator)
            {
                case SetOperator.In:
                    {
                        var leftEvaluated = GetValue(valueProvider, Left);
                        foreach (var item in Right)
                        {
                            if (Equals(valueProvider, leftEvaluated, item))
                                return true;
                        }
                    }
                    return false;
                // NotIn is the exact negation of In: the first equal item returns false.
                case SetOperator.NotIn:
                    {
                        var leftEvaluated = GetValue(valueProvider, Left);
                        foreach (var item in Right)
                        {
                            if (Equals(valueProvider, leftEvaluated, item))
                                return false;
                        }
                    }
                    return true;
                // Outside is the negation of Between, so the bounds themselves are not outside,
                // e.g. 10 with [1, 10] is between and not outside.
                case SetOperator.Between:
                    return Between(valueProvider);
                case SetOperator.Outside:
                    return !Between(valueProvider);
                default:
                    throw new ArgumentException($"Invalid {nameof(SetOperator)} enum type value: '{Operator}'.");
            }
        }

        private bool Between(IValueProvider valueProvider)
        {
            // An empty list makes Between false and therefore Outside true.
            if (Right.Count == 0)
                return false;
            var left = GetValue(valueProvider, Left);
            var min = GetValue(valueProvider, Right.First());
            var max = GetValue(valueProvider, Right.Last());
            // The range is inclusive. For example, left 5 with [1, 10] gives a positive Compare(5,
            // 1) and a negative Compare(5, 10), so the result is true. Bounds are not reordered,
            // so a numeric [10, 1] matches nothing.
            return Compare(valueProvider, left, min) >= 0 && Compare(valueProvider, left, max) <= 0;
        }

        /// <summary>
        /// Function and property operands are looked up in the provider; literals are returned as
        /// given.
        /// </summary>
        private static object GetValue(IValueProvider valueProvider, object argument)
        {
            switch (argument)
            {
                case ArithmeticExpression x:
                    throw new NotImplementedException();
                case FunctionExpression x:
                    return valueProvider.Get(x);
                case PropertyExpression x:
                    return valueProvider.Get(x);
            }
            return argument;
        }

        /// <summary>
        /// Besides gating widening conversions, this table decides how text is parsed. Text beside
        /// a primitive that has an entry is parsed as that type. Text beside a primitive with no
        /// entry, such as double, bool or char, is parsed as float.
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

        /// <summary>
        /// Takes an already resolved left and a raw right, and resolves the right here. Steps up to
        /// the floating-point conversion match ComparisonExpression.
        /// </summary>
        private bool Equals(IValueProvider valueProvider, object left, object right_)
        {
            var right = GetValue(valueProvider, right_);
            if (left == null || right == null)
                return object.Equals(left, right);
            else if (left.GetType() == right.GetType())
                return left.Equals(right);
            else if (CheckImplicitNumericConversionExist(left, right))
                return Convert.ChangeType(left, right.GetType()).Equals(right);
            else if (CheckImplicitNumericConversionExist(right, left))
                return left.Equals(Convert.ChangeType(right, left.GetType()));
            if (IsFloatingPointNumeric(left) && ChangeTypeAndCheckValuesAreEquals(left, right, left.GetType()) is bool result1)
                return result1;
            if (IsFloatingPointNumeric(right) && ChangeTypeAndCheckValuesAreEquals(right, left, right.GetType()) is bool result2)
                return result2;
            // Text against a primitive number is parsed as that number's type, or else as float,
            // and compared again, so "5" equals 5.
            if (left is string leftAsStr && right.GetType().IsPrimitive && ((ImplicitNumericConversions.ContainsKey(right.GetType()) && TryParse(leftAsStr, right.GetType(), out object leftParsed)) || TryParse(leftAsStr, typeof(float), out leftParsed)))
                return Equals(valueProvider, leftParsed, right);
            // Mirrors the step above with the number on the left. When neither parse succeeds the
            // text step below decides: "abc" against 5 is unequal, and bool true against "TRUE" is
            // equal ignoring case.
            if (left.GetType().IsPrimitive && right is string rightAsStr && ((ImplicitNumericConversions.ContainsKey(left.GetType()) && TryParse(rightAsStr, left.GetType(), out object rightParsed)) || TryParse(rightAsStr, typeof(float), out rightParsed)))
                return Equals(valueProvider, left, rightParsed);
            return string.Equals(left?.ToString(), right?.ToString(), StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns the sign of left against right by the same steps as ComparisonExpression,
        /// resolving the right operand here.
        /// </summary>
        private int Compare(IValueProvider valueProvider, object left, object right_)
        {
            var right = GetValue(valueProvider, right_);
            if (left == null || right == null)
                return string.Compare(left?.ToString(), right?.ToString());
            if (left.GetType() == right.GetType() && left is IComparable leftAsIComparable)
                return leftAsIComparable.CompareTo(right);
            if (CheckImplicitNumericConversionExist(left, right))
                return ((IComparable)Convert.ChangeType(left, right.GetType())).CompareTo(right);
            if (CheckImplicitNumericConversionExist(right, left))
                return ((IComparable)left).CompareTo(Convert.ChangeType(right, left.GetType()));
            if (IsFloatingPointNumeric(left) && ChangeTypeAndCompareValues(left, right, left.GetType()) is int result1)
                return result1;
            // Keeps the left, right order while converting to the right side's type, so the sign
            // is not flipped.
            if (IsFloatingPointNumeric(right) && ChangeTypeAndCompareValues(left, right, right.GetType()) is int result2)
                return result2;
            // Text against a primitive is parsed before falling back to text ordering, so "15"
            // against int 2 compares as 15 > 2 instead of "15" < "2".
            if (left is string leftAsStr && right.GetType().IsPrimitive && ((ImplicitNumericConversions.ContainsKey(right.GetType()) && TryParse(leftAsStr, right.GetType(), out object leftParsed)) || TryParse(leftAsStr, typeof(float), out leftParsed)))
                return Compare(valueProvider, leftParsed, right);
            if (left.GetType().IsPrimitive && right is string rightAsStr && ((ImplicitNumericConversions.ContainsKey(left.GetType()) && TryParse(rightAsStr, left.GetType(), out object rightParsed)) || TryParse(rightAsStr, typeof(float), out rightParsed)))
                return Compare(valueProvider, left, rightParsed);
            // Culture-sensitive, case-insensitive ordering of the ToString forms when nothing
            // numeric applies.
            return string.Compare(left?.ToString(), right?.ToString(), ignoreCase: true);
        }

        /// <summary>
        /// Finds the type's public static TryParse(string, out T) by reflection and invokes it,
        /// reading the out value back from the argument array. A missing method, a false result or
        /// any exception gives false with a null value.
        /// </summary>
        private bool TryParse(string str, Type type, out object value) {
            try
            {
                System.Reflection.MethodInfo method = type.GetMethod("TryParse", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public,
                    null, System.Reflection.CallingConventions.Any, new Type[] { typeof(string), type.MakeByRefType() }, null);
                if (method != null)
                {
                    var invokeParams = new object[] { str, null };
                    if ((bool)method.Invoke(null, invokeParams))
                    {
                        value = invokeParams[1];
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                // chwytam ale nic z tym nie robię. 
            }
            value = null;
            return false;
        }

        /// <summary>
        /// True only when the runtime type of fromObject widens implicitly to that of toObject, per
        /// the table above.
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
        /// Converts both values to toType unless they already have it. A non-comparable left or a
        /// listed conversion failure gives null, which lets Compare fall through to the parsing
        /// steps.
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
        /// Equality counterpart that returns null on a listed conversion failure, e.g. text that is
        /// not a number converted to double.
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
    }
}
