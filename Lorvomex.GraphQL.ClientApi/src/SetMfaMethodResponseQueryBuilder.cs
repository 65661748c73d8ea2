/*
 * Selects fields of the SetMfaMethodResponse GraphQL type, which lists two scalar fields, Method
 * and PhoneNumber. Each field has a With method, which adds it with an optional alias and
 * skip/include directives, and an Except method, which removes it by name. Every method returns
 * this builder type, so selections can be chained.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class SetMfaMethodResponseQueryBuilder : GraphQlQueryBuilder<SetMfaMethodResponseQueryBuilder>
    {
        protected override string TypeName => "SetMfaMethodResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// Both entries are plain scalars, so neither sets IsComplex or QueryBuilderType.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata{Name = "Method"},
            new GraphQlFieldMetadata{Name = "PhoneNumber"},
        };

        /// <summary>
        /// MfaMethod
        /// </summary>
        public SetMfaMethodResponseQueryBuilder WithMethod(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // A GraphQL alias renames the field in the response. When an alias is given, a caller
            // reading the result must look for the alias instead of "Method".
            return WithScalarField("Method", alias, new GraphQlDirective[] { skip, include });
        }

        public SetMfaMethodResponseQueryBuilder ExceptMethod()
        {
            return ExceptField("Method");
        }

        /// <summary>
        /// MFA Default Phone Number
        /// </summary>
        public SetMfaMethodResponseQueryBuilder WithPhoneNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Called with no arguments, this passes a null alias and the directive array { null,
            // null }.
            return WithScalarField("PhoneNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public SetMfaMethodResponseQueryBuilder ExceptPhoneNumber()
        {
            return ExceptField("PhoneNumber");
        }
    }

}
