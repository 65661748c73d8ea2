/*
 * A binary and/or node in a compiled boolean filter tree. Constructors accept either bools, which
 * become the TrueExpression or FalseExpression singleton, or expressions, and they check the
 * operator and restrict operands to five known node types. Evaluation short-circuits: or returns
 * true without touching Right when Left is true, and returns false without touching Right when
 * Left is false. In those cases the value provider is never queried for Right's properties or
 * functions.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    /// <summary>
    /// Values are or = 0 and and = 1.
    /// </summary>
    internal enum LogicalOperator { or, and }

    internal sealed class LogicalExpression : BooleanExpression
    {
        public IBooleanExpression Left { get; }

        public LogicalOperator Operator { get; }

        public IBooleanExpression Right { get; }

        /// <summary>
        /// Convenience overloads turn bool operands into the constant singletons and then defer to
        /// the main constructor.
        /// </summary>
        [DebuggerStepThrough]
        internal LogicalExpression(bool left, LogicalOperator logicalOperator, bool right) : this(left ? TrueExpression.Instance : FalseExpression.Instance, logicalOperator, right ? TrueExpression.Instance : FalseExpression.Instance) { }

        [DebuggerStepThrough]
        internal LogicalExpression(bool left, LogicalOperator logicalOperator, IBooleanExpression right) : this(left ? TrueExpression.Instance : FalseExpression.Instance, logicalOperator, right) { }

        [DebuggerStepThrough]
        internal LogicalExpression(IBooleanExpression left, LogicalOperator logicalOperator, bool right) : this(left, logicalOperator, right ? TrueExpression.Instance : FalseExpression.Instance) { }

        [DebuggerStepThrough]
        public LogicalExpression(IBooleanExpression left, LogicalOperator logicalOperator, IBooleanExpression right)
        {
            // The operator is checked first, so a cast value such as (LogicalOperator)5 throws
            // InvalidEnumArgumentException before either operand is looked at.
            if (!Enum.IsDefined(typeof(LogicalOperator), logicalOperator))
                throw new InvalidEnumArgumentException(nameof(logicalOperator), (int)logicalOperator, typeof(LogicalOperator));
            Operator = logicalOperator;
            if (left is null)
                throw new ArgumentNullException(nameof(left));
            // Only logical, comparison, set and constant nodes are accepted; any other
            // IBooleanExpression implementation throws ArgumentException with a Polish message
            // naming its full type.
            if (left is LogicalExpression || left is ComparisonExpression || left is SetExpression || left is FalseExpression  || left is TrueExpression)
                Left = left;
            else throw new ArgumentException($"Niewłasciwy typ argumentu '{nameof(left)}': {left.GetType().FullName}", nameof(left));
            if (right is null)
                throw new ArgumentNullException(nameof(right));
            if (right is LogicalExpression || right is ComparisonExpression || right is SetExpression || right is FalseExpression || right is TrueExpression)
                Right = right;
            else throw new ArgumentException($"Niewłasciwy typ argumentu '{nameof(right)}': {right.GetType().FullName}", nameof(right));
        }

        public override bool Evaluate(IValueProvider valueProvider)
        {
            switch (Operator)
            {
                case LogicalOperator.or:
                    // Left is always evaluated first; reaching the Right evaluation means left is
                    // false, so the returned value equals right.
                    var left = this.Evaluate(Left, valueProvider);
                    if (left)
                        return true;
                    var right = this.Evaluate(Right, valueProvider);
                    return left | right;
                case LogicalOperator.and:
                    // Mirrors the or case: after a true left, the result equals right.
                    left = this.Evaluate(Left, valueProvider);
                    if (!left)
                        return false;
                    right = this.Evaluate(Right, valueProvider);
                    return left & right;
            }
            // Reachable only with an undefined operator, which the constructor rejects.
            throw new ArgumentException($"Invalid {nameof(LogicalOperator)} enum type value: '{Operator}'.");
        }

        /// <summary>
        /// Operands are typed IBooleanExpression, so the NotSupportedException branch applies only
        /// to a non-boolean value.
        /// </summary>
        private bool Evaluate(object value, IValueProvider valueProvider) => !(value is IBooleanExpression expression) ? throw new NotSupportedException() : expression.Evaluate(valueProvider);
    }
}
