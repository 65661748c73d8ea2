/*
 * Builds DevExpress filter criteria from short operator codes (lt, le, gt, ge, ne, eq) and joins
 * them with and/or. One overload makes a criterion that compares a named property with a value
 * when the filter is applied. The other compares two values right away and wraps the true/false
 * outcome in a constant criterion. Operator codes are matched without regard to case, and any
 * other code throws NotSupportedException.
 */
using DevExpress.Data.Filtering;
using System;
using System.Collections;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public static class CriteriaOperatorCreator
    {
        /// <summary>
        /// Example: ("Amount", 10, "GE") becomes a BinaryOperator meaning Amount &gt;= 10, because
        /// the code is lower-cased before matching.
        /// </summary>
        public static CriteriaOperator GetCriteriaOperator(string propertyName, object value, string oper)
        {
            switch (oper.ToLowerInvariant())
            {
                case "lt":
                    return new BinaryOperator(propertyName, value, BinaryOperatorType.Less);
                case "le":
                    return new BinaryOperator(propertyName, value, BinaryOperatorType.LessOrEqual);
                case "gt":
                    return new BinaryOperator(propertyName, value, BinaryOperatorType.Greater);
                case "ge":
                    return new BinaryOperator(propertyName, value, BinaryOperatorType.GreaterOrEqual);
                case "ne":
                    return new BinaryOperator(propertyName, value, BinaryOperatorType.NotEqual);
                case "eq":
                    return new BinaryOperator(propertyName, value, BinaryOperatorType.Equal);
                default:
                    throw new NotSupportedException($"Niewspierany operator '{oper}' filtra");
            }
        }

        /// <summary>
        /// Joins two criteria with Or or And according to lOper, compared case-insensitively. A
        /// null or any other value throws NotSupportedException.
        /// </summary>
        internal static CriteriaOperator CombineCriteriaOperators(string lOper, CriteriaOperator criteriaOperator, CriteriaOperator criteriaOperator2)
        {
            if (String.Equals(lOper, "or", StringComparison.OrdinalIgnoreCase))
                return CriteriaOperator.Or(criteriaOperator, criteriaOperator2);
            else if (String.Equals(lOper, "and", StringComparison.OrdinalIgnoreCase))
                return CriteriaOperator.And(criteriaOperator, criteriaOperator2);
            else
                throw new NotSupportedException($"Niewspierany operator '{lOper}' filtra");
        }

        /// <summary>
        /// The comparison runs now, not per row, so the resulting criterion is the same for every
        /// row.
        /// </summary>
        public static CriteriaOperator GetCriteriaOperator(object lValue, object rValue, string oper)
        {
            return new ConstantValue (CompareValues(lValue, rValue, oper));
        }

        /// <summary>
        /// Uses Comparer.DefaultInvariant, which relies on IComparable and compares strings with
        /// the invariant culture. A null sorts below any value, and two nulls are equal.
        /// </summary>
        private static bool CompareValues(object lValue, object rValue, string conditionOperator)
        {
            bool conditionResult;
            try
            {
                switch (conditionOperator.ToLowerInvariant())
                {
                    case "lt":
                        conditionResult = Comparer.DefaultInvariant.Compare(lValue, rValue) < 0;
                        break;
                    case "le":
                        conditionResult = Comparer.DefaultInvariant.Compare(lValue, rValue) <= 0;
                        break;
                    case "gt":
                        conditionResult = Comparer.DefaultInvariant.Compare(lValue, rValue) > 0;
                        break;
                    case "ge":
                        conditionResult = Comparer.DefaultInvariant.Compare(lValue, rValue) >= 0;
                        break;
                    case "ne":
                        conditionResult = Comparer.DefaultInvariant.Compare(lValue, rValue) != 0;
                        break;
                    case "eq":
                        conditionResult = Comparer.DefaultInvariant.Compare(lValue, rValue) == 0;
                        break;
                    default:
                        throw new System.NotSupportedException($"Niewspierany operator '{conditionOperator}' filtra");
                }
            }
            catch (NotSupportedException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                conditionResult = false;
            }

            return conditionResult;
        }
    }
}
