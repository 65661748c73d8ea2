/*
 * Contracts for compiled boolean filters: IBooleanExpression evaluates either against an
 * IValueProvider or on its own, and its TryEvaluate forms return the outcome through out
 * parameters instead of throwing. ICompiledExpression adds a lookup of sub-expressions by type.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// SetOperator is declared outside any namespace, so it lives in the global namespace.
/// </summary>
internal enum SetOperator { In, NotIn, Between, Outside }

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    internal enum ComparisonOperator { eq, ne, gt, ge, lt, le }

    internal enum BinaryOperator { or, and, eq, ne, gt, ge, lt, le }

    public interface IBooleanExpression : IExpression
    {
        bool Evaluate(IValueProvider valueProvider);

        bool Evaluate();

        bool TryEvaluate(IValueProvider valueProvider, out bool result, out Exception exception);

        bool TryEvaluate(IValueProvider valueProvider, out bool result);

        bool TryEvaluate(out bool result, out Exception exception);

        bool TryEvaluate(out bool result);
    }

    public interface ICompiledExpression : IBooleanExpression, IExpression
    {
        IEnumerable<T> GetExpressions<T>() where T : class;
    }
}
