/*
 * Builds field selections for the GraphQL type DateTimeRange, which has two scalar fields,
 * DateFrom and DateTo. The class supplies the type name and a static field table to its generic
 * base. It adds one With/Except pair per field, and each passes the field name to the base and
 * returns the builder typed as this class.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    // ReSharper disable All
    #pragma warning disable 162
    #pragma warning disable 219
    #pragma warning disable 414
    #pragma warning disable 168

    public class DateTimeRangeQueryBuilder : GraphQlQueryBuilder<DateTimeRangeQueryBuilder>
    {
        #region Constructors and Destructors
        public DateTimeRangeQueryBuilder()
            : base(null, null)
        {
            
        }

        #endregion
  
        #region Instance Properties
        protected override string TypeName
        {
            get
            {
                // This string is the schema type name and is case-sensitive.
                return "DateTimeRange";
            }
        }

        /// <summary>
        /// There are exactly two entries, both scalar. The order here is the order AllFields
        /// reports.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata { Name = "DateFrom" },
            new GraphQlFieldMetadata { Name = "DateTo" }
        };

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        #endregion
        #region Methods

        public DateTimeRangeQueryBuilder WithDateFrom(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // For example, WithDateFrom("start") asks the base for DateFrom under the alias
            // "start". Directives the caller leaves out stay null in the array.
            return WithScalarField("DateFrom", alias, new GraphQlDirective [] { skip, include });
        }

        public DateTimeRangeQueryBuilder ExceptDateFrom()
        {
            return ExceptField("DateFrom");
        }

        public DateTimeRangeQueryBuilder WithDateTo(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // This works the same way as WithDateFrom, but for DateTo. The two fields are selected
            // independently, and nothing requires both.
            return WithScalarField("DateTo", alias, new GraphQlDirective [] { skip, include });
        }

        public DateTimeRangeQueryBuilder ExceptDateTo()
        {
            return ExceptField("DateTo");
        }

        #endregion
    }
}
