using System;
using System.Linq;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;

namespace PrilaDex.Common.Metadata.Infrastructure.Extensions
{
    /// <summary>
    /// Reads a data relation's definition.
    /// </summary>
    public static class DataRelationExtensions
    {
        /// <summary>
        /// The dictionary a relation to dictionary elements is limited to: the "Guid eq '...'" filter of its
        /// RelatedDataFilter of data type "Dictionary" (as the metadata writes it for a custom dictionary field).
        /// Null when there is no such filter or its value is no Guid.
        /// </summary>
        public static Guid? GetDictionaryGuid(this DataRelation dataRelation)
        {
            var filters = dataRelation?.Filters;
            if (filters == null)
            {
                return null;
            }

            foreach (var filter in filters.OfType<RelatedDataFilter>())
            {
                if (string.Equals(filter.DataType, "Dictionary")
                    && !string.IsNullOrEmpty(filter.Value)
                    && ODataParseHelper.TryParseSimpleComparisonExpression(filter.Value, out var expression, "eq")
                    && string.Equals(expression.Field?.Value, "Guid", StringComparison.OrdinalIgnoreCase)
                    && Guid.TryParse(expression.Value, out var guid))
                {
                    return guid;
                }
            }

            return null;
        }
    }
}
