/*
 * Builds the field selection for the CreateCompanyApiKeyResponse GraphQL type, made of four scalar
 * fields: TenantId, Name, Key and CompanyId. Each With method forwards its literal name, an
 * optional alias and a skip/include directive array to WithScalarField, and each Except method
 * forwards the same name to ExceptField. The static metadata array behind AllFields lists the four
 * names in method order. CreateTenantApiKeyResponseQueryBuilder declares the same four fields
 * under a different TypeName, so the two builders are not interchangeable.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CreateCompanyApiKeyResponseQueryBuilder : GraphQlQueryBuilder<CreateCompanyApiKeyResponseQueryBuilder>
    {
        public CreateCompanyApiKeyResponseQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TenantId", alias, new GraphQlDirective[] { skip, include });
        }

        public CreateCompanyApiKeyResponseQueryBuilder ExceptTenantId()
        {
            return ExceptField("TenantId");
        }

        public CreateCompanyApiKeyResponseQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        public CreateCompanyApiKeyResponseQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        /// <summary>
        /// Key is a plain scalar; its With and Except methods use the same string as its metadata
        /// entry.
        /// </summary>
        public CreateCompanyApiKeyResponseQueryBuilder WithKey(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Key", alias, new GraphQlDirective[] { skip, include });
        }

        public CreateCompanyApiKeyResponseQueryBuilder ExceptKey()
        {
            return ExceptField("Key");
        }

        public CreateCompanyApiKeyResponseQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include });
        }

        public CreateCompanyApiKeyResponseQueryBuilder ExceptCompanyId()
        {
            return ExceptField("CompanyId");
        }

        /// <summary>
        /// Passes null for both base constructor arguments; selection is built afterwards through
        /// the chained methods.
        /// </summary>
        public CreateCompanyApiKeyResponseQueryBuilder() : base(null, null) { }
        
        protected override string TypeName => "CreateCompanyApiKeyResponse";
        /// <summary>
        /// Shared static array of four scalar entries; none sets IsComplex, so no nested builder
        /// type is involved.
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
        /// <summary>
        /// Exposes the shared array directly through the read-only interface.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    }
}
