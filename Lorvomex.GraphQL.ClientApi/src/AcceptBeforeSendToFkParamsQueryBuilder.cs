/*
 * Builds field selections for the GraphQL type AcceptBeforeSendToFKParams, which has a single
 * scalar field, Scope. The class gives its generic base the type name and field table, and adds
 * one With/Except pair. Each method returns the base's result typed as this class, so calls can be
 * chained.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    // ReSharper disable All
    #pragma warning disable 162
    #pragma warning disable 219
    #pragma warning disable 414
    #pragma warning disable 168

    public class AcceptBeforeSendToFkParamsQueryBuilder : GraphQlQueryBuilder<AcceptBeforeSendToFkParamsQueryBuilder>
    {
        #region Constructors and Destructors
        public AcceptBeforeSendToFkParamsQueryBuilder()
            : base(null, null)
        {
            
        }

        #endregion
  
        #region Instance Properties
        protected override string TypeName
        {
            get
            {
                // The casing here is "FK", while the class name uses "Fk". GraphQL names are
                // case-sensitive, so this string must match the schema exactly as written.
                return "AcceptBeforeSendToFKParams";
            }
        }

        /// <summary>
        /// This is the only field entry. It has no IsComplex flag or builder type, so Scope is
        /// handled as a plain scalar.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata { Name = "Scope" }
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

        public AcceptBeforeSendToFkParamsQueryBuilder WithScope(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always holds two slots, skip first and include second. An
            // omitted directive stays null and is passed on as is.
            return WithScalarField("Scope", alias, new GraphQlDirective [] { skip, include });
        }

        public AcceptBeforeSendToFkParamsQueryBuilder ExceptScope()
        {
            return ExceptField("Scope");
        }

        #endregion
    }
}
