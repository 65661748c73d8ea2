/*
 * Builds the selection for an EnvironmentViewModel, which mixes five scalar fields with three
 * object fields. Roles, Tenant and Company each take a nested builder of the type recorded in the
 * metadata and go through WithObjectField. EnvironmentId, Name, Type, Status and IsDemo go through
 * WithScalarField. Every With method passes a two-slot skip/include array, and every Except method
 * passes its field name to ExceptField.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class EnvironmentViewModelQueryBuilder : GraphQlQueryBuilder<EnvironmentViewModelQueryBuilder>
    {
        /// <summary>
        /// Only Roles, Tenant and Company set IsComplex and a QueryBuilderType. Their types are the
        /// same ones the WithRoles, WithTenant and WithCompany parameters require. The order of
        /// entries matches the order of the methods below, and the array is shared by all
        /// instances.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = { new GraphQlFieldMetadata { Name = "EnvironmentId" }, new GraphQlFieldMetadata { Name = "Name" }, new GraphQlFieldMetadata { Name = "Type" }, new GraphQlFieldMetadata { Name = "Status" }, new GraphQlFieldMetadata { Name = "Roles", IsComplex = true, QueryBuilderType = typeof(RoleReadEntityQueryBuilder) }, new GraphQlFieldMetadata { Name = "Tenant", IsComplex = true, QueryBuilderType = typeof(TenantReadEntityQueryBuilder) }, new GraphQlFieldMetadata { Name = "Company", IsComplex = true, QueryBuilderType = typeof(CompanyReadEntityQueryBuilder) }, new GraphQlFieldMetadata { Name = "IsDemo" } };

        protected override string TypeName { get; } = "EnvironmentViewModel";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// The scalar field name here is EnvironmentId, not Id as in the view model builders above.
        /// With no arguments, this sends "EnvironmentId", a null alias and { null, null }.
        /// </summary>
        public EnvironmentViewModelQueryBuilder WithEnvironmentId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("EnvironmentId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public EnvironmentViewModelQueryBuilder ExceptEnvironmentId()
        {
            return ExceptField("EnvironmentId");
        }

        public EnvironmentViewModelQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public EnvironmentViewModelQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        /// <summary>
        /// The field literal is "Type", the string the Type entry in the metadata holds.
        /// </summary>
        public EnvironmentViewModelQueryBuilder WithType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Type", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public EnvironmentViewModelQueryBuilder ExceptType()
        {
            return ExceptField("Type");
        }

        public EnvironmentViewModelQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public EnvironmentViewModelQueryBuilder ExceptStatus()
        {
            return ExceptField("Status");
        }

        /// <summary>
        /// Takes a RoleReadEntityQueryBuilder that selects the subfields of Roles. With an alias
        /// "r", the call sends "Roles", "r", the builder and the skip/include array.
        /// </summary>
        public EnvironmentViewModelQueryBuilder WithRoles(RoleReadEntityQueryBuilder roleReadEntityQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Roles", alias, roleReadEntityQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public EnvironmentViewModelQueryBuilder ExceptRoles()
        {
            return ExceptField("Roles");
        }

        /// <summary>
        /// Tenant is an object field, so it needs a TenantReadEntityQueryBuilder rather than only
        /// an alias as the scalars do.
        /// </summary>
        public EnvironmentViewModelQueryBuilder WithTenant(TenantReadEntityQueryBuilder tenantReadEntityQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Tenant", alias, tenantReadEntityQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public EnvironmentViewModelQueryBuilder ExceptTenant()
        {
            return ExceptField("Tenant");
        }

        /// <summary>
        /// Uses CompanyReadEntityQueryBuilder, the type recorded for Company in the metadata.
        /// </summary>
        public EnvironmentViewModelQueryBuilder WithCompany(CompanyReadEntityQueryBuilder companyReadEntityQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Company", alias, companyReadEntityQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public EnvironmentViewModelQueryBuilder ExceptCompany()
        {
            return ExceptField("Company");
        }

        /// <summary>
        /// IsDemo is the last scalar in the metadata and is selected through WithScalarField like
        /// the other four.
        /// </summary>
        public EnvironmentViewModelQueryBuilder WithIsDemo(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsDemo", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Passes "IsDemo" to ExceptField, the same literal WithIsDemo uses.
        /// </summary>
        public EnvironmentViewModelQueryBuilder ExceptIsDemo()
        {
            return ExceptField("IsDemo");
        }
    }
}
