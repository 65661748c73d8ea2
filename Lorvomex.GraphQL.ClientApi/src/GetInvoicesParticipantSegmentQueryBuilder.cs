/*
 * Declares the GetInvoicesParticipantSegment GraphQL type with two object fields, Issuers and
 * Recipients, both shaped by a ParticipantSetQueryBuilder. Each With method takes its own builder
 * argument, so the two lists can be given different sub-selections. It hands the field name,
 * alias, builder and the skip and include directives to the base's WithObjectField, and each
 * Except method gives the name to ExceptField. Calls return this builder type and chain.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public  class GetInvoicesParticipantSegmentQueryBuilder : GraphQlQueryBuilder<GetInvoicesParticipantSegmentQueryBuilder>
    {
        protected override string TypeName => "GetInvoicesParticipantSegment";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata
            {
                // Both entries share one QueryBuilderType, and only the field name tells them
                // apart.
                Name = "Issuers",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.ParticipantSetQueryBuilder)
            },
            new GraphQlFieldMetadata
            {
                Name = "Recipients",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.ParticipantSetQueryBuilder)
            },
        };

		public GetInvoicesParticipantSegmentQueryBuilder WithIssuers(global::Lorvomex.GraphQL.ClientApi.ParticipantSetQueryBuilder participantSetQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("Issuers", alias, participantSetQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetInvoicesParticipantSegmentQueryBuilder ExceptIssuers()
		{
			return ExceptField("Issuers");
		}

		public GetInvoicesParticipantSegmentQueryBuilder WithRecipients(global::Lorvomex.GraphQL.ClientApi.ParticipantSetQueryBuilder participantSetQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Skip and include fill the two-slot directive array in that order and are null when
			// left out.
			return WithObjectField("Recipients", alias, participantSetQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetInvoicesParticipantSegmentQueryBuilder ExceptRecipients()
		{
			return ExceptField("Recipients");
		}

        public GetInvoicesParticipantSegmentQueryBuilder() : base(null, null)
        {
        }
    }
}
