using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class CompanyExistsQueryResponseQueryBuilder : GraphQlQueryBuilder<CompanyExistsQueryResponseQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "CompanyExistsQueryResponse";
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
        /// An alias, if given, is handed to the base unchanged; skip and include both default to
        /// null.
        /// </summary>
        public CompanyExistsQueryResponseQueryBuilder WithExists(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Exists", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public CompanyExistsQueryResponseQueryBuilder ExceptExists()
		{
			return ExceptField("Exists");
		}

        public CompanyExistsQueryResponseQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "Exists",  },
        };

        #endregion
    }
}
