/*
 * Builds GraphQL selection sets for TenantUserPdpDataItem, which has three fields: Email, Access
 * and AssignedProfiles. With methods forward the name, an optional alias and skip/include to the
 * base, and Except methods remove a field by name. AssignedProfiles is the only field selected
 * through a child builder.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Lorvomex.GraphQL.ClientApi
{ 
	public class TenantUserPdpDataItemQueryBuilder : GraphQlQueryBuilder<TenantUserPdpDataItemQueryBuilder>
	{
		protected override string TypeName
		{
            get
            {
				return "TenantUserPdpDataItem";
            }
		}

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>AllFieldMetadata;

        /// <summary>
        /// Scalar pattern; for example, WithEmail("mail") calls WithScalarField("Email", "mail",
        /// [null, null]).
        /// </summary>
        public TenantUserPdpDataItemQueryBuilder WithEmail(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Email", alias, new GraphQlDirective[] { skip, include });
        }

        public TenantUserPdpDataItemQueryBuilder ExceptEmail()
        {
            return ExceptField("Email");
        }

        public TenantUserPdpDataItemQueryBuilder WithAccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Access", alias, new GraphQlDirective[] { skip, include });
        }

        public TenantUserPdpDataItemQueryBuilder ExceptAccess()
        {
            return ExceptField("Access");
        }

        /// <summary>
        /// The nested selection for AssignedProfiles comes from the AssignedProfileItemQueryBuilder
        /// passed in.
        /// </summary>
        public TenantUserPdpDataItemQueryBuilder WithAssignedProfiles(AssignedProfileItemQueryBuilder assignedProfileItemQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AssignedProfiles", alias, assignedProfileItemQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public TenantUserPdpDataItemQueryBuilder ExceptAssignedProfiles()
        {
            return ExceptField("AssignedProfiles");
        }

        /// <summary>
        /// Parameterless; both base constructor arguments are null.
        /// </summary>
        public TenantUserPdpDataItemQueryBuilder() 
            : base(null, null)
        { }

        /// <summary>
        /// Three entries, one per method pair, shared statically by all instances.
        /// </summary>
        private readonly static GraphQlFieldMetadata[] AllFieldMetadata = 
		new GraphQlFieldMetadata[] { 
			new GraphQlFieldMetadata
			{ 
				Name = "Email",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "Access",
				IsComplex = true,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "AssignedProfiles",
				IsComplex = true,
				QueryBuilderType = typeof(AssignedProfileItemQueryBuilder)
			}};


	}
}
