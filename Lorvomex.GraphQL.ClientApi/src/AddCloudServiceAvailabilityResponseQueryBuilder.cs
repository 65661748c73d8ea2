/*
 * Builds selections for the AddCloudServiceAvailabilityResponse GraphQL type, whose only field is
 * the scalar Id. WithId forwards the name, an optional alias and a two-slot skip/include directive
 * array to WithScalarField. ExceptId passes just the name to ExceptField. AllFields exposes a
 * static array holding the single Id metadata entry.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AddCloudServiceAvailabilityResponseQueryBuilder : GraphQlQueryBuilder<AddCloudServiceAvailabilityResponseQueryBuilder>
    {
        public AddCloudServiceAvailabilityResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public AddCloudServiceAvailabilityResponseQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public AddCloudServiceAvailabilityResponseQueryBuilder() : base(null, null) { }
        
        protected override string TypeName => "AddCloudServiceAvailabilityResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata
            {
                Name = "Id",
            },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    }
}
