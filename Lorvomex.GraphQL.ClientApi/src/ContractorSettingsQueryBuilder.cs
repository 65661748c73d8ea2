/*
 * Builds a GraphQL selection for the ContractorSettings type by chaining With and Except calls on
 * one builder. Four descriptive scalars and the Id and audit scalars go through WithScalarField.
 * Emails and Phones go through WithObjectField and each require a nested builder of its own type
 * to describe the sub-selection. Each With method passes its alias and a two-slot skip/include
 * directive array to the base builder, and each Except method drops a field by name. The static
 * metadata array names all eleven fields and records the nested builder types for the two complex
 * ones.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ContractorSettingsQueryBuilder : GraphQlQueryBuilder<ContractorSettingsQueryBuilder>
    {
        protected override string TypeName => "ContractorSettings";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Alias defaults to null and both directives to their default values, so a bare call
        /// WithCompanyId() passes just the field name plus two default directive slots.
        /// </summary>
        public ContractorSettingsQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] {skip, include});
        }

        public ContractorSettingsQueryBuilder ExceptCompanyId()
        {
            return ExceptField("CompanyId");
        }

        public ContractorSettingsQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("Identifier", alias, new GraphQlDirective[] {skip, include});
        }

        public ContractorSettingsQueryBuilder ExceptIdentifier()
        {
            return ExceptField("Identifier");
        }

        public ContractorSettingsQueryBuilder WithName(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] {skip, include});
        }

        public ContractorSettingsQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        public ContractorSettingsQueryBuilder WithSupplierType(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("SupplierType", alias, new GraphQlDirective[] {skip, include});
        }

        public ContractorSettingsQueryBuilder ExceptSupplierType()
        {
            return ExceptField("SupplierType");
        }

        /// <summary>
        /// The ContractorSettingsEmailQueryBuilder argument goes to WithObjectField with the name
        /// Emails, so the fields chosen on that builder describe what is selected inside Emails.
        /// </summary>
        public ContractorSettingsQueryBuilder WithEmails(ContractorSettingsEmailQueryBuilder contractorSettingsEmailQueryBuilder, string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithObjectField("Emails", alias, contractorSettingsEmailQueryBuilder, new GraphQlDirective[] {skip, include});
        }

        /// <summary>
        /// Removes Emails by name only, so no nested builder is needed to exclude it.
        /// </summary>
        public ContractorSettingsQueryBuilder ExceptEmails()
        {
            return ExceptField("Emails");
        }

        /// <summary>
        /// Same pattern as WithEmails, but for Phones with a ContractorSettingsPhoneQueryBuilder;
        /// static typing keeps the email builder from being passed here by mistake.
        /// </summary>
        public ContractorSettingsQueryBuilder WithPhones(ContractorSettingsPhoneQueryBuilder contractorSettingsPhoneQueryBuilder, string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithObjectField("Phones", alias, contractorSettingsPhoneQueryBuilder, new GraphQlDirective[] {skip, include});
        }

        public ContractorSettingsQueryBuilder ExceptPhones()
        {
            return ExceptField("Phones");
        }

        /// <summary>
        /// Id and the four audit fields below follow the same name, alias and directives pattern
        /// and appear with identical names in other builders of this namespace.
        /// </summary>
        public ContractorSettingsQueryBuilder WithId(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] {skip, include});
        }

        public ContractorSettingsQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public ContractorSettingsQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] {skip, include});
        }

        public ContractorSettingsQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public ContractorSettingsQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] {skip, include});
        }

        public ContractorSettingsQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public ContractorSettingsQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] {skip, include});
        }

        public ContractorSettingsQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public ContractorSettingsQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] {skip, include});
        }

        public ContractorSettingsQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Order follows the With methods. Only Emails and Phones are IsComplex, and each names the
        /// builder type its With method accepts, which keeps metadata and method signatures in
        /// step. A field renamed in a method string must be renamed here too.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "CompanyId" },
            new GraphQlFieldMetadata { Name = "Identifier" },
            new GraphQlFieldMetadata { Name = "Name" },
            new GraphQlFieldMetadata { Name = "SupplierType" },
            new GraphQlFieldMetadata { Name = "Emails", IsComplex = true, QueryBuilderType = typeof(ContractorSettingsEmailQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Phones", IsComplex = true, QueryBuilderType = typeof(ContractorSettingsPhoneQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "CreatedAt" },
            new GraphQlFieldMetadata { Name = "CreatedBy" },
            new GraphQlFieldMetadata { Name = "ModifiedAt" },
            new GraphQlFieldMetadata { Name = "ModifiedBy" },
        };
    }
}
