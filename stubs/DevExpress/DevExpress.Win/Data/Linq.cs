// Stand-in for DevExpress: DevExpress.Data.Linq (criteria-to-expression converters) and
// DevExpress.Data.Linq.Helpers (AppendWhere on a query). A criteria tree becomes a LINQ predicate over the
// query's element type: properties are member accesses, values constants converted to the member's type,
// comparisons, Like (as Contains/StartsWith/EndsWith), In, Between, Is Null, And/Or/Not and the string functions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DevExpress.Data.Filtering;

namespace DevExpress.Data.Linq
{
	public interface ICriteriaToExpressionConverter
	{
		Expression Convert(ParameterExpression thisExpression, CriteriaOperator op);
	}

	public class CriteriaToExpressionConverter : ICriteriaToExpressionConverter
	{
		public Expression Convert(ParameterExpression thisExpression, CriteriaOperator op)
		{
			if (ReferenceEquals(op, null))
				return Expression.Constant(true);
			return ToBool(Build(thisExpression, op));
		}

		private static Expression ToBool(Expression e)
		{
			if (e.Type == typeof(bool))
				return e;
			if (e.Type == typeof(bool?))
				return Expression.Equal(e, Expression.Constant(true, typeof(bool?)));
			throw new InvalidOperationException("The criteria is not a condition.");
		}

		private Expression Build(ParameterExpression p, CriteriaOperator op)
		{
			OperandProperty prop = op as OperandProperty;
			if (prop != null)
			{
				Expression e = p;
				foreach (string part in prop.PropertyName.Split('.'))
					e = Expression.PropertyOrField(e, part);
				return e;
			}
			OperandValue val = op as OperandValue;
			if (val != null)
				return Expression.Constant(val.Value, val.Value == null ? typeof(object) : val.Value.GetType());
			GroupOperator g = op as GroupOperator;
			if (g != null)
			{
				Expression result = null;
				foreach (CriteriaOperator o in g.Operands.Where(o => !ReferenceEquals(o, null)))
				{
					Expression b = ToBool(Build(p, o));
					result = result == null ? b : g.OperatorType == GroupOperatorType.And ? Expression.AndAlso(result, b) : Expression.OrElse(result, b);
				}
				return result ?? Expression.Constant(true);
			}
			UnaryOperator u = op as UnaryOperator;
			if (u != null)
			{
				Expression operand = Build(p, u.Operand);
				switch (u.OperatorType)
				{
					case UnaryOperatorType.Not: return Expression.Not(ToBool(operand));
					case UnaryOperatorType.IsNull: return IsNull(operand);
					case UnaryOperatorType.Minus: return Expression.Negate(operand);
					default: return operand;
				}
			}
			BinaryOperator bin = op as BinaryOperator;
			if (bin != null)
			{
				Expression left = Build(p, bin.LeftOperand), right = Build(p, bin.RightOperand);
				if (bin.OperatorType == BinaryOperatorType.Like)
					return Like(left, right);
				Align(ref left, ref right);
				switch (bin.OperatorType)
				{
					case BinaryOperatorType.Equal: return Expression.Equal(left, right);
					case BinaryOperatorType.NotEqual: return Expression.NotEqual(left, right);
					case BinaryOperatorType.Greater: return Compare(left, right, Expression.GreaterThan);
					case BinaryOperatorType.GreaterOrEqual: return Compare(left, right, Expression.GreaterThanOrEqual);
					case BinaryOperatorType.Less: return Compare(left, right, Expression.LessThan);
					case BinaryOperatorType.LessOrEqual: return Compare(left, right, Expression.LessThanOrEqual);
					case BinaryOperatorType.Plus: return left.Type == typeof(string) ? Expression.Call(typeof(string).GetMethod("Concat", new[] { typeof(string), typeof(string) }), left, right) : Expression.Add(left, right);
					case BinaryOperatorType.Minus: return Expression.Subtract(left, right);
					case BinaryOperatorType.Multiply: return Expression.Multiply(left, right);
					case BinaryOperatorType.Divide: return Expression.Divide(left, right);
					case BinaryOperatorType.Modulo: return Expression.Modulo(left, right);
					case BinaryOperatorType.BitwiseAnd: return Expression.And(left, right);
					case BinaryOperatorType.BitwiseOr: return Expression.Or(left, right);
					default: return Expression.ExclusiveOr(left, right);
				}
			}
			InOperator inOp = op as InOperator;
			if (inOp != null)
			{
				Expression left = Build(p, inOp.LeftOperand);
				Expression result = null;
				foreach (CriteriaOperator item in inOp.Operands)
				{
					Expression l = left, r = Build(p, item);
					Align(ref l, ref r);
					Expression eq = Expression.Equal(l, r);
					result = result == null ? eq : Expression.OrElse(result, eq);
				}
				return result ?? Expression.Constant(false);
			}
			BetweenOperator between = op as BetweenOperator;
			if (between != null)
			{
				Expression t1 = Build(p, between.TestExpression), a = Build(p, between.BeginExpression);
				Expression t2 = Build(p, between.TestExpression), b = Build(p, between.EndExpression);
				Align(ref t1, ref a);
				Align(ref t2, ref b);
				return Expression.AndAlso(Compare(t1, a, Expression.GreaterThanOrEqual), Compare(t2, b, Expression.LessThanOrEqual));
			}
			FunctionOperator f = op as FunctionOperator;
			if (f != null)
				return Function(p, f);
			throw new NotSupportedException("Criteria " + op + " is not supported.");
		}

