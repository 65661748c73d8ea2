/*
 * Builds the selection for a CurrentTenantViewModel through chained calls. Its five fields are all
 * scalars: four share their names with the company builder's fields, and the fifth is
 * SubscriptionNumber in place of IsDemo. Each With method forwards its name, alias and
 * skip/include array to WithScalarField, and each Except method forwards the same name to
 * ExceptField.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class CurrentTenantViewModelQueryBuilder : GraphQlQueryBuilder<CurrentTenantViewModelQueryBuilder>
    {
        /// <summary>
        /// These are scalar entries with no nested builder type. The Name values must keep the same
        /// casing as the literals used in the methods below.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = { new GraphQlFieldMetadata { Name = "Id" }, new GraphQlFieldMetadata { Name = "Name" }, new GraphQlFieldMetadata { Name = "Identifier" }, new GraphQlFieldMetadata { Name = "IdentifierType" }, new GraphQlFieldMetadata { Name = "SubscriptionNumber" } };

        protected override string TypeName { get; } = "CurrentTenantViewModel";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// Skip and include always fill a two-element array in that order, and slots not given are
        /// null.
        /// </summary>
        public CurrentTenantViewModelQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public CurrentTenantViewModelQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public CurrentTenantViewModelQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public CurrentTenantViewModelQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        public CurrentTenantViewModelQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public CurrentTenantViewModelQueryBuilder ExceptIdentifier()
        {
            return ExceptField("Identifier");
        }

        public CurrentTenantViewModelQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IdentifierType", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public CurrentTenantViewModelQueryBuilder ExceptIdentifierType()
        {
            return ExceptField("IdentifierType");
        }

        /// <summary>
        /// WithSubscriptionNumber("sub") sends "SubscriptionNumber" with alias "sub" and { null,
        /// null }.
        /// </summary>
        public CurrentTenantViewModelQueryBuilder WithSubscriptionNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SubscriptionNumber", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public CurrentTenantViewModelQueryBuilder ExceptSubscriptionNumber()
        {
            return ExceptField("SubscriptionNumber");
        }
    }
}
