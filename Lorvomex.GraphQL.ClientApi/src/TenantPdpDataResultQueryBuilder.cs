/*
 * Builds selections for the TenantPdpDataResult GraphQL type, whose only field, Users, is a nested
 * object. WithUsers takes a caller-built TenantUserPdpDataItemQueryBuilder and passes it with the
 * alias and skip/include directives to WithObjectField. ExceptUsers forwards the name to
 * ExceptField. The metadata marks Users as complex with that builder type.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class TenantPdpDataResultQueryBuilder : GraphQlQueryBuilder<TenantPdpDataResultQueryBuilder>
    {
        public TenantPdpDataResultQueryBuilder WithUsers(TenantUserPdpDataItemQueryBuilder tenantUserPdpDataItemQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Users", alias, tenantUserPdpDataItemQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public TenantPdpDataResultQueryBuilder ExceptUsers()
        {
            return ExceptField("Users");
        }

        public TenantPdpDataResultQueryBuilder() : base(null, null) { }
        
        protected override string TypeName => "TenantPdpDataResult";
        /// <summary>
        /// The QueryBuilderType must stay the same as WithUsers' parameter type.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata
            {
                Name = "Users",
                IsComplex = true,
                QueryBuilderType = typeof(TenantUserPdpDataItemQueryBuilder)
            },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    }
}
