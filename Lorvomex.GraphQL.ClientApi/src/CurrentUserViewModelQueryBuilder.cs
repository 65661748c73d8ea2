using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class CurrentUserViewModelQueryBuilder : GraphQlQueryBuilder<CurrentUserViewModelQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "CurrentUserViewModel";
            }
        }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }
        public CurrentUserViewModelQueryBuilder WithEmail(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Email", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public CurrentUserViewModelQueryBuilder ExceptEmail()
		{
			return ExceptField("Email");
		}

        public CurrentUserViewModelQueryBuilder WithEnvironmentId(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("EnvironmentId", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public CurrentUserViewModelQueryBuilder ExceptEnvironmentId()
		{
			return ExceptField("EnvironmentId");
		}

        /// <summary>
        /// TenantAssignments takes a TenantAssignmentQueryModelQueryBuilder. The caller builds that
        /// child first and passes it in, and its selection becomes the body of this field.
        /// </summary>
        public CurrentUserViewModelQueryBuilder WithTenantAssignments(TenantAssignmentQueryModelQueryBuilder tenantAssignmentQueryModelQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("TenantAssignments", alias, tenantAssignmentQueryModelQueryBuilder, new GraphQlDirective[] { skip,include}, null);
        }

        public CurrentUserViewModelQueryBuilder ExceptTenantAssignments()
		{
			return ExceptField("TenantAssignments");
		}

        /// <summary>
        /// Example chain: new CurrentUserViewModelQueryBuilder().WithEmail().WithUserPhoto(new
        /// CurrentUserPhotoResponseQueryBuilder().WithImageUrl()) selects Email, plus UserPhoto
        /// with ImageUrl inside it.
        /// </summary>
        public CurrentUserViewModelQueryBuilder WithUserPhoto(CurrentUserPhotoResponseQueryBuilder currentUserPhotoResponseQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("UserPhoto", alias, currentUserPhotoResponseQueryBuilder, new GraphQlDirective[] { skip,include}, null);
        }

        public CurrentUserViewModelQueryBuilder ExceptUserPhoto()
		{
			return ExceptField("UserPhoto");
		}

        public CurrentUserViewModelQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "Email",  },
        new GraphQlFieldMetadata { Name = "EnvironmentId",  },
        new GraphQlFieldMetadata { Name = "TenantAssignments", IsComplex = true, QueryBuilderType = typeof(TenantAssignmentQueryModelQueryBuilder)},
        new GraphQlFieldMetadata { Name = "UserPhoto", IsComplex = true, QueryBuilderType = typeof(CurrentUserPhotoResponseQueryBuilder)},
        };

        #endregion
    }
}
