/*
 * Evaluates an obsolete BinaryExpression tree to a bool. The public Compute switches on the
 * operator. For or and and, it resolves each side through the private Compute(object), which
 * accepts a plain bool, a LogicalExpression, a ComparisonExpression or a nested BinaryExpression,
 * and recurses into the last. The six comparison operators work on the raw LeftValue and
 * RightValue through Equals and Compare.
 */
using System;


namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    [Obsolete]
    internal sealed class BinaryExpressionCalculator
    {
        public bool Compute(BinaryExpression expr)
        {
            switch (expr.BinaryOperator)
            {
                case BinaryOperator.or:
                    bool orLeftResult = Compute(expr.LeftValue);
                    // Short-circuits: the right side is resolved only when the left is false, so
                    // at the return below the result equals the right side alone.
                    if (orLeftResult == true)
                        return true;
                    return orLeftResult | Compute(expr.RightValue);
                case BinaryOperator.and:
                    bool andLeftResult = Compute(expr.LeftValue);
                    // Mirrors or: a false left returns without resolving the right side.
                    if (andLeftResult == false)
                        return false;
                    return andLeftResult & Compute(expr.RightValue);
                case BinaryOperator.eq:
                    return Equals(expr);
                case BinaryOperator.ne:
                    return !Equals(expr);
                case BinaryOperator.gt:
                    return Compare(expr) > 0;
                case BinaryOperator.ge:
                    return Compare(expr) >= 0;
                case BinaryOperator.lt:
                    return Compare(expr) < 0;
                case BinaryOperator.le:
                    return Compare(expr) <= 0;
                default:
                    throw new ArgumentException($"Nieobsługiwany operator '{expr.BinaryOperator}' wyrażenia binarnego!");
            }
        }

        private bool Compute(object obj)
        {
            switch (obj)
            {
                case bool val:
                    return val;
                case LogicalExpression expr:
                    return expr.Evaluate();
                case ComparisonExpression expr:
                    return expr.Evaluate();
                case BinaryExpression expr:
                    return Compute(expr);
                default:
                    throw new ArgumentOutOfRangeException(nameof(obj));
            }
        }

        /// <summary>
        /// Uses the left operand's own Equals, so boxed values of different types, such as int 5
        /// and long 5, are unequal.
        /// </summary>
        private static bool Equals(BinaryExpression expr)
        {
            return expr.LeftValue.Equals(expr.RightValue);
        }

        private static int Compare(BinaryExpression expr)
        {
            // Prefers the left operand's CompareTo, otherwise negates the right operand's so the
            // sign still reads left against right. For example, 3 against 5 gives a negative
            // result, so lt is true. With neither side comparable the result is 0, which makes ge
            // and le true and gt and lt false.
            if (expr.LeftValue is IComparable)
                return ((IComparable)expr.LeftValue).CompareTo(expr.RightValue);
            if (expr.RightValue is IComparable)
                return -((IComparable)expr.RightValue).CompareTo(expr.LeftValue);
            return 0;
        }
    }
}
