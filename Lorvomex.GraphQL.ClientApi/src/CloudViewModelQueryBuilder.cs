using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class CloudViewModelQueryBuilder : GraphQlQueryBuilder<CloudViewModelQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "CloudViewModel";
            }
        }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }
        public CloudViewModelQueryBuilder WithModules(CloudServiceViewModelQueryBuilder cloudServiceViewModelQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The field name here is lower-case "modules" while the method is WithModules; the
            // base receives the literal, not the method name.
            return WithObjectField("modules", alias, cloudServiceViewModelQueryBuilder, new GraphQlDirective[] { skip,include}, null);
        }

        public CloudViewModelQueryBuilder ExceptModules()
		{
			return ExceptField("modules");
		}

        public CloudViewModelQueryBuilder WithAppStreams(AppStreamModelQueryBuilder appStreamModelQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AppStreams", alias, appStreamModelQueryBuilder, new GraphQlDirective[] { skip,include}, null);
        }

        public CloudViewModelQueryBuilder ExceptAppStreams()
		{
			return ExceptField("AppStreams");
		}

        public CloudViewModelQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "modules", IsComplex = true, QueryBuilderType = typeof(CloudServiceViewModelQueryBuilder)},
        new GraphQlFieldMetadata { Name = "AppStreams", IsComplex = true, QueryBuilderType = typeof(AppStreamModelQueryBuilder)},
        };

        #endregion
    }
}
