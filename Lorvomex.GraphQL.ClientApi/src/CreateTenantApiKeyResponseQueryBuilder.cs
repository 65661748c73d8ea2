/*
 * Builds the field selection for the CreateTenantApiKeyResponse GraphQL type, which has four
 * scalar fields: TenantId, Name, Key and CompanyId. Every With method forwards its literal field
 * name, an optional alias and a two-slot skip/include array to WithScalarField. Every Except
 * method forwards the name alone to ExceptField. The static metadata array, exposed by AllFields,
 * lists the four names in method order. The field set is the same as in
 * CreateCompanyApiKeyResponseQueryBuilder, but TypeName differs.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CreateTenantApiKeyResponseQueryBuilder : GraphQlQueryBuilder<CreateTenantApiKeyResponseQueryBuilder>
    {
        public CreateTenantApiKeyResponseQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TenantId", alias, new GraphQlDirective[] { skip, include });
        }

        public CreateTenantApiKeyResponseQueryBuilder ExceptTenantId()
        {
            return ExceptField("TenantId");
        }

        public CreateTenantApiKeyResponseQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        public CreateTenantApiKeyResponseQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        /// <summary>
        /// Key follows the same scalar pattern as the other three fields, with no nested builder.
        /// </summary>
        public CreateTenantApiKeyResponseQueryBuilder WithKey(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Key", alias, new GraphQlDirective[] { skip, include });
        }

        public CreateTenantApiKeyResponseQueryBuilder ExceptKey()
        {
            return ExceptField("Key");
        }

        public CreateTenantApiKeyResponseQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include });
        }

        public CreateTenantApiKeyResponseQueryBuilder ExceptCompanyId()
        {
            return ExceptField("CompanyId");
        }

        /// <summary>
        /// Parameterless; null goes to both base constructor arguments.
        /// </summary>
        public CreateTenantApiKeyResponseQueryBuilder() : base(null, null) { }
        
        protected override string TypeName => "CreateTenantApiKeyResponse";
        /// <summary>
        /// Four scalar entries shared by all instances; names must match the strings in the With
        /// and Except methods.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata
            {
                Name = "TenantId",
            },
            new GraphQlFieldMetadata
            {
                Name = "Name",
            },
            new GraphQlFieldMetadata
            {
                Name = "Key",
            },
            new GraphQlFieldMetadata
            {
                Name = "CompanyId",
            },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    }
}