		private static Expression IsNull(Expression e)
		{
			if (e.Type.IsValueType && Nullable.GetUnderlyingType(e.Type) == null)
				return Expression.Constant(false);
			return Expression.Equal(e, Expression.Constant(null, e.Type));
		}

		private static Expression Compare(Expression left, Expression right, Func<Expression, Expression, BinaryExpression> op)
		{
			if (left.Type == typeof(string))
			{
				MethodInfo cmp = typeof(string).GetMethod("Compare", new[] { typeof(string), typeof(string) });
				return op(Expression.Call(cmp, left, right), Expression.Constant(0));
			}
			return op(left, right);
		}

		/// <summary>Brings a constant to the type of the other side (numbers, enums, nullables, null).</summary>
		private static void Align(ref Expression left, ref Expression right)
		{
			if (left.Type == right.Type)
				return;
			if (right is ConstantExpression)
				right = ConstantAs((ConstantExpression)right, left.Type);
			else if (left is ConstantExpression)
				left = ConstantAs((ConstantExpression)left, right.Type);
			else
			{
				Type lt = Nullable.GetUnderlyingType(left.Type), rt = Nullable.GetUnderlyingType(right.Type);
				if (lt != null && rt == null && right.Type.IsValueType)
					right = Expression.Convert(right, left.Type);
				else if (rt != null && lt == null && left.Type.IsValueType)
					left = Expression.Convert(left, right.Type);
			}
		}

		private static Expression ConstantAs(ConstantExpression c, Type type)
		{
			object v = c.Value;
			if (v == null)
				return Expression.Constant(null, type.IsValueType && Nullable.GetUnderlyingType(type) == null ? typeof(Nullable<>).MakeGenericType(type) : type);
			Type target = Nullable.GetUnderlyingType(type) ?? type;
			object converted = target.IsEnum ? Enum.ToObject(target, v) : target == typeof(Guid) && v is string ? new Guid((string)v) : System.Convert.ChangeType(v, target, System.Globalization.CultureInfo.InvariantCulture);
			return Expression.Constant(converted, type);
		}

		private static readonly MethodInfo StringContains = typeof(string).GetMethod("Contains", new[] { typeof(string) });
		private static readonly MethodInfo StringStartsWith = typeof(string).GetMethod("StartsWith", new[] { typeof(string) });
		private static readonly MethodInfo StringEndsWith = typeof(string).GetMethod("EndsWith", new[] { typeof(string) });

		/// <summary>Like with % at the ends: Contains/StartsWith/EndsWith; without: equality.</summary>
		private static Expression Like(Expression left, Expression right)
		{
			ConstantExpression c = right as ConstantExpression;
			string pattern = c == null ? null : c.Value as string;
			if (pattern == null)
				return Expression.Equal(left, right);
			// A % counts as a wildcard here only at either end of a constant pattern. A % inside
			// the pattern and any _ are matched literally, and a pattern that is not a constant
			// string is compared by plain equality. DevExpress instead reads % and _ anywhere in
			// the pattern as LIKE wildcards.
			bool starts = pattern.EndsWith("%"), ends = pattern.StartsWith("%");
			string core = pattern.Trim('%');
			Expression s = Expression.Constant(core);
			Expression notNull = Expression.NotEqual(left, Expression.Constant(null, typeof(string)));
			if (starts && ends)
				return Expression.AndAlso(notNull, Expression.Call(left, StringContains, s));
			if (starts)
				return Expression.AndAlso(notNull, Expression.Call(left, StringStartsWith, s));
			if (ends)
				return Expression.AndAlso(notNull, Expression.Call(left, StringEndsWith, s));
			return Expression.Equal(left, s);
		}

