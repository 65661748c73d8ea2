using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class TrialRequestsResponseQueryBuilder : GraphQlQueryBuilder<TrialRequestsResponseQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "TrialRequestsResponse";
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
        /// The builder parameter type is TrailRequestViewModelQueryBuilder, the same type named in
        /// the metadata entry.
        /// </summary>
        public TrialRequestsResponseQueryBuilder WithItems(TrailRequestViewModelQueryBuilder trailRequestViewModelQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Items", alias, trailRequestViewModelQueryBuilder, new GraphQlDirective[] { skip,include}, null);
        }

        public TrialRequestsResponseQueryBuilder ExceptItems()
		{
			return ExceptField("Items");
		}

        public TrialRequestsResponseQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "Items", IsComplex = true, QueryBuilderType = typeof(TrailRequestViewModelQueryBuilder)},
        };

        #endregion
    }
}
