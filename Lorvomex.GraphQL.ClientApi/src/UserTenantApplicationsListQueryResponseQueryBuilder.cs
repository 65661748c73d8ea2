/*
 * Builds the GraphQL selection for UserTenantApplicationsListQueryResponse, whose only field,
 * UserTenantApplications, is an object selected through a
 * UserTenantApplicationsListVewModelQueryBuilder. With adds that field by passing the child
 * builder to the base, and Except removes it by name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Lorvomex.GraphQL.ClientApi
{ 
	public class UserTenantApplicationsListQueryResponseQueryBuilder : GraphQlQueryBuilder<UserTenantApplicationsListQueryResponseQueryBuilder>
	{
		protected override string TypeName
		{
            get
            {
				return "UserTenantApplicationsListQueryResponse";
            }
		}

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>AllFieldMetadata;

        /// <summary>
        /// The nested fields come from the child builder. Skip and include fill a two-slot array,
        /// and either slot can be null.
        /// </summary>
        public UserTenantApplicationsListQueryResponseQueryBuilder WithUserTenantApplications(UserTenantApplicationsListVewModelQueryBuilder userTenantApplicationsListVewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("UserTenantApplications", alias, userTenantApplicationsListVewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public UserTenantApplicationsListQueryResponseQueryBuilder ExceptUserTenantApplications()
        {
            return ExceptField("UserTenantApplications");
        }

        /// <summary>
        /// Parameterless; null goes to both base constructor parameters.
        /// </summary>
        public UserTenantApplicationsListQueryResponseQueryBuilder() 
            : base(null, null)
        { }

        /// <summary>
        /// One complex entry whose builder type matches the parameter type of
        /// WithUserTenantApplications.
        /// </summary>
        private readonly static GraphQlFieldMetadata[] AllFieldMetadata = 
		new GraphQlFieldMetadata[] { 
			new GraphQlFieldMetadata
			{ 
				Name = "UserTenantApplications",
				IsComplex = true,
				QueryBuilderType = typeof(UserTenantApplicationsListVewModelQueryBuilder)
			}};


	}
}
