using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class TenantNipExistsQueryResponseQueryBuilder : GraphQlQueryBuilder<TenantNipExistsQueryResponseQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "TenantNipExistsQueryResponse";
            }
        }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }
        public TenantNipExistsQueryResponseQueryBuilder WithExists(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Exists", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public TenantNipExistsQueryResponseQueryBuilder ExceptExists()
		{
			return ExceptField("Exists");
		}

        /// <summary>
        /// Email can be selected alone or together with Exists; an include directive built with
        /// false leaves it out of the executed result.
        /// </summary>
        public TenantNipExistsQueryResponseQueryBuilder WithEmail(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Email", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public TenantNipExistsQueryResponseQueryBuilder ExceptEmail()
		{
			return ExceptField("Email");
		}

        public TenantNipExistsQueryResponseQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "Exists",  },
        new GraphQlFieldMetadata { Name = "Email",  },
        };

        #endregion
    }
}
