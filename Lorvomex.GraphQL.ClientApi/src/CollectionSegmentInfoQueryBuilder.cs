/*
 * Declares the two fields of the CollectionSegmentInfo type, hasNextPage and hasPreviousPage, to
 * the shared query-builder base, with one With and one Except method per field. Each method passes
 * a literal field name to the inherited WithScalarField or ExceptField and returns the builder
 * typed as this class, so calls can be chained.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CollectionSegmentInfoQueryBuilder : GraphQlQueryBuilder<CollectionSegmentInfoQueryBuilder>
    {
        protected override string TypeName => "CollectionSegmentInfo";
        /// <summary>
        /// Static, so every instance shares one array. Both entries set only Name and leave
        /// IsComplex unset, which matches the WithScalarField calls below.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata
            {
                Name = "hasNextPage",
            },
            new GraphQlFieldMetadata
            {
                Name = "hasPreviousPage",
            },
        };
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// The directive array always has two slots, skip first and include second. Either slot is
        /// null when the caller omits that argument.
        /// </summary>
        public CollectionSegmentInfoQueryBuilder WithHasNextPage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("hasNextPage", alias, new GraphQlDirective[] { skip, include });
        }
        /// <summary>
        /// The literal must match the metadata Name exactly, or the exclusion targets a different
        /// field.
        /// </summary>
        public CollectionSegmentInfoQueryBuilder ExceptHasNextPage()
        {
            return ExceptField("hasNextPage");
        }
        public CollectionSegmentInfoQueryBuilder WithHasPreviousPage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("hasPreviousPage", alias, new GraphQlDirective[] { skip, include });
        }
        public CollectionSegmentInfoQueryBuilder ExceptHasPreviousPage()
        {
            return ExceptField("hasPreviousPage");
        }

    }
}
