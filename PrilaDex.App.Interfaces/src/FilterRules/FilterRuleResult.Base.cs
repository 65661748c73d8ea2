/*
 * Represents a filter rule's outcome: whether it applied and which items it produced. The generic
 * subclass adds typed access to those items. Static factories build results untyped, for a
 * compile-time type, or for a runtime Type. The runtime-Type forms reach the generic factories
 * through cached method definitions.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

namespace PrilaDex.App.Interfaces.FilterRules
{
    public class FilterRuleResult
    {
        private static readonly MethodInfo AppliedMethodInfo;
        private static readonly MethodInfo NotAppliedMethodInfo;
        private static readonly MethodInfo CastItemsToTypeMethodInfo;

        /// <summary>
        /// Builds delegates over object and takes their open generic definitions once, so later
        /// calls only need MakeGenericMethod.
        /// </summary>
        static FilterRuleResult()
        {
            AppliedMethodInfo = new Func<IEnumerable<object>, FilterRuleResult<object>>(FilterRuleResult.Applied<object>).Method.GetGenericMethodDefinition();
            NotAppliedMethodInfo = new Func<FilterRuleResult<object>>(FilterRuleResult.NotApplied<object>).Method.GetGenericMethodDefinition();
            CastItemsToTypeMethodInfo = new Func<IEnumerable, IEnumerable<object>>(FilterRuleResult.CastItemsToType<object>).Method.GetGenericMethodDefinition();
        }

        public bool WasApplied { get; }
        public IEnumerable Result { get; }


        protected internal FilterRuleResult(bool wasApplied, IEnumerable result)
        {
            // A null result becomes an empty read-only list, so Result is never null and a
            // not-applied result enumerates as empty.
            Result = result ?? new List<object>(0).AsReadOnly();
            WasApplied = wasApplied;
        }


        /// <summary>
        /// Returns this instance if it already has the requested item type. Otherwise it builds a
        /// typed result with the same WasApplied flag, reusing or cast-copying Result.
        /// </summary>
        public FilterRuleResult<TFilterItem> As<TFilterItem>() where TFilterItem : class
        {
            if (this is FilterRuleResult<TFilterItem> result)
                return result;

            return new FilterRuleResult<TFilterItem>(WasApplied, CastItemsToType<TFilterItem>(Result));
        }
        public static FilterRuleResult Applied(IEnumerable result)
        {
            return new FilterRuleResult(wasApplied: true, result);
        }
        /// <summary>
        /// A value-type filterItemType fails in MakeGenericMethod because Applied&lt;T&gt; requires
        /// a class. A failed cast inside the invoked method reaches the caller wrapped in
        /// TargetInvocationException.
        /// </summary>
        public static FilterRuleResult Applied(Type filterItemType, IEnumerable result)
        {
            if (filterItemType is null)
                throw new ArgumentNullException(nameof(filterItemType));

            object castedResult = CastItemsToTypeMethodInfo
                .MakeGenericMethod(filterItemType)
                .Invoke(null, new object[] { result });

            return (FilterRuleResult)AppliedMethodInfo
                .MakeGenericMethod(filterItemType)
                .Invoke(null, new object[] { castedResult });
        }
        public static FilterRuleResult<TFilterItem> Applied<TFilterItem>(IEnumerable<TFilterItem> result) where TFilterItem : class
        {
            return new FilterRuleResult<TFilterItem>(wasApplied: true, result);
        }

        public static FilterRuleResult NotApplied()
        {
            return new FilterRuleResult(wasApplied: false, result: null);
        }
        public static FilterRuleResult NotApplied(Type filterItemType)
        {
            if (filterItemType is null)
                throw new ArgumentNullException(nameof(filterItemType));

            return (FilterRuleResult)NotAppliedMethodInfo
                .MakeGenericMethod(filterItemType)
                .Invoke(null, null);
        }
        public static FilterRuleResult<TFilterItem> NotApplied<TFilterItem>() where TFilterItem : class
        {
            return new FilterRuleResult<TFilterItem>(wasApplied: false, result: null);
        }

        /// <summary>
        /// Returns null for null and the same object when it is already typed. Otherwise it makes
        /// an eager read-only copy, so a wrong item type throws at once.
        /// </summary>
        protected static IEnumerable<TItemType> CastItemsToType<TItemType>(IEnumerable enumerable)
        {
            if (enumerable != null)
            {
                if (enumerable is IEnumerable<TItemType> typedEnumerable)
                    return typedEnumerable;
                else return enumerable.Cast<TItemType>().ToList().AsReadOnly();
            }
            else return null;
        }
    }
}
