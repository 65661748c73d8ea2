/*
 * Lets a predicate written against one type filter an untyped IQueryable whose element type is
 * known only at run time. AddCondition invokes Convert through reflection with that element type,
 * and Convert hands the work to ConvertImpl. ConvertImpl swaps the lambda's parameters for new
 * ones of the target type and rewrites the body with TypeConversionVisitor. The converted
 * predicate is then wrapped in a Queryable.Where call built on the query's own provider. Member
 * accesses in the body are resolved again, by name, on the target type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace PrilaDex.Common.SQL.DAL
{
    public static class ExpressionUtils
    {
        public static IQueryable AddCondition<TFrom>(this IQueryable queryable, Expression<Func<TFrom, bool>> expression) where TFrom : class
        {
            // Reflection is needed because the element type is a runtime value. For TFrom Order
            // and element type OrderRow, this yields Expression<Func<OrderRow,bool>>.
            var convertedEpression = typeof(ExpressionUtils).GetMethod("Convert")
                .MakeGenericMethod(new[] { typeof(TFrom), queryable.ElementType })
                .Invoke(null, new object[] { expression }) as Expression;

            // Building Queryable.Where as an expression tree lets the provider translate the
            // filter, for example to SQL, instead of running it in memory.
            var whereCallExpression = Expression.Call(typeof(Queryable), "Where",
                new[] { queryable.ElementType }, queryable.Expression, convertedEpression);

            return queryable.Provider.CreateQuery(whereCallExpression);

        }

        public static Expression<Func<TTo, bool>> Convert<TFrom, TTo>(Expression<Func<TFrom, bool>> from)
        {
            return ConvertImpl<Func<TFrom, bool>, Func<TTo, bool>>(from);
        }

        public static Expression<TTo> ConvertImpl<TFrom, TTo>(Expression<TFrom> from)
            where TFrom : class
            where TTo : class
        {
            // Verify that the two lambda functions are "compatible" with each other, 
            // i.e. that they accept or return the same number of arguments.
            var typeFrom = from.Type.GetGenericArguments();
            // from.Type is the delegate type, so for Func<A,bool> against Func<B,bool> both arrays
            // are [A,bool] and [B,bool], and their lengths match.
            var typeTo = typeof(TTo).GetGenericArguments();

            if (typeFrom.Length != typeTo.Length)
            {
                throw new NotSupportedException("Incompatible lambda function-type signatures");
            }

            // Now that we know the functions to be compatible, determine the mapping
            // between which classes and substitute one for the other.
            var classMap = new Dictionary<Type, Type>();
            // Only positions whose types differ enter the map, so [A,bool] to [B,bool] maps just A
            // to B. If one source type appears twice, the last target wins.
            for (int i = 0; i < typeFrom.Length; i++)
            {
                if (typeFrom[i] != typeTo[i])
                {
                    classMap[typeFrom[i]] = typeTo[i];
                }
            }
            // Second step is to build a mapping of lambda parameters
            var parameterMap = new Dictionary<Expression, Expression>();
            var parameters = new ParameterExpression[from.Parameters.Count];
            for (int i = 0; i < parameters.Length; i++)
            {
                Type typeToMapTo;
                // A parameter of a mapped type gets a new ParameterExpression with the same name
                // and is recorded for the visitor. Other parameters are reused as they are.
                if (classMap.TryGetValue(from.Parameters[i].Type, out typeToMapTo))
                {
                    parameterMap[from.Parameters[i]] =
                        parameters[i] = Expression.Parameter(typeToMapTo, from.Parameters[i].Name);
                }
                else
                {
                    parameters[i] = from.Parameters[i];
                }
            }

            var visitor = new TypeConversionVisitor(parameterMap);
            var convertedBody = visitor.Visit(from.Body);

            return Expression.Lambda<TTo>(convertedBody, parameters);
        }
    }

    /// <summary>
    /// Rewrites a lambda body by replacing the mapped parameters and rebinding any member access
    /// whose object expression changed.
    /// </summary>
    internal class TypeConversionVisitor : ExpressionVisitor
    {
        private readonly Dictionary<Expression, Expression> parameterMap;

        public TypeConversionVisitor(Dictionary<Expression, Expression> parameterMap)
        {
            this.parameterMap = parameterMap;
        }

        protected override Expression VisitParameter(ParameterExpression node)
        {
            Expression mappedTo;
            // Parameters not in the map, such as those of nested lambdas, are kept unchanged.
            if (!parameterMap.TryGetValue(node, out mappedTo))
            {
                mappedTo = base.VisitParameter(node);
            }

            return mappedTo;
        }

        protected override Expression VisitMember(MemberExpression node)
        {
            var newExp = this.Visit(node.Expression);
            // The object expression is visited first. If the resulting type differs from the
            // member's type, the member is looked up again by name on that new type. Static
            // accesses have no object, so they fall through to the base visitor.
            if (newExp != null && newExp.Type != node.Type)
            {
                // Single throws when the target type has no instance member of that name, or more
                // than one, so the target must expose exactly one match.
                var memberInfo = newExp.Type.GetMember(node.Member.Name, System.Reflection.BindingFlags.Instance
                    | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic
                    | System.Reflection.BindingFlags.GetField).Single();

                return Expression.MakeMemberAccess(newExp, memberInfo);
            }

            return base.VisitMember(node);
        }
    }
}
