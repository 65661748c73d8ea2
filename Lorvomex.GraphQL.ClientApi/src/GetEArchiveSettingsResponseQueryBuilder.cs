/*
 * Declares the GetEArchiveSettingsResponse GraphQL type: four object fields, each shaped by its
 * own nested builder (AutoFetchingInvoices, AutoSendingInvoices, SharedAccess and
 * WhiteListValidation), and one scalar, ApiVersion. The object fields' With methods take that
 * builder from the caller and pass it to the base's WithObjectField. WithApiVersion goes through
 * WithScalarField with no builder, and each Except method hands only the field name to
 * ExceptField. Each With and Except method returns this builder type, so a settings query is
 * written as one chain, for instance new
 * GetEArchiveSettingsResponseQueryBuilder().WithSharedAccess(shared).WithApiVersion().
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public  class GetEArchiveSettingsResponseQueryBuilder : GraphQlQueryBuilder<GetEArchiveSettingsResponseQueryBuilder>
    {
        protected override string TypeName => "GetEArchiveSettingsResponse";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Each complex entry's QueryBuilderType is the same type its With method takes as a
        /// parameter, so a change to one field's type needs both updated.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata
            {
                // Entry order here is the order AllFields reports, and ApiVersion, the only
                // scalar, comes last.
                Name = "AutoFetchingInvoices",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.AutoFetchingInvoicesQueryBuilder)
            },
            new GraphQlFieldMetadata
            {
                Name = "AutoSendingInvoices",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.AutoSendingInvoicesQueryBuilder)
            },
            new GraphQlFieldMetadata
            {
                Name = "SharedAccess",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.SharedAccessQueryBuilder)
            },
            new GraphQlFieldMetadata
            {
                Name = "WhiteListValidation",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.WhiteListValidationQueryBuilder)
            },
            new GraphQlFieldMetadata
            {
                Name = "ApiVersion"
            },
        };

		public GetEArchiveSettingsResponseQueryBuilder WithAutoFetchingInvoices(global::Lorvomex.GraphQL.ClientApi.AutoFetchingInvoicesQueryBuilder autoFetchingInvoicesQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The caller configures the nested builder before this call; only the field name,
			// alias, builder and directives are passed on.
			return WithObjectField("AutoFetchingInvoices", alias, autoFetchingInvoicesQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetEArchiveSettingsResponseQueryBuilder ExceptAutoFetchingInvoices()
		{
			return ExceptField("AutoFetchingInvoices");
		}

		public GetEArchiveSettingsResponseQueryBuilder WithAutoSendingInvoices(global::Lorvomex.GraphQL.ClientApi.AutoSendingInvoicesQueryBuilder autoSendingInvoicesQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("AutoSendingInvoices", alias, autoSendingInvoicesQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetEArchiveSettingsResponseQueryBuilder ExceptAutoSendingInvoices()
		{
			return ExceptField("AutoSendingInvoices");
		}

		public GetEArchiveSettingsResponseQueryBuilder WithSharedAccess(global::Lorvomex.GraphQL.ClientApi.SharedAccessQueryBuilder sharedAccessQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("SharedAccess", alias, sharedAccessQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetEArchiveSettingsResponseQueryBuilder ExceptSharedAccess()
		{
			return ExceptField("SharedAccess");
		}

		public GetEArchiveSettingsResponseQueryBuilder WithWhiteListValidation(global::Lorvomex.GraphQL.ClientApi.WhiteListValidationQueryBuilder whiteListValidationQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("WhiteListValidation", alias, whiteListValidationQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetEArchiveSettingsResponseQueryBuilder ExceptWhiteListValidation()
		{
			return ExceptField("WhiteListValidation");
		}

		/// <summary>
		/// Scalars take no nested builder; skip and include fill the two directive slots in that
		/// order and are null when omitted.
		/// </summary>
		public GetEArchiveSettingsResponseQueryBuilder WithApiVersion(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ApiVersion", alias, new GraphQlDirective[]{skip, include});
		}

		public GetEArchiveSettingsResponseQueryBuilder ExceptApiVersion()
		{
			// This uses the same literal as the metadata entry, and the string is the only link
			// between them.
			return ExceptField("ApiVersion");
		}

        public GetEArchiveSettingsResponseQueryBuilder() : base(null, null)
        {
        }
    }
}
