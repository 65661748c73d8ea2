/*
 * Builds selections for the AdminRequestTrialResponse GraphQL type, whose one field is the scalar
 * Success. WithSuccess sends that name, the optional alias and an array of the skip and include
 * directives, either of which may be null, to WithScalarField. ExceptSuccess sends the name to
 * ExceptField. AllFields lists the one field.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AdminRequestTrialResponseQueryBuilder : GraphQlQueryBuilder<AdminRequestTrialResponseQueryBuilder>
    {
        public AdminRequestTrialResponseQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include });
        }

        public AdminRequestTrialResponseQueryBuilder ExceptSuccess()
        {
            return ExceptField("Success");
        }

        public AdminRequestTrialResponseQueryBuilder() : base(null, null) { }
        
        protected override string TypeName => "AdminRequestTrialResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata
            {
                Name = "Success",
            },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    }
}