		private Expression Function(ParameterExpression p, FunctionOperator f)
		{
			List<Expression> args = f.Operands.Select(o => Build(p, o)).ToList();
			Expression Str(int i) => args[i].Type == typeof(string) ? args[i] : Expression.Call(args[i], typeof(object).GetMethod("ToString"));
			switch (f.OperatorType)
			{
				case FunctionOperatorType.Contains:
					return Expression.AndAlso(Expression.NotEqual(args[0], Expression.Constant(null, typeof(string))), Expression.Call(args[0], StringContains, Str(1)));
				case FunctionOperatorType.StartsWith:
					return Expression.AndAlso(Expression.NotEqual(args[0], Expression.Constant(null, typeof(string))), Expression.Call(args[0], StringStartsWith, Str(1)));
				case FunctionOperatorType.EndsWith:
					return Expression.AndAlso(Expression.NotEqual(args[0], Expression.Constant(null, typeof(string))), Expression.Call(args[0], StringEndsWith, Str(1)));
				case FunctionOperatorType.IsNullOrEmpty:
					return Expression.Call(typeof(string).GetMethod("IsNullOrEmpty"), args[0]);
				case FunctionOperatorType.IsNull:
					return args.Count == 1 ? IsNull(args[0]) : Expression.Coalesce(args[0], args[1]);
				case FunctionOperatorType.Upper:
					return Expression.Call(args[0], typeof(string).GetMethod("ToUpper", Type.EmptyTypes));
				case FunctionOperatorType.Lower:
					return Expression.Call(args[0], typeof(string).GetMethod("ToLower", Type.EmptyTypes));
				case FunctionOperatorType.Trim:
					return Expression.Call(args[0], typeof(string).GetMethod("Trim", Type.EmptyTypes));
				case FunctionOperatorType.Len:
					return Expression.Property(args[0], "Length");
				case FunctionOperatorType.ToStr:
					return Str(0);
				case FunctionOperatorType.Iif:
					return Expression.Condition(ToBool(args[0]), args[1], args[2].Type == args[1].Type ? args[2] : Expression.Convert(args[2], args[1].Type));
				default:
					// Only the functions listed above are converted in this stub, and any other
					// function throws NotSupportedException. DevExpress converts many more
					// criteria functions, such as its date and math functions.
					throw new NotSupportedException("Function " + f + " is not supported.");
			}
		}
	}

	/// <summary>The converter for Entity Framework queries; query providers registered here are treated as EF ones.</summary>
	public class CriteriaToEFExpressionConverter : CriteriaToExpressionConverter
	{
		private static readonly Dictionary<Type, Type> customProviders = new Dictionary<Type, Type>();

		public static void RegisterCustomQueryProviderType(Type queryProviderType, Type entityFunctionsType)
		{
			if (queryProviderType != null)
				lock (customProviders)
					customProviders[queryProviderType] = entityFunctionsType;
		}

		public static bool IsCustomQueryProviderType(Type queryProviderType)
		{
			lock (customProviders)
				return queryProviderType != null && customProviders.ContainsKey(queryProviderType);
		}
	}
}

namespace DevExpress.Data.Linq.Helpers
{
	public static class CriteriaToQueryableExtender
	{
		/// <summary>Adds a Where for the criteria to a query (the query itself when the criteria is null).</summary>
		public static IQueryable AppendWhere(this IQueryable query, ICriteriaToExpressionConverter converter, CriteriaOperator criteria)
		{
			if (query == null)
				throw new ArgumentNullException(nameof(query));
			if (ReferenceEquals(criteria, null))
				return query;
			ParameterExpression p = Expression.Parameter(query.ElementType, "x");
			Expression body = converter.Convert(p, criteria);
			LambdaExpression lambda = Expression.Lambda(body, p);
			MethodCallExpression call = Expression.Call(typeof(Queryable), "Where", new[] { query.ElementType }, query.Expression, Expression.Quote(lambda));
			return query.Provider.CreateQuery(call);
		}

		public static IQueryable<T> AppendWhere<T>(this IQueryable<T> query, ICriteriaToExpressionConverter converter, CriteriaOperator criteria)
		{
			return (IQueryable<T>)AppendWhere((IQueryable)query, converter, criteria);
		}

		/// <summary>The number of elements of a non-generic query.</summary>
		public static int Count(this IQueryable query)
		{
			MethodCallExpression call = Expression.Call(typeof(Queryable), "Count", new[] { query.ElementType }, query.Expression);
			return (int)query.Provider.Execute(call);
		}
	}
}
