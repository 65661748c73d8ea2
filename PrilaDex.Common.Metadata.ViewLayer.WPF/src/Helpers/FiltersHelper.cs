/*
 * Turns a metadata Filter, whose Value holds an OData-style condition text, into a DevExpress
 * criterion, and merges such criteria. Each parsed expression becomes a property comparison,
 * except for fields the server helper reports as related or local. Those become a constant
 * true/false, computed on the spot against the value resolved from the related object. The
 * expressions are folded left to right into one criterion. Results are typed as object, and the
 * combine methods cast them back to CriteriaOperator.
 */
using System;
using DevExpress.Data.Filtering;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using ServerFiltersHelper = PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools.FiltersHelper;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public static class FiltersHelper
    {
        public static object CreateFilterCriteria(Filter flt)
        {
            return CreateFilterCriteria(null, flt);
        }

        /// <summary>
        /// An empty expression list returns null. A null expression throws NotSupportedException
        /// naming the filter's text and type.
        /// </summary>
        public static object CreateFilterCriteria(object relatedObject, Filter flt)
        {
            var odataExpressions = ODataParseHelper.Parse(flt.Value);

            CriteriaOperator crit = null;

            foreach (var expr in odataExpressions)
            {
                if (expr == null)
                    ThrowFilterValueNotSupportedException(flt);

                var value = ServerFiltersHelper.GetConditionValue(expr, relatedObject);
                
                CriteriaOperator critElem;
                
                // The literal expr.Value is converted to the runtime type of the resolved value.
                // If the conversion fails, val stays null, and the comparison then treats it as
                // below any value.
                if (ServerFiltersHelper.IsRelatedOrLocalProperty(expr.Field.Value))
                {
                    object val = null;
                    try
                    {
                        val = Convert.ChangeType(expr.Value, value.GetType());
                    }
                    catch (Exception)
                    { }

                    critElem = CriteriaOperatorCreator.GetCriteriaOperator(val, value, expr.Oper);
                }
                else
                {
                    critElem = CriteriaOperatorCreator.GetCriteriaOperator(expr.Field.Value, value, expr.Oper);
                }
                
                // Folding uses the LOper of each later expression; the first expression's LOper is
                // never read. For example, e1, e2 (and), e3 (or) gives Or(And(e1, e2), e3).
                crit = crit == null ? critElem : CriteriaOperatorCreator.CombineCriteriaOperators(expr.LOper, crit, critElem);
            }

            return crit;
        }

        /// <summary>
        /// A null on either side returns the other side unchanged, so two nulls give null.
        /// </summary>
        public static object CombineFilterCriteria(object filterCriteria1, object filterCriteria2, string logicOper = "and")
        {
            if (filterCriteria1 == null)
                return filterCriteria2;

            if (filterCriteria2 == null)
                return filterCriteria1;

            return CriteriaOperatorCreator.CombineCriteriaOperators(logicOper, (CriteriaOperator)filterCriteria1, (CriteriaOperator)filterCriteria2);
        }

        private static void ThrowFilterValueNotSupportedException(Filter flt)
        {
            throw new System.NotSupportedException($"Niewspierana składnia '{flt.Value}' warunku filtra '{flt.GetType().Name}'");
        }

        public static object CombineFilterCriteria(FilterByRelatedField filter, object relatedItemfilterCriteria, object relatedObject)
        {
            object objectFilterCriteria = CreateFilterCriteria(relatedObject, filter);
            return CombineFilterCriteria(relatedItemfilterCriteria, objectFilterCriteria, "and");
        }

        /// <summary>
        /// ORs the given criterion with the one parsed from the fixed text "Id eq -1", so rows
        /// whose Id is -1 also pass.
        /// </summary>
        public static object CombineFilterCriteriaWithUnlistedValue(object relatedItemfilterCriteria)
        {
            object unlistedCrit = CreateFilterCriteria(new Filter() { Value = "Id eq -1" });
            return CombineFilterCriteria(relatedItemfilterCriteria, unlistedCrit, "or");
        }
    }
}
