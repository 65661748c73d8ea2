/*
 * Builds a GraphQL selection for the DateRangeSchemaModel type, which has two scalar fields,
 * DateFrom and DateTo. Each With method forwards the field name, an optional alias and the skip
 * and include directives to WithScalarField in the base builder. Each Except method forwards only
 * the name to ExceptField. Both kinds return the builder type, so calls can be chained.
 */
using Lorvomex.GraphQL.ClientApi;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DateRangeSchemaModelQueryBuilder : GraphQlQueryBuilder<DateRangeSchemaModelQueryBuilder>
    {
        protected override string TypeName => "DateRangeSchemaModel";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Neither entry sets IsComplex or a QueryBuilderType, so both fields are plain scalars
        /// with no nested builder.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "DateFrom" },
            new GraphQlFieldMetadata { Name = "DateTo" },
        };

        public DateRangeSchemaModelQueryBuilder WithDateFrom(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DateFrom", alias, new GraphQlDirective[] { skip, include });
        }

        public DateRangeSchemaModelQueryBuilder ExceptDateFrom()
        {
            return ExceptField("DateFrom");
        }

        public DateRangeSchemaModelQueryBuilder WithDateTo(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // As with DateFrom, a null alias or null directives are passed through unchanged, with
            // the directives inside the array.
            return WithScalarField("DateTo", alias, new GraphQlDirective[] { skip, include });
        }

        public DateRangeSchemaModelQueryBuilder ExceptDateTo()
        {
            return ExceptField("DateTo");
        }


        public DateRangeSchemaModelQueryBuilder() : base()
        {
        }
    }
}
