using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class CloudApplicationModelQueryBuilder : GraphQlQueryBuilder<CloudApplicationModelQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "CloudApplicationModel";
            }
        }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }
        public CloudApplicationModelQueryBuilder WithApplications(CloudApplicationServiceModelQueryBuilder cloudApplicationServiceModelQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("applications", alias, cloudApplicationServiceModelQueryBuilder, new GraphQlDirective[] { skip,include}, null);
        }

        public CloudApplicationModelQueryBuilder ExceptApplications()
		{
			return ExceptField("applications");
		}

        public CloudApplicationModelQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        /// <summary>
        /// One complex entry; its QueryBuilderType names the builder that WithApplications accepts.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "applications", IsComplex = true, QueryBuilderType = typeof(CloudApplicationServiceModelQueryBuilder)},
        };

        #endregion
    }
}
