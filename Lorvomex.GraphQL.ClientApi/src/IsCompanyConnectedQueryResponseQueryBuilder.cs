using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class IsCompanyConnectedQueryResponseQueryBuilder : GraphQlQueryBuilder<IsCompanyConnectedQueryResponseQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "IsCompanyConnectedQueryResponse";
            }
        }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }
        public IsCompanyConnectedQueryResponseQueryBuilder WithIsConnected(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsConnected", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public IsCompanyConnectedQueryResponseQueryBuilder ExceptIsConnected()
		{
			return ExceptField("IsConnected");
		}

        public IsCompanyConnectedQueryResponseQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        /// <summary>
        /// Single scalar entry; AllFields exposes this static array to the base as the type's full
        /// field list.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "IsConnected",  },
        };

        #endregion
    }
}
