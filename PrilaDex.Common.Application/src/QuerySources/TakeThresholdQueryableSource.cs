/*
 * Wraps an IQueryable so that queries built on it through the DevExpress criteria converter pass
 * their Take calls through a rewriting step. The outer wrapper hands out a QueryWrapper as its
 * provider. Each CreateQuery call rewrites the expression, asks the real provider for the query,
 * and wraps the result again. Execute calls are forwarded unchanged. TakeVisitor rewrites a Take
 * whose count is a constant at or below the threshold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.Data.Linq;
using PrilaDex.App.Interfaces.QuerySources;

namespace PrilaDex.Common.Application.QuerySources
{
    // The CriteriaToEFExpressionConverter converts a query expression to an EF expression with its subsequent execution.
    // However, if the query contains the Take method with an argument greater than or equal to max int (EF6.X only),
    // the database query becomes a recursive chain of UNION ALL statements. Such a query with a large number of UNION ALL statements
    // can cause significant performance problems. This wrapper pattern implementation alters Take method argument if its value is
    // less than or equal to the given threshold.
    public class TakeThresholdQueryableSource : IQueryableSourceWrapper, IQueryable
    {
        private readonly int takeValueThreshold;

        static TakeThresholdQueryableSource()
        {
            // The static constructor runs before the first wrapper is created, so the converter
            // already has QueryWrapper registered when any wrapper reaches it.
            CriteriaToEFExpressionConverter.RegisterCustomQueryProviderType(typeof(QueryWrapper), null);
        }

        private TakeThresholdQueryableSource(IQueryable source, int takeValueThreshold)
        {
            Source = source ?? throw new ArgumentNullException(nameof(source));
            this.takeValueThreshold = takeValueThreshold;
        }

        /// <summary>
        /// With the default threshold of 200, Take(50) becomes Take(49) and Take(200) becomes
        /// Take(199), while Take(201) is left unchanged.
        /// </summary>
        public static IQueryable CreateWrapper(IQueryable source, int takeValueThreshold = 200)
        {
            return new TakeThresholdQueryableSource(source, takeValueThreshold);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Source.GetEnumerator();
        }

        Expression IQueryable.Expression => Source.Expression;

        Type IQueryable.ElementType => Source.ElementType;

        /// <summary>
        /// A new QueryWrapper over the original source is built on each access, so operators
        /// applied through this provider go through the Take rewrite.
        /// </summary>
        IQueryProvider IQueryable.Provider => new QueryWrapper(Source, takeValueThreshold);

        public IQueryable Source { get; }

        private class QueryWrapper : IQueryable, IQueryProvider
        {
            private readonly int takeValueThreshold;

            public QueryWrapper(IQueryable source, int takeValueThreshold)
            {
                this.takeValueThreshold = takeValueThreshold;
                Source = source;
            }

            protected IQueryable Source { get; }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return Source.GetEnumerator();
            }

            Expression IQueryable.Expression => Source.Expression;

            Type IQueryable.ElementType => Source.ElementType;

            IQueryProvider IQueryable.Provider => this;

            public IQueryable CreateQuery(Expression expression)
            {
                expression = TryUpdateTakeArgumentValue(expression);
                // The new query is wrapped again with the same threshold, so operators chained
                // onto it are also intercepted.
                return new QueryWrapper(Source.Provider.CreateQuery(expression), takeValueThreshold);
            }

            public IQueryable<TElement> CreateQuery<TElement>(Expression expression)
            {
                expression = TryUpdateTakeArgumentValue(expression);
                return new QueryWrapper<TElement>(Source.Provider.CreateQuery<TElement>(expression), takeValueThreshold);
            }

            /// <summary>
            /// Expressions passed straight to Execute keep their Take arguments unchanged.
            /// </summary>
            public object Execute(Expression expression)
            {
                return Source.Provider.Execute(expression);
            }

            public TResult Execute<TResult>(Expression expression)
            {
                return Source.Provider.Execute<TResult>(expression);
            }

            private Expression TryUpdateTakeArgumentValue(Expression expression)
            {
                // Only the outermost node is checked. A Take with another call on top of it is not
                // rewritten here.
                if (expression.NodeType != ExpressionType.Call) return expression;

                if (expression is MethodCallExpression methodCallExpression && TakeVisitor.IsTakeMethod(methodCallExpression))
                {
                    return new TakeVisitor(this.takeValueThreshold).Visit(methodCallExpression);
                }

                return expression;
            }
        }

        private class QueryWrapper<TElement> : QueryWrapper, IQueryable<TElement>
        {
            public QueryWrapper(IQueryable<TElement> source, int takeValueThreshold) : base(source, takeValueThreshold) { }

            /// <summary>
            /// Hides the base Source with a typed view of the same query, which the generic
            /// enumerator uses.
            /// </summary>
            protected new IQueryable<TElement> Source => (IQueryable<TElement>)base.Source;

            IEnumerator<TElement> IEnumerable<TElement>.GetEnumerator()
            {
                return Source.GetEnumerator();
            }
        }

        private class TakeVisitor : ExpressionVisitor
        {
            private readonly int takeValueThreshold;

            public TakeVisitor(int takeValueThreshold)
            {
                this.takeValueThreshold = takeValueThreshold;
            }

            /// <summary>
            /// Matching is by name and argument count, so any two-argument method named Take
            /// qualifies, whether Queryable or Enumerable.
            /// </summary>
            public static bool IsTakeMethod(MethodCallExpression expression) => expression.Method.Name == nameof(Queryable.Take) && expression.Arguments.Count == 2;

            protected override Expression VisitMethodCall(MethodCallExpression node)
            {
                // Child nodes are never visited, so only the node passed to Visit can be
                // rewritten.
                if (!IsTakeMethod(node)) return node;

                var arguments = node.Arguments.ToList();
                // The search starts at index 1 to skip the source argument, so only the count
                // argument can match.
                var index = arguments.FindIndex(1, x => x.NodeType == ExpressionType.Constant);
                if (index == -1) return node;

                var takeValue = (int)((ConstantExpression)arguments[index]).Value;
                // Counts above the threshold are returned as they are; with threshold 200, a count
                // of 500 stays 500.
                if (takeValue > takeValueThreshold) return node;

                arguments[index] = Expression.Constant(takeValue - 1); // Decrement by 1 to avoid the same query hashes when calling a method Count for a specific query

                // Rebuilds the call with the same method and the replaced count. node.Object is
                // null for the static Take methods.
                return Expression.Call(node.Object, node.Method, arguments);
            }
        }
    }
}
