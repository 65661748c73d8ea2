/*
 * Wraps a root boolean expression and delegates Evaluate to it. The root is limited to
 * LogicalExpression, ComparisonExpression, SetExpression, FalseExpression or TrueExpression.
 * GetExpressions walks the tree depth-first and yields every node of a requested type, so callers
 * can collect, for example, all PropertyExpression operands of a filter.
 */
using System;
using System.Collections.Generic;


namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    internal sealed class CompiledExpression : BooleanExpression, ICompiledExpression
    {
        internal static readonly string InvalidTypeOfExpressionMessage = @"Niewłaściwy typ implementujący interfejs IBooleanExpression.";

        public IBooleanExpression Expression { get; }

        internal CompiledExpression(IBooleanExpression expression)
        {
            if (expression == null)
                throw new ArgumentNullException(nameof(expression));
            if (!(expression is LogicalExpression || expression is ComparisonExpression || expression is SetExpression || expression is FalseExpression || expression is TrueExpression))
                throw new ArgumentException(InvalidTypeOfExpressionMessage, nameof(expression));
            Expression = expression;
        }

        public sealed override bool Evaluate(IValueProvider valueProvider)
        {
            return Expression.Evaluate(valueProvider);
        }

        /// <summary>
        /// The walk is lazy: nothing is traversed until the result is enumerated, and each
        /// enumeration walks the tree again.
        /// </summary>
        public IEnumerable<T> GetExpressions<T>() where T : class
        {
            foreach (var item in GetExpressions<T>(Expression))
            {
                yield return item;
            }
        }

        private IEnumerable<T> GetExpressions<T>(object expression)
        {
            if (expression != null)
            {
                // A matching node is yielded before its children and is still descended into, so a
                // matching LogicalExpression appears along with any matches nested inside it.
                if (expression is T expectedTypeExpression)
                {
                    yield return expectedTypeExpression;
                }
                // Only LogicalExpression, ComparisonExpression and SetExpression are descended.
                // Any other node is a leaf, so a FunctionExpression's Argument is not visited, and
                // null nodes yield nothing.
                if (expression is LogicalExpression _le)
                {
                    foreach (var item in GetExpressions<T>(_le.Left))
                    {
                        yield return item;
                    }
                    foreach (var item in GetExpressions<T>(_le.Right))
                    {
                        yield return item;
                    }
                }
                else if (expression is ComparisonExpression _ce)
                {
                    foreach (var item in GetExpressions<T>(_ce.Left))
                    {
                        yield return item;
                    }
                    foreach (var item in GetExpressions<T>(_ce.Right))
                    {
                        yield return item;
                    }
                }
                else if (expression is SetExpression _se)
                {
                    foreach (var item in GetExpressions<T>(_se.Left))
                    {
                        yield return item;
                    }
                    // Each item of the set list is walked in list order, after the left operand.
                    foreach (var item_set in _se.Right)
                    {
                        foreach (var item in GetExpressions<T>(item_set))
                        {
                            yield return item;
                        }
                    }
                }
            }
        }
    }
}
