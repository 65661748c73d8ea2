/*
 * Builds the field selection for queries on the InvoiceDto type, on top of the generic
 * GraphQlQueryBuilder base. The base is parameterised with this class, so its calls come back
 * typed as InvoiceDtoQueryBuilder. Every instance shares one static table of 42 field entries
 * through AllFields. The table records each schema name, one deprecation flag, four complex flags
 * and three nested builder types. For each entry there is a With method and an Except method, and
 * the pairs appear in the same order as the table. With forwards the name, an optional alias and a
 * skip/include directive pair to WithScalarField, or for the three entries with a builder type to
 * WithObjectField along with the caller's nested builder, while Except passes only the name to
 * ExceptField, so callers chain calls on one instance, as in new
 * InvoiceDtoQueryBuilder().WithId().WithNumber().ExceptNumber().
 */
using Lorvomex.GraphQL.ClientApi;
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Typed selection builder for the InvoiceDto type; each With/Except pair adds or drops one
    /// field by its schema name, and every method returns this builder so calls can be chained.
    /// </summary>
    public partial class InvoiceDtoQueryBuilder : GraphQlQueryBuilder<InvoiceDtoQueryBuilder>
    {
        /// <summary>
        /// This name must match the type name the service uses for the selection to apply.
        /// </summary>
        protected override string TypeName => "InvoiceDto";

        /// <summary>
        /// Exposes the static metadata table, so every instance shares one list of selectable
        /// fields.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Names here must match the With/Except string literals exactly; a field missing from this
        /// table is not known to the base builder's all-fields handling.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "CompanyId" },
            new GraphQlFieldMetadata { Name = "Number" },
            new GraphQlFieldMetadata { Name = "DocumentType" },
            new GraphQlFieldMetadata { Name = "DateOfIssue" },
            new GraphQlFieldMetadata { Name = "DestinationSystem" },
            new GraphQlFieldMetadata { Name = "FileName" },
            new GraphQlFieldMetadata { Name = "InvoiceBound" },
            new GraphQlFieldMetadata { Name = "IssuerName" },
            new GraphQlFieldMetadata { Name = "IssuerNip" },
            new GraphQlFieldMetadata { Name = "RecipientName" },
            new GraphQlFieldMetadata { Name = "RecipientNip" },
            new GraphQlFieldMetadata { Name = "GrossValue" },
            new GraphQlFieldMetadata { Name = "NetValue" },
            new GraphQlFieldMetadata { Name = "VatValue" },
            new GraphQlFieldMetadata { Name = "KsefDate" },
            new GraphQlFieldMetadata { Name = "KsefNumber" },
            new GraphQlFieldMetadata { Name = "Downloaded", IsDeprecated = true },
            new GraphQlFieldMetadata { Name = "DownloadedBit" },
            new GraphQlFieldMetadata { Name = "KSeFStatus" },
            new GraphQlFieldMetadata { Name = "KSeFStatusErrorDescription" },
            new GraphQlFieldMetadata { Name = "InvoicePostingStatus" },
            new GraphQlFieldMetadata { Name = "IsDecreeAccepted" },
            new GraphQlFieldMetadata { Name = "AttachmentsCount" },
            new GraphQlFieldMetadata { Name = "RegistrationNumber" },
            new GraphQlFieldMetadata { Name = "CanDownloadUpo" },
            new GraphQlFieldMetadata { Name = "SchemaVersion" },
            new GraphQlFieldMetadata { Name = "WhiteListStatus", IsComplex = true, QueryBuilderType = typeof(WhiteListStatusDtoModelQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Currency" },
            new GraphQlFieldMetadata { Name = "SelfInvoicing" },
            new GraphQlFieldMetadata { Name = "Contractor", IsComplex = true, QueryBuilderType = typeof(ContractorDtoModelQueryBuilder) },
            new GraphQlFieldMetadata { Name = "AttachmentShares", IsComplex = true, QueryBuilderType = typeof(AttachmentShareDtoQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Tags", IsComplex = true },
            new GraphQlFieldMetadata { Name = "Mode" },
            new GraphQlFieldMetadata { Name = "ThirdSubjectRole" },
            new GraphQlFieldMetadata { Name = "ThirdSubjectOtherRoleDescription" },
            new GraphQlFieldMetadata { Name = "KSeFAuthUser" },
            new GraphQlFieldMetadata { Name = "Owner" },
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "CreatedAt" },
            new GraphQlFieldMetadata { Name = "CreatedBy" },
            new GraphQlFieldMetadata { Name = "ModifiedAt" },
            new GraphQlFieldMetadata { Name = "ModifiedBy" },
        };

        /// <summary>
        /// The optional parameters default to null and are forwarded unchanged, so
        /// WithCompanyId("company") sends WithScalarField("CompanyId", "company", { null, null }),
        /// and WithCompanyId() differs only in a null alias. The alias is not checked here, so how
        /// a null or unusual alias is treated is decided by the base.
        /// </summary>
        public InvoiceDtoQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The skip and include directives are passed as a two-element array even when both are
            // null, so the base builder receives null entries when a caller omits them.
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Takes no alias or directives. The name string is the only thing handed to the base,
        /// whatever alias or directives were given when the field was selected.
        /// </summary>
        public InvoiceDtoQueryBuilder ExceptCompanyId()
        {
            // Removes the field by its schema name; the name must match the one used in the table
            // above.
            return ExceptField("CompanyId");
        }

        /// <summary>
        /// Same shape as WithCompanyId. Each call builds a fresh two-element directive array, so no
        /// array instance is shared between two selections made on this builder.
        /// </summary>
        public InvoiceDtoQueryBuilder WithNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Number", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Pairs with WithNumber. The name is passed through without any check here, so the effect
        /// of excluding a field that was never selected is decided by ExceptField alone.
        /// </summary>
        public InvoiceDtoQueryBuilder ExceptNumber()
        {
            return ExceptField("Number");
        }

        /// <summary>
        /// An alias renames only the key under which the result comes back, as GraphQL aliases do.
        /// WithDocumentType("docType") still asks the service for DocumentType, sent as
        /// WithScalarField("DocumentType", "docType", { null, null }).
        /// </summary>
        public InvoiceDtoQueryBuilder WithDocumentType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DocumentType", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptDocumentType()
        {
            return ExceptField("DocumentType");
        }

        /// <summary>
        /// Slot order in the array is fixed as skip then include. Passing only a SkipDirective
        /// gives { skip, null }, passing only an IncludeDirective gives { null, include }, and
        /// passing both fills both slots.
        /// </summary>
        public InvoiceDtoQueryBuilder WithDateOfIssue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DateOfIssue", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptDateOfIssue()
        {
            return ExceptField("DateOfIssue");
        }

        /// <summary>
        /// DestinationSystem follows the plain scalar pattern. Only the name string crosses to the
        /// base, so nothing here fixes the type of the returned value.
        /// </summary>
        public InvoiceDtoQueryBuilder WithDestinationSystem(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DestinationSystem", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptDestinationSystem()
        {
            return ExceptField("DestinationSystem");
        }

        public InvoiceDtoQueryBuilder WithFileName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FileName", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptFileName()
        {
            return ExceptField("FileName");
        }

        public InvoiceDtoQueryBuilder WithInvoiceBound(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("InvoiceBound", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptInvoiceBound()
        {
            return ExceptField("InvoiceBound");
        }

        public InvoiceDtoQueryBuilder WithIssuerName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IssuerName", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptIssuerName()
        {
            return ExceptField("IssuerName");
        }

        /// <summary>
        /// IssuerNip and RecipientNip are separate entries with separate literals, so a query
        /// needing both parties' values must call both With methods.
        /// </summary>
        public InvoiceDtoQueryBuilder WithIssuerNip(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IssuerNip", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptIssuerNip()
        {
            return ExceptField("IssuerNip");
        }

        public InvoiceDtoQueryBuilder WithRecipientName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RecipientName", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptRecipientName()
        {
            return ExceptField("RecipientName");
        }

        public InvoiceDtoQueryBuilder WithRecipientNip(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RecipientNip", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptRecipientNip()
        {
            return ExceptField("RecipientNip");
        }

        /// <summary>
        /// GrossValue, NetValue and VatValue are three independent entries. Selecting one adds only
        /// that name, so each value wanted in the result needs its own call, and each call can
        /// carry its own alias and directives.
        /// </summary>
        public InvoiceDtoQueryBuilder WithGrossValue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("GrossValue", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptGrossValue()
        {
            return ExceptField("GrossValue");
        }

        public InvoiceDtoQueryBuilder WithNetValue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NetValue", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptNetValue()
        {
            return ExceptField("NetValue");
        }

        public InvoiceDtoQueryBuilder WithVatValue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("VatValue", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptVatValue()
        {
            return ExceptField("VatValue");
        }

        /// <summary>
        /// The literal keeps the casing "KsefDate" from the table, while the status fields further
        /// down are spelled "KSeFStatus". When editing, copy each name exactly as the table writes
        /// it rather than normalising the casing.
        /// </summary>
        public InvoiceDtoQueryBuilder WithKsefDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KsefDate", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptKsefDate()
        {
            return ExceptField("KsefDate");
        }

        /// <summary>
        /// Same casing as KsefDate, with a lower-case "sef". This differs from the KSeF prefix used
        /// by KSeFStatus, KSeFStatusErrorDescription and KSeFAuthUser.
        /// </summary>
        public InvoiceDtoQueryBuilder WithKsefNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KsefNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptKsefNumber()
        {
            return ExceptField("KsefNumber");
        }

        /// <summary>
        /// Downloaded is flagged IsDeprecated in the metadata table and marked Obsolete here;
        /// DownloadedBit is the listed replacement, so new queries should select that field.
        /// </summary>
        [Obsolete("Zastąpione przez pole DownloadedBit")]
        public InvoiceDtoQueryBuilder WithDownloaded(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Any call site of WithDownloaded draws the compiler's obsolete warning. The request
            // itself is built exactly like any other scalar field, so the field is still sent
            // whenever a caller selects it.
            return WithScalarField("Downloaded", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Left without the Obsolete attribute, so callers can still exclude the deprecated field
        /// without a compiler warning.
        /// </summary>
        public InvoiceDtoQueryBuilder ExceptDownloaded()
        {
            return ExceptField("Downloaded");
        }

        /// <summary>
        /// Downloaded and DownloadedBit are separate table entries reached by separate calls, so a
        /// query can select either one or both of them.
        /// </summary>
        public InvoiceDtoQueryBuilder WithDownloadedBit(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DownloadedBit", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptDownloadedBit()
        {
            return ExceptField("DownloadedBit");
        }

        /// <summary>
        /// The literal uses the KSeF casing from the table. KSeFStatus and
        /// KSeFStatusErrorDescription are independent entries, so selecting the status does not
        /// bring its error description with it.
        /// </summary>
        public InvoiceDtoQueryBuilder WithKSeFStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KSeFStatus", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptKSeFStatus()
        {
            return ExceptField("KSeFStatus");
        }

        public InvoiceDtoQueryBuilder WithKSeFStatusErrorDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KSeFStatusErrorDescription", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptKSeFStatusErrorDescription()
        {
            return ExceptField("KSeFStatusErrorDescription");
        }

        public InvoiceDtoQueryBuilder WithInvoicePostingStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("InvoicePostingStatus", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptInvoicePostingStatus()
        {
            return ExceptField("InvoicePostingStatus");
        }

        public InvoiceDtoQueryBuilder WithIsDecreeAccepted(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsDecreeAccepted", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptIsDecreeAccepted()
        {
            return ExceptField("IsDecreeAccepted");
        }

        /// <summary>
        /// AttachmentsCount is a scalar entry separate from the complex AttachmentShares field. The
        /// count can therefore be fetched without building a nested AttachmentShareDtoQueryBuilder.
        /// </summary>
        public InvoiceDtoQueryBuilder WithAttachmentsCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AttachmentsCount", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptAttachmentsCount()
        {
            return ExceptField("AttachmentsCount");
        }

        public InvoiceDtoQueryBuilder WithRegistrationNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RegistrationNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptRegistrationNumber()
        {
            return ExceptField("RegistrationNumber");
        }

        public InvoiceDtoQueryBuilder WithCanDownloadUpo(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CanDownloadUpo", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptCanDownloadUpo()
        {
            return ExceptField("CanDownloadUpo");
        }

        public InvoiceDtoQueryBuilder WithSchemaVersion(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SchemaVersion", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptSchemaVersion()
        {
            return ExceptField("SchemaVersion");
        }

        /// <summary>
        /// The nested builder is the one required parameter and comes before the optional alias and
        /// directives. It is handed straight to WithObjectField, so what happens with a null
        /// builder is decided in the base.
        /// </summary>
        public InvoiceDtoQueryBuilder WithWhiteListStatus(WhiteListStatusDtoModelQueryBuilder whiteListStatusDtoModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Complex field: the caller's nested builder decides which sub-fields of
            // WhiteListStatus are fetched, and its type matches QueryBuilderType in the table.
            return WithObjectField("WhiteListStatus", alias, whiteListStatusDtoModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excluding a complex field needs only its name. The nested builder given to
        /// WithWhiteListStatus is not passed again.
        /// </summary>
        public InvoiceDtoQueryBuilder ExceptWhiteListStatus()
        {
            return ExceptField("WhiteListStatus");
        }

        public InvoiceDtoQueryBuilder WithCurrency(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Currency", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Currency is selected apart from the value fields. A query that reads GrossValue
        /// alongside its currency must call both WithGrossValue and WithCurrency.
        /// </summary>
        public InvoiceDtoQueryBuilder ExceptCurrency()
        {
            return ExceptField("Currency");
        }

        public InvoiceDtoQueryBuilder WithSelfInvoicing(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SelfInvoicing", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptSelfInvoicing()
        {
            return ExceptField("SelfInvoicing");
        }

        /// <summary>
        /// Same parameter layout as WithWhiteListStatus: the nested builder first, then the alias
        /// and the skip/include pair. All are forwarded to WithObjectField with the name
        /// "Contractor".
        /// </summary>
        public InvoiceDtoQueryBuilder WithContractor(ContractorDtoModelQueryBuilder contractorDtoModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Nested Contractor selection comes from the passed builder, which must be a
            // ContractorDtoModelQueryBuilder as listed in the metadata.
            return WithObjectField("Contractor", alias, contractorDtoModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptContractor()
        {
            return ExceptField("Contractor");
        }

        /// <summary>
        /// The parameter is typed AttachmentShareDtoQueryBuilder rather than a base type. The
        /// compiler therefore rejects a builder for any other type before the query is built.
        /// </summary>
        public InvoiceDtoQueryBuilder WithAttachmentShares(AttachmentShareDtoQueryBuilder attachmentShareDtoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // AttachmentShares is selected through the passed AttachmentShareDtoQueryBuilder,
            // matching its QueryBuilderType entry.
            return WithObjectField("AttachmentShares", alias, attachmentShareDtoQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptAttachmentShares()
        {
            return ExceptField("AttachmentShares");
        }

        /// <summary>
        /// Tags is marked IsComplex in the table but has no QueryBuilderType, so it is requested
        /// through the scalar path with no sub-selection.
        /// </summary>
        public InvoiceDtoQueryBuilder WithTags(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Tags", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Tags is removed by name exactly as the scalar fields are, which matches how WithTags
        /// adds it through WithScalarField.
        /// </summary>
        public InvoiceDtoQueryBuilder ExceptTags()
        {
            return ExceptField("Tags");
        }

        public InvoiceDtoQueryBuilder WithMode(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Mode", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptMode()
        {
            return ExceptField("Mode");
        }

        /// <summary>
        /// ThirdSubjectRole and ThirdSubjectOtherRoleDescription are independent scalar entries. A
        /// query wanting the description text must select it separately from the role.
        /// </summary>
        public InvoiceDtoQueryBuilder WithThirdSubjectRole(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ThirdSubjectRole", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptThirdSubjectRole()
        {
            return ExceptField("ThirdSubjectRole");
        }

        public InvoiceDtoQueryBuilder WithThirdSubjectOtherRoleDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ThirdSubjectOtherRoleDescription", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptThirdSubjectOtherRoleDescription()
        {
            return ExceptField("ThirdSubjectOtherRoleDescription");
        }

        /// <summary>
        /// Uses the KSeF casing of the table entry. A literal spelled "KsefAuthUser" would be a
        /// different string and would not match that entry.
        /// </summary>
        public InvoiceDtoQueryBuilder WithKSeFAuthUser(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KSeFAuthUser", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptKSeFAuthUser()
        {
            return ExceptField("KSeFAuthUser");
        }

        public InvoiceDtoQueryBuilder WithOwner(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Owner", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptOwner()
        {
            return ExceptField("Owner");
        }

        /// <summary>
        /// Id and the audit fields below are plain scalars with no special handling.
        /// </summary>
        public InvoiceDtoQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        /// <summary>
        /// CreatedAt, CreatedBy, ModifiedAt and ModifiedBy each map to their own table entry. Audit
        /// data is selected field by field, so the full set takes four calls.
        /// </summary>
        public InvoiceDtoQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public InvoiceDtoQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public InvoiceDtoQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        /// <summary>
        /// Last pair in table order. A field added to AllFieldMetadata gets its With/Except pair at
        /// the matching position, using the same literal in the table entry and in both methods.
        /// </summary>
        public InvoiceDtoQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDtoQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }


        /// <summary>
        /// Parameterless constructor that only forwards to the base builder.
        /// </summary>
        public InvoiceDtoQueryBuilder() : base()
        {
        }
    }
}
