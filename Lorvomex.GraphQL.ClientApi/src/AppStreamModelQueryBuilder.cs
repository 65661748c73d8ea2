using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class AppStreamModelQueryBuilder : GraphQlQueryBuilder<AppStreamModelQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "AppStreamModel";
            }
        }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }
        /// <summary>
        /// Only scalar fields exist on this type, so the base receives no child builder. An alias,
        /// when given, is passed unchanged, and skip and include are packed into a new two-element
        /// array on each call, so a null directive still occupies its slot.
        /// </summary>
        public AppStreamModelQueryBuilder WithApplicationType(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ApplicationType", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public AppStreamModelQueryBuilder ExceptApplicationType()
		{
			return ExceptField("ApplicationType");
		}

        public AppStreamModelQueryBuilder WithProvisioningStatus(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ProvisioningStatus", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public AppStreamModelQueryBuilder ExceptProvisioningStatus()
		{
			return ExceptField("ProvisioningStatus");
		}

        public AppStreamModelQueryBuilder WithLicenseStatus(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("LicenseStatus", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public AppStreamModelQueryBuilder ExceptLicenseStatus()
		{
			return ExceptField("LicenseStatus");
		}

        public AppStreamModelQueryBuilder WithLicenseType(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("LicenseType", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public AppStreamModelQueryBuilder ExceptLicenseType()
		{
			return ExceptField("LicenseType");
		}

        /// <summary>
        /// Like the other fields here, ExpiredDate is requested as a scalar with no field
        /// arguments, so only the alias and directives can vary.
        /// </summary>
        public AppStreamModelQueryBuilder WithExpiredDate(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ExpiredDate", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public AppStreamModelQueryBuilder ExceptExpiredDate()
		{
			return ExceptField("ExpiredDate");
		}

        public AppStreamModelQueryBuilder WithShopUrl(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ShopUrl", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public AppStreamModelQueryBuilder ExceptShopUrl()
		{
			return ExceptField("ShopUrl");
		}

        /// <summary>
        /// Parameterless construction passes null for both base arguments; the instance is then
        /// shaped only through the chained With and Except calls.
        /// </summary>
        public AppStreamModelQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        /// <summary>
        /// Entries follow the declaration order of the With methods, and each entry sets only Name.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "ApplicationType",  },
        new GraphQlFieldMetadata { Name = "ProvisioningStatus",  },
        new GraphQlFieldMetadata { Name = "LicenseStatus",  },
        new GraphQlFieldMetadata { Name = "LicenseType",  },
        new GraphQlFieldMetadata { Name = "ExpiredDate",  },
        new GraphQlFieldMetadata { Name = "ShopUrl",  },
        };

        #endregion
    }
}
