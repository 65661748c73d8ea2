/*
 * Declares the GetEArchiveNotificationsResponse GraphQL type with one field, Notifications.
 * WithNotifications forwards it to the base's WithScalarField without a nested builder,
 * ExceptNotifications forwards it to ExceptField, and both return this builder type so calls
 * chain.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public  class GetEArchiveNotificationsResponseQueryBuilder : GraphQlQueryBuilder<GetEArchiveNotificationsResponseQueryBuilder>
    {
        protected override string TypeName => "GetEArchiveNotificationsResponse";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata
            {
                // This entry is flagged IsComplex yet carries no QueryBuilderType, matching a With
                // method that takes no nested builder.
                Name = "Notifications",
                IsComplex = true,
            },
        };

		public GetEArchiveNotificationsResponseQueryBuilder WithNotifications(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Notifications", alias, new GraphQlDirective[]{skip, include});
		}

		public GetEArchiveNotificationsResponseQueryBuilder ExceptNotifications()
		{
			return ExceptField("Notifications");
		}

        public GetEArchiveNotificationsResponseQueryBuilder() : base(null, null)
        {
        }
    }
}
