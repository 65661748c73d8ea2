/*
 * Selects fields of the GraphQL type Invoice, which has forty-eight fields: forty-five scalars and
 * three nested objects, AttachmentShare, InvoiceTags and ContractorSettings. Each field has a With
 * method and an Except method, declared in the same order as the static metadata array. Scalar
 * With methods pass the field name, an optional alias and a skip/include pair to the generic
 * base's WithScalarField. The three object With methods also take a child builder of the type
 * named in that field's metadata and pass it through WithObjectField. Except methods pass only the
 * name, and every method returns InvoiceQueryBuilder so calls chain.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    public class InvoiceQueryBuilder : GraphQlQueryBuilder<InvoiceQueryBuilder>
    {
        protected override string TypeName
        {
            // This is the override the base requires; it is a fixed literal, so renaming the class
            // leaves the type name unchanged.
            get { return "Invoice"; }
        }

        /// <summary>
        /// One static readonly array, shared by all instances, lists every field name the methods
        /// below use. A new field needs an entry here and a matching With/Except pair, with the
        /// name spelled identically in all three places.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "CompanyId" },
            new GraphQlFieldMetadata { Name = "Number" },
            new GraphQlFieldMetadata { Name = "DocumentType" },
            new GraphQlFieldMetadata { Name = "Mode" },
            new GraphQlFieldMetadata { Name = "DateOfIssue" },
            new GraphQlFieldMetadata { Name = "ShortDateOfIssue" },
            new GraphQlFieldMetadata { Name = "DestinationSystem" },
            new GraphQlFieldMetadata { Name = "FileName" },
            new GraphQlFieldMetadata { Name = "FileSize" },
            new GraphQlFieldMetadata { Name = "InvoiceBound" },
            new GraphQlFieldMetadata { Name = "IssuerName" },
            new GraphQlFieldMetadata { Name = "IssuerNip" },
            new GraphQlFieldMetadata { Name = "RecipientName" },
            new GraphQlFieldMetadata { Name = "RecipientNip" },
            new GraphQlFieldMetadata { Name = "NetValue" },
            new GraphQlFieldMetadata { Name = "VatValue" },
            new GraphQlFieldMetadata { Name = "GrossValue" },
            new GraphQlFieldMetadata { Name = "KsefDate" },
            new GraphQlFieldMetadata { Name = "ShortKsefDate" },
            new GraphQlFieldMetadata { Name = "KsefNumber" },
            new GraphQlFieldMetadata { Name = "KSeFSessionReferenceNumber" },
            new GraphQlFieldMetadata { Name = "KSeFElementReferenceNumber" },
            new GraphQlFieldMetadata { Name = "Downloaded" },
            new GraphQlFieldMetadata { Name = "KSeFStatus" },
            new GraphQlFieldMetadata { Name = "KSeFStatusErrorDescription" },
            new GraphQlFieldMetadata { Name = "Owner" },
            new GraphQlFieldMetadata { Name = "KSeFAuthUser" },
            new GraphQlFieldMetadata { Name = "InvoicePostingStatus" },
            new GraphQlFieldMetadata { Name = "RegistrationNumber" },
            new GraphQlFieldMetadata { Name = "SchemaVersion" },
            new GraphQlFieldMetadata { Name = "PageCount" },
            new GraphQlFieldMetadata { Name = "IsDecreeAccepted" },
            new GraphQlFieldMetadata { Name = "AttachmentsCount" },
            new GraphQlFieldMetadata { Name = "AttachmentsSize" },
            new GraphQlFieldMetadata { Name = "Currency" },
            new GraphQlFieldMetadata { Name = "XmlHash" },
            new GraphQlFieldMetadata { Name = "SelfInvoicing" },
            new GraphQlFieldMetadata { Name = "AttachmentShare", IsComplex = true, QueryBuilderType = typeof(AttachmentShareQueryBuilder) },
            new GraphQlFieldMetadata { Name = "InvoiceTags", IsComplex = true, QueryBuilderType = typeof(InvoiceTagsQueryBuilder) },
            new GraphQlFieldMetadata { Name = "ContractorSettings", IsComplex = true, QueryBuilderType = typeof(ContractorSettingsQueryBuilder) },
            new GraphQlFieldMetadata { Name = "PermanentStorageDate" },
            new GraphQlFieldMetadata { Name = "ThirdSubjectRole" },
            new GraphQlFieldMetadata { Name = "ThirdSubjectOtherRoleDescription" },
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "CreatedAt" },
            new GraphQlFieldMetadata { Name = "CreatedBy" },
            new GraphQlFieldMetadata { Name = "ModifiedAt" },
            new GraphQlFieldMetadata { Name = "ModifiedBy" },
        };

        /// <summary>
        /// Returns the same array on every call without copying, typed as IReadOnlyList so callers
        /// see it through a read-only interface.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get { return AllFieldMetadata; }
        }


        /// <summary>
        /// Example: WithCompanyId() with no arguments passes "CompanyId", a null alias and {null,
        /// null}; WithCompanyId("cid") changes only the alias.
        /// </summary>
        public InvoiceQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Except methods take no parameters, so an excluded field cannot carry an alias or
        /// directives; each passes the same literal as its With partner.
        /// </summary>
        public InvoiceQueryBuilder ExceptCompanyId()
        {
            return ExceptField("CompanyId");
        }

        /// <summary>
        /// The literal here is just "Number"; it is distinct from KsefNumber and
        /// RegistrationNumber, which have their own entries and methods.
        /// </summary>
        public InvoiceQueryBuilder WithNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Number", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptNumber()
        {
            return ExceptField("Number");
        }

        /// <summary>
        /// Example: WithDocumentType("type", include: inc) passes "DocumentType", alias "type" and
        /// {null, inc}; the skip slot stays null because it was not given.
        /// </summary>
        public InvoiceQueryBuilder WithDocumentType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DocumentType", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptDocumentType()
        {
            return ExceptField("DocumentType");
        }

        /// <summary>
        /// The alias, when given, is passed unchanged beside the field name, so WithMode("m") hands
        /// the base "Mode" and "m".
        /// </summary>
        public InvoiceQueryBuilder WithMode(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Mode", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptMode()
        {
            return ExceptField("Mode");
        }

        /// <summary>
        /// DateOfIssue and ShortDateOfIssue are two separate entries in the metadata; this method
        /// passes only its own name, so each needs its own call.
        /// </summary>
        public InvoiceQueryBuilder WithDateOfIssue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DateOfIssue", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptDateOfIssue()
        {
            return ExceptField("DateOfIssue");
        }

        public InvoiceQueryBuilder WithShortDateOfIssue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ShortDateOfIssue", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptShortDateOfIssue()
        {
            return ExceptField("ShortDateOfIssue");
        }

        /// <summary>
        /// DestinationSystem is the seventh metadata entry, the same position this pair holds among
        /// the method pairs.
        /// </summary>
        public InvoiceQueryBuilder WithDestinationSystem(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DestinationSystem", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptDestinationSystem()
        {
            return ExceptField("DestinationSystem");
        }

        /// <summary>
        /// Example: WithFileName(null, sk, null) passes "FileName", a null alias and {sk, null},
        /// which is the same as omitting alias and include.
        /// </summary>
        public InvoiceQueryBuilder WithFileName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FileName", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptFileName()
        {
            return ExceptField("FileName");
        }

        /// <summary>
        /// The metadata entry for FileSize holds only the name, so this builder fixes no type for
        /// the returned value.
        /// </summary>
        public InvoiceQueryBuilder WithFileSize(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FileSize", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptFileSize()
        {
            return ExceptField("FileSize");
        }

        /// <summary>
        /// InvoiceBound is a scalar entry with no builder type, so its With method takes only an
        /// alias and directives.
        /// </summary>
        public InvoiceQueryBuilder WithInvoiceBound(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("InvoiceBound", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptInvoiceBound()
        {
            return ExceptField("InvoiceBound");
        }

        /// <summary>
        /// IssuerName and IssuerNip are separate entries; one call passes one name, so requesting
        /// both needs two chained calls such as WithIssuerName().WithIssuerNip().
        /// </summary>
        public InvoiceQueryBuilder WithIssuerName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IssuerName", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptIssuerName()
        {
            return ExceptField("IssuerName");
        }

        public InvoiceQueryBuilder WithIssuerNip(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IssuerNip", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptIssuerNip()
        {
            return ExceptField("IssuerNip");
        }

        public InvoiceQueryBuilder WithRecipientName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RecipientName", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptRecipientName()
        {
            return ExceptField("RecipientName");
        }

        public InvoiceQueryBuilder WithRecipientNip(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RecipientNip", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptRecipientNip()
        {
            return ExceptField("RecipientNip");
        }

        /// <summary>
        /// NetValue, VatValue and GrossValue are three independent selections; nothing here relates
        /// or checks their values, so any combination can be requested.
        /// </summary>
        public InvoiceQueryBuilder WithNetValue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NetValue", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptNetValue()
        {
            return ExceptField("NetValue");
        }

        public InvoiceQueryBuilder WithVatValue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("VatValue", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptVatValue()
        {
            return ExceptField("VatValue");
        }

        public InvoiceQueryBuilder WithGrossValue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("GrossValue", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptGrossValue()
        {
            return ExceptField("GrossValue");
        }

        /// <summary>
        /// KsefDate, ShortKsefDate and KsefNumber use "Ksef" casing, while later fields such as
        /// KSeFStatus use "KSeF". Keep each spelling exactly as in the metadata, since the name
        /// string is the only link between a method and its entry.
        /// </summary>
        public InvoiceQueryBuilder WithKsefDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KsefDate", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptKsefDate()
        {
            return ExceptField("KsefDate");
        }

        public InvoiceQueryBuilder WithShortKsefDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ShortKsefDate", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptShortKsefDate()
        {
            return ExceptField("ShortKsefDate");
        }

        public InvoiceQueryBuilder WithKsefNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KsefNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptKsefNumber()
        {
            return ExceptField("KsefNumber");
        }

        public InvoiceQueryBuilder WithKSeFSessionReferenceNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KSeFSessionReferenceNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptKSeFSessionReferenceNumber()
        {
            return ExceptField("KSeFSessionReferenceNumber");
        }

        public InvoiceQueryBuilder WithKSeFElementReferenceNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KSeFElementReferenceNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptKSeFElementReferenceNumber()
        {
            return ExceptField("KSeFElementReferenceNumber");
        }

        /// <summary>
        /// Both skip and include may be passed together; the array then holds both directives,
        /// still in skip-then-include order.
        /// </summary>
        public InvoiceQueryBuilder WithDownloaded(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Downloaded", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptDownloaded()
        {
            return ExceptField("Downloaded");
        }

        /// <summary>
        /// This method passes only "KSeFStatus", so the error description needs its own
        /// WithKSeFStatusErrorDescription call.
        /// </summary>
        public InvoiceQueryBuilder WithKSeFStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KSeFStatus", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptKSeFStatus()
        {
            return ExceptField("KSeFStatus");
        }

        public InvoiceQueryBuilder WithKSeFStatusErrorDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KSeFStatusErrorDescription", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptKSeFStatusErrorDescription()
        {
            return ExceptField("KSeFStatusErrorDescription");
        }

        /// <summary>
        /// Owner has no IsComplex flag in the metadata, so it is selected as a scalar and takes no
        /// child builder.
        /// </summary>
        public InvoiceQueryBuilder WithOwner(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Owner", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptOwner()
        {
            return ExceptField("Owner");
        }

        /// <summary>
        /// KSeFAuthUser uses the "KSeF" casing, not "Ksef", matching its entry in the metadata.
        /// </summary>
        public InvoiceQueryBuilder WithKSeFAuthUser(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KSeFAuthUser", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptKSeFAuthUser()
        {
            return ExceptField("KSeFAuthUser");
        }

        /// <summary>
        /// InvoicePostingStatus and KSeFStatus are distinct fields; this method passes only
        /// "InvoicePostingStatus".
        /// </summary>
        public InvoiceQueryBuilder WithInvoicePostingStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("InvoicePostingStatus", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptInvoicePostingStatus()
        {
            return ExceptField("InvoicePostingStatus");
        }

        public InvoiceQueryBuilder WithRegistrationNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RegistrationNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptRegistrationNumber()
        {
            return ExceptField("RegistrationNumber");
        }

        /// <summary>
        /// The builder passes the SchemaVersion name and does not interpret or validate any version
        /// value.
        /// </summary>
        public InvoiceQueryBuilder WithSchemaVersion(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SchemaVersion", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptSchemaVersion()
        {
            return ExceptField("SchemaVersion");
        }

        /// <summary>
        /// PageCount, AttachmentsCount and AttachmentsSize are selected as plain scalars; the
        /// builder sends only names, so no range is checked on this side.
        /// </summary>
        public InvoiceQueryBuilder WithPageCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PageCount", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptPageCount()
        {
            return ExceptField("PageCount");
        }

        /// <summary>
        /// The field string keeps its Is prefix, so the method name and the literal differ only by
        /// the With prefix, as for every scalar here.
        /// </summary>
        public InvoiceQueryBuilder WithIsDecreeAccepted(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsDecreeAccepted", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptIsDecreeAccepted()
        {
            return ExceptField("IsDecreeAccepted");
        }

        public InvoiceQueryBuilder WithAttachmentsCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AttachmentsCount", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptAttachmentsCount()
        {
            return ExceptField("AttachmentsCount");
        }

        public InvoiceQueryBuilder WithAttachmentsSize(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AttachmentsSize", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptAttachmentsSize()
        {
            return ExceptField("AttachmentsSize");
        }

        /// <summary>
        /// Each With call passes a single name, so pairing Currency with the value fields above is
        /// left to the caller's chain.
        /// </summary>
        public InvoiceQueryBuilder WithCurrency(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Currency", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptCurrency()
        {
            return ExceptField("Currency");
        }

        /// <summary>
        /// XmlHash is requested by name only; the builder never computes or compares a hash itself.
        /// </summary>
        public InvoiceQueryBuilder WithXmlHash(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("XmlHash", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptXmlHash()
        {
            return ExceptField("XmlHash");
        }

        /// <summary>
        /// SelfInvoicing is the last scalar before the three object fields, both in the metadata
        /// and in the method order.
        /// </summary>
        public InvoiceQueryBuilder WithSelfInvoicing(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SelfInvoicing", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptSelfInvoicing()
        {
            return ExceptField("SelfInvoicing");
        }

        /// <summary>
        /// First of the three object fields. It requires an AttachmentShareQueryBuilder, the same
        /// type recorded as QueryBuilderType for AttachmentShare in the metadata, and passes it to
        /// WithObjectField between the alias and the directives. Unlike the alias and directives,
        /// the builder parameter has no default, so a caller must supply one.
        /// </summary>
        public InvoiceQueryBuilder WithAttachmentShare(AttachmentShareQueryBuilder attachmentShareQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AttachmentShare", alias, attachmentShareQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excluding an object field uses the same ExceptField call as a scalar, with no child
        /// builder.
        /// </summary>
        public InvoiceQueryBuilder ExceptAttachmentShare()
        {
            return ExceptField("AttachmentShare");
        }

        /// <summary>
        /// InvoiceTags takes an InvoiceTagsQueryBuilder, matching its metadata entry; changing
        /// either type alone would leave the metadata and the method disagreeing.
        /// </summary>
        public InvoiceQueryBuilder WithInvoiceTags(InvoiceTagsQueryBuilder invoiceTagsQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("InvoiceTags", alias, invoiceTagsQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Exclusion names InvoiceTags to ExceptField without an InvoiceTagsQueryBuilder, since
        /// this method has no child builder parameter.
        /// </summary>
        public InvoiceQueryBuilder ExceptInvoiceTags()
        {
            return ExceptField("InvoiceTags");
        }

        /// <summary>
        /// ContractorSettings follows the same pattern with ContractorSettingsQueryBuilder, again
        /// matching the type set in the metadata.
        /// </summary>
        public InvoiceQueryBuilder WithContractorSettings(ContractorSettingsQueryBuilder contractorSettingsQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("ContractorSettings", alias, contractorSettingsQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptContractorSettings()
        {
            return ExceptField("ContractorSettings");
        }

        /// <summary>
        /// PermanentStorageDate comes after the object fields and is again a plain scalar with no
        /// child builder.
        /// </summary>
        public InvoiceQueryBuilder WithPermanentStorageDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PermanentStorageDate", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptPermanentStorageDate()
        {
            return ExceptField("PermanentStorageDate");
        }

        /// <summary>
        /// ThirdSubjectRole and ThirdSubjectOtherRoleDescription are separate fields; each method
        /// passes only its own name.
        /// </summary>
        public InvoiceQueryBuilder WithThirdSubjectRole(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ThirdSubjectRole", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptThirdSubjectRole()
        {
            return ExceptField("ThirdSubjectRole");
        }

        public InvoiceQueryBuilder WithThirdSubjectOtherRoleDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ThirdSubjectOtherRoleDescription", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptThirdSubjectOtherRoleDescription()
        {
            return ExceptField("ThirdSubjectOtherRoleDescription");
        }

        /// <summary>
        /// Id and the four fields after it close the metadata list, and the same five names also
        /// appear in PackageQueryBuilder. Each builder keeps its own array, so the names do not
        /// clash.
        /// </summary>
        public InvoiceQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        /// <summary>
        /// CreatedAt, like the other date fields, is passed by name only; this builder sets no date
        /// format.
        /// </summary>
        public InvoiceQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public InvoiceQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public InvoiceQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        /// <summary>
        /// ModifiedBy is the forty-eighth and last field; its With and Except pair closes the
        /// method list just as its entry closes the metadata.
        /// </summary>
        public InvoiceQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Takes no arguments and passes null for both base-constructor parameters, so an Invoice
        /// builder is created with new and then shaped by chained With and Except calls.
        /// </summary>
        public InvoiceQueryBuilder()
            : base(null, null)
        {
        }
    }
}
