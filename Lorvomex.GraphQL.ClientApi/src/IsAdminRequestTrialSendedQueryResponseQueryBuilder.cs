using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class IsAdminRequestTrialSendedQueryResponseQueryBuilder : GraphQlQueryBuilder<IsAdminRequestTrialSendedQueryResponseQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "IsAdminRequestTrialSendedQueryResponse";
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
        /// Both directives default to null, and each call allocates a fresh two-element array that
        /// holds them in skip, include order.
        /// </summary>
        public IsAdminRequestTrialSendedQueryResponseQueryBuilder WithSuccess(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Success", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public IsAdminRequestTrialSendedQueryResponseQueryBuilder ExceptSuccess()
		{
			return ExceptField("Success");
		}

        public IsAdminRequestTrialSendedQueryResponseQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "Success",  },
        };

        #endregion
    }
}
