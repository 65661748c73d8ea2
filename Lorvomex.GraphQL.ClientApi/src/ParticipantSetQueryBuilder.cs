/*
 * Builds a GraphQL selection for the ParticipantSet type, which pairs an Items field with a scalar
 * TotalCount. Items needs a nested ParticipantQueryBuilder that is passed to WithObjectField.
 * TotalCount goes through WithScalarField with an optional alias and skip or include directives.
 * Both Except methods pass only a field name to ExceptField.
 */
using Lorvomex.GraphQL.ClientApi;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ParticipantSetQueryBuilder : GraphQlQueryBuilder<ParticipantSetQueryBuilder>
    {
        protected override string TypeName => "ParticipantSet";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Items is marked complex and records ParticipantQueryBuilder as its builder type, while
        /// TotalCount is a plain scalar.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Items", IsComplex = true, QueryBuilderType = typeof(ParticipantQueryBuilder) },
            new GraphQlFieldMetadata { Name = "TotalCount" },
        };

        public ParticipantSetQueryBuilder WithItems(ParticipantQueryBuilder participantQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The caller's participant builder chooses which participant fields are selected under
            // Items.
            return WithObjectField("Items", alias, participantQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ParticipantSetQueryBuilder ExceptItems()
        {
            return ExceptField("Items");
        }

        public ParticipantSetQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Both directives are wrapped in a two-element array even when they are null.
            return WithScalarField("TotalCount", alias, new GraphQlDirective[] { skip, include });
        }

        public ParticipantSetQueryBuilder ExceptTotalCount()
        {
            return ExceptField("TotalCount");
        }


        public ParticipantSetQueryBuilder() : base()
        {
        }
    }
}
