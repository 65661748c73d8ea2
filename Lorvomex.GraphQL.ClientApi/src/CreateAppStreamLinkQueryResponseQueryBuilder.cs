using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class CreateAppStreamLinkQueryResponseQueryBuilder : GraphQlQueryBuilder<CreateAppStreamLinkQueryResponseQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "CreateAppStreamLinkQueryResponse";
            }
        }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }
        public CreateAppStreamLinkQueryResponseQueryBuilder WithStreamingUrl(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("StreamingUrl", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public CreateAppStreamLinkQueryResponseQueryBuilder ExceptStreamingUrl()
		{
			return ExceptField("StreamingUrl");
		}

        public CreateAppStreamLinkQueryResponseQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        /// <summary>
        /// Static and shared by all instances; AllFields returns this same array each time.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "StreamingUrl",  },
        };

        #endregion
    }
}
