/*
 * Builds field selections for the GraphQL type PositionDetailsResponse, which has eight scalar
 * fields, from Id through IsRound. A static table lists the names for the base class. Each field
 * has a With/Except pair that passes its PascalCase literal to WithScalarField or ExceptField and
 * returns the builder typed as this class. This lets calls chain, for example new
 * PositionDetailsResponseQueryBuilder().WithId().WithName().WithValue().
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    // ReSharper disable All
    #pragma warning disable 162
    #pragma warning disable 219
    #pragma warning disable 414
    #pragma warning disable 168

    public class PositionDetailsResponseQueryBuilder : GraphQlQueryBuilder<PositionDetailsResponseQueryBuilder>
    {
        #region Constructors and Destructors
        /// <summary>
        /// Passes null for both base constructor parameters and does nothing else.
        /// </summary>
        public PositionDetailsResponseQueryBuilder()
            : base(null, null)
        {
            
        }

        #endregion
  
        #region Instance Properties
        protected override string TypeName
        {
            get
            {
                // This is the schema type name. GraphQL treats it case-sensitively.
                return "PositionDetailsResponse";
            }
        }

        /// <summary>
        /// The static read-only array is shared by all instances and returned directly by
        /// AllFields. All eight entries are scalar, and each name must match a literal used below.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "InvoicePositionId" },
            new GraphQlFieldMetadata { Name = "Name" },
            new GraphQlFieldMetadata { Name = "Value" },
            new GraphQlFieldMetadata { Name = "CanEditVehicles" },
            new GraphQlFieldMetadata { Name = "IsRuleCategory" },
            new GraphQlFieldMetadata { Name = "VehicleId" },
            new GraphQlFieldMetadata { Name = "IsRound" }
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

        public PositionDetailsResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Directives go into a fixed two-slot array, skip then include. Omitted ones are null.
            return WithScalarField("Id", alias, new GraphQlDirective [] { skip, include });
        }

        public PositionDetailsResponseQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public PositionDetailsResponseQueryBuilder WithInvoicePositionId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // This maps to InvoicePositionId, a separate field from Id. Selecting one does not
            // select the other.
            return WithScalarField("InvoicePositionId", alias, new GraphQlDirective [] { skip, include });
        }

        public PositionDetailsResponseQueryBuilder ExceptInvoicePositionId()
        {
            return ExceptField("InvoicePositionId");
        }

        public PositionDetailsResponseQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective [] { skip, include });
        }

        public PositionDetailsResponseQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        public PositionDetailsResponseQueryBuilder WithValue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The alias lets the caller rename the field in the request. For example,
            // WithValue("amount") selects Value under the name "amount".
            return WithScalarField("Value", alias, new GraphQlDirective [] { skip, include });
        }

        public PositionDetailsResponseQueryBuilder ExceptValue()
        {
            return ExceptField("Value");
        }

        public PositionDetailsResponseQueryBuilder WithCanEditVehicles(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Boolean-looking names such as CanEditVehicles are still selected through
            // WithScalarField, the same way as the other fields.
            return WithScalarField("CanEditVehicles", alias, new GraphQlDirective [] { skip, include });
        }

        public PositionDetailsResponseQueryBuilder ExceptCanEditVehicles()
        {
            return ExceptField("CanEditVehicles");
        }

        public PositionDetailsResponseQueryBuilder WithIsRuleCategory(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsRuleCategory", alias, new GraphQlDirective [] { skip, include });
        }

        public PositionDetailsResponseQueryBuilder ExceptIsRuleCategory()
        {
            return ExceptField("IsRuleCategory");
        }

        public PositionDetailsResponseQueryBuilder WithVehicleId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // VehicleId is selected as a plain scalar. The field table declares no nested builder
            // for it.
            return WithScalarField("VehicleId", alias, new GraphQlDirective [] { skip, include });
        }

        public PositionDetailsResponseQueryBuilder ExceptVehicleId()
        {
            return ExceptField("VehicleId");
        }

        public PositionDetailsResponseQueryBuilder WithIsRound(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsRound", alias, new GraphQlDirective [] { skip, include });
        }

        public PositionDetailsResponseQueryBuilder ExceptIsRound()
        {
            // This literal must match both WithIsRound and the table entry, because a typo would
            // name a field the schema does not have.
            return ExceptField("IsRound");
        }

        #endregion
    }
}
