/*
 * Builds field selections for the GraphQL type UploadInvoicesResultItem, which has two scalar
 * fields, FileName and errorMessage. A static table gives the base class the names. Each
 * With/Except pair passes one literal to the base and returns the builder typed as this class.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    // ReSharper disable All
    #pragma warning disable 162
    #pragma warning disable 219
    #pragma warning disable 414
    #pragma warning disable 168

    public class UploadInvoicesResultItemQueryBuilder : GraphQlQueryBuilder<UploadInvoicesResultItemQueryBuilder>
    {
        #region Constructors and Destructors
        /// <summary>
        /// Passes null for both base constructor arguments.
        /// </summary>
        public UploadInvoicesResultItemQueryBuilder()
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
                return "UploadInvoicesResultItem";
            }
        }

        /// <summary>
        /// The two names use different casings, PascalCase "FileName" and camelCase "errorMessage".
        /// Each must match the schema as written.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata { Name = "FileName" },
            new GraphQlFieldMetadata { Name = "errorMessage" }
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

        public UploadInvoicesResultItemQueryBuilder WithFileName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // For example, WithFileName("name") selects FileName under the alias "name". Omitted
            // directives stay null in the two-slot array.
            return WithScalarField("FileName", alias, new GraphQlDirective [] { skip, include });
        }

        public UploadInvoicesResultItemQueryBuilder ExceptFileName()
        {
            return ExceptField("FileName");
        }

        public UploadInvoicesResultItemQueryBuilder WithErrorMessage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The literal starts with a lowercase "e", even though the method name starts with an
            // uppercase "E".
            return WithScalarField("errorMessage", alias, new GraphQlDirective [] { skip, include });
        }

        public UploadInvoicesResultItemQueryBuilder ExceptErrorMessage()
        {
            return ExceptField("errorMessage");
        }

        #endregion
    }
}
