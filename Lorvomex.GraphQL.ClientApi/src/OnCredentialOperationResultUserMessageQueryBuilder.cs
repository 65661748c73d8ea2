/*
 * Builds field selections for the GraphQL type OnCredentialOperationResultUserMessage, which has
 * five scalar fields. The type name and a static metadata table go to the generic base. Each field
 * gets a With method, which passes the camelCase name, an optional alias and two optional
 * directives to WithScalarField, and an Except method, which passes the name to ExceptField. Both
 * return the builder typed as this class for chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    // ReSharper disable All
    #pragma warning disable 162
    #pragma warning disable 219
    #pragma warning disable 414
    #pragma warning disable 168

    public class OnCredentialOperationResultUserMessageQueryBuilder : GraphQlQueryBuilder<OnCredentialOperationResultUserMessageQueryBuilder>
    {
        #region Constructors and Destructors
        /// <summary>
        /// Both base arguments are null. The constructor itself has no logic.
        /// </summary>
        public OnCredentialOperationResultUserMessageQueryBuilder()
            : base(null, null)
        {
            
        }

        #endregion
  
        #region Instance Properties
        protected override string TypeName
        {
            get
            {
                // This must match the schema's type name exactly.
                return "OnCredentialOperationResultUserMessage";
            }
        }

        /// <summary>
        /// There are five scalar entries, none marked IsComplex. The names are camelCase and must
        /// stay in step with the literals in the methods below.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata { Name = "referenceNumber" },
            new GraphQlFieldMetadata { Name = "requestType" },
            new GraphQlFieldMetadata { Name = "success" },
            new GraphQlFieldMetadata { Name = "status" },
            new GraphQlFieldMetadata { Name = "description" }
        };

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        #endregion
        #region Methods

        public OnCredentialOperationResultUserMessageQueryBuilder WithReferenceNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // For example, WithReferenceNumber("ref") requests referenceNumber under the alias
            // "ref". With no arguments, the alias is null and both directive slots are null.
            return WithScalarField("referenceNumber", alias, new GraphQlDirective [] { skip, include });
        }

        public OnCredentialOperationResultUserMessageQueryBuilder ExceptReferenceNumber()
        {
            return ExceptField("referenceNumber");
        }

        public OnCredentialOperationResultUserMessageQueryBuilder WithRequestType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("requestType", alias, new GraphQlDirective [] { skip, include });
        }

        public OnCredentialOperationResultUserMessageQueryBuilder ExceptRequestType()
        {
            return ExceptField("requestType");
        }

        public OnCredentialOperationResultUserMessageQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The success field is selected the same way as the other scalars; nothing here treats
            // its type differently.
            return WithScalarField("success", alias, new GraphQlDirective [] { skip, include });
        }

        public OnCredentialOperationResultUserMessageQueryBuilder ExceptSuccess()
        {
            return ExceptField("success");
        }

        public OnCredentialOperationResultUserMessageQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("status", alias, new GraphQlDirective [] { skip, include });
        }

        public OnCredentialOperationResultUserMessageQueryBuilder ExceptStatus()
        {
            return ExceptField("status");
        }

        public OnCredentialOperationResultUserMessageQueryBuilder WithDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Skip and include are placed in a two-slot array in that order. Either may be null.
            return WithScalarField("description", alias, new GraphQlDirective [] { skip, include });
        }

        public OnCredentialOperationResultUserMessageQueryBuilder ExceptDescription()
        {
            // This literal must stay identical to the one in WithDescription.
            return ExceptField("description");
        }

        #endregion
    }
}
