/*
 * Selects fields of the UpdateCheckedUserDataDateResponse GraphQL type. Its single scalar field,
 * Success, is added by WithSuccess with an optional alias and skip/include directives and removed
 * by ExceptSuccess.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class UpdateCheckedUserDataDateResponseQueryBuilder : GraphQlQueryBuilder<UpdateCheckedUserDataDateResponseQueryBuilder>
    {
        protected override string TypeName => "UpdateCheckedUserDataDateResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata{Name = "Success"},
        };

        public UpdateCheckedUserDataDateResponseQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Calling this twice passes the same name to WithScalarField twice; WithScalarField
            // decides how the repeat is handled.
            return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateCheckedUserDataDateResponseQueryBuilder ExceptSuccess()
        {
            return ExceptField("Success");
        }
    }

}
