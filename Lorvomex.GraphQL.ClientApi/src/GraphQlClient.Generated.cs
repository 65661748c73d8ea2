/*
 * Builds GraphQL selection sets for six schema types, one fluent builder class per type. Each
 * class keeps a static table of field metadata, reports its schema type name and exposes a
 * With/Except method pair for every field in that table. Every With method forwards to the
 * inherited WithScalarField or WithObjectField, and every Except method forwards to ExceptField.
 * Calls chain because each one returns the builder's own type. Object fields take a second,
 * separately built builder for the nested type, so a query is assembled by building inner builders
 * first and passing them in.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Deriving from GraphQlQueryBuilder with its own type as the generic argument lets the
    /// inherited methods return CredentialQueryBuilder. That keeps chained calls such as
    /// WithName().WithLastName() on this class.
    /// </summary>
    public class CredentialQueryBuilder : GraphQlQueryBuilder<CredentialQueryBuilder>
    {
        /// <summary>
        /// One array shared by every instance of this builder. Its Name strings must match the
        /// literals passed to WithScalarField, WithObjectField and ExceptField below. Only
        /// SelfInvoicing is marked IsComplex, and it is paired with the builder type used for its
        /// nested selection.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Identifier" },
            new GraphQlFieldMetadata { Name = "IdentifierType" },
            new GraphQlFieldMetadata { Name = "CredentialsInvoiceRead" },
            new GraphQlFieldMetadata { Name = "CredentialsInvoiceWrite" },
            new GraphQlFieldMetadata { Name = "CredentialsRead" },
            new GraphQlFieldMetadata { Name = "CredentialsManage" },
            new GraphQlFieldMetadata { Name = "CredentialsSelfInvoicing" },
            new GraphQlFieldMetadata { Name = "Name" },
            new GraphQlFieldMetadata { Name = "CompanyName" },
            new GraphQlFieldMetadata { Name = "FirstName" },
            new GraphQlFieldMetadata { Name = "LastName" },
            new GraphQlFieldMetadata { Name = "SelfInvoicing", IsComplex = true, QueryBuilderType = typeof(SelfInvoicingQueryBuilder) },
        };

        /// <summary>
        /// The schema type name is taken from this string, not from the C# class name.
        /// </summary>
        protected override string TypeName => "Credential";

        /// <summary>
        /// Returns the same static array on every call, typed as a read-only list.
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Both directives always go in a two-element array, even when they are null. For example,
        /// WithIdentifier() passes "Identifier", a null alias and { null, null }.
        /// WithIdentifier("id", skip: s) passes "Identifier", "id" and { s, null }.
        /// </summary>
        public CredentialQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include });

        /// <summary>
        /// Takes only the field name, so no alias or directive affects which field is removed.
        /// </summary>
        public CredentialQueryBuilder ExceptIdentifier() => ExceptField("Identifier");

        public CredentialQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("IdentifierType", alias, new GraphQlDirective[] { skip, include });

        public CredentialQueryBuilder ExceptIdentifierType() => ExceptField("IdentifierType");

        public CredentialQueryBuilder WithCredentialsInvoiceRead(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CredentialsInvoiceRead", alias, new GraphQlDirective[] { skip, include });

        public CredentialQueryBuilder ExceptCredentialsInvoiceRead() => ExceptField("CredentialsInvoiceRead");

        public CredentialQueryBuilder WithCredentialsInvoiceWrite(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CredentialsInvoiceWrite", alias, new GraphQlDirective[] { skip, include });

        public CredentialQueryBuilder ExceptCredentialsInvoiceWrite() => ExceptField("CredentialsInvoiceWrite");

        public CredentialQueryBuilder WithCredentialsRead(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CredentialsRead", alias, new GraphQlDirective[] { skip, include });

        public CredentialQueryBuilder ExceptCredentialsRead() => ExceptField("CredentialsRead");

        public CredentialQueryBuilder WithCredentialsManage(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CredentialsManage", alias, new GraphQlDirective[] { skip, include });

        public CredentialQueryBuilder ExceptCredentialsManage() => ExceptField("CredentialsManage");

        public CredentialQueryBuilder WithCredentialsSelfInvoicing(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CredentialsSelfInvoicing", alias, new GraphQlDirective[] { skip, include });

        public CredentialQueryBuilder ExceptCredentialsSelfInvoicing() => ExceptField("CredentialsSelfInvoicing");

        public CredentialQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });

        public CredentialQueryBuilder ExceptName() => ExceptField("Name");

        public CredentialQueryBuilder WithCompanyName(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CompanyName", alias, new GraphQlDirective[] { skip, include });

        public CredentialQueryBuilder ExceptCompanyName() => ExceptField("CompanyName");

        public CredentialQueryBuilder WithFirstName(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("FirstName", alias, new GraphQlDirective[] { skip, include });

        public CredentialQueryBuilder ExceptFirstName() => ExceptField("FirstName");

        public CredentialQueryBuilder WithLastName(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("LastName", alias, new GraphQlDirective[] { skip, include });

        public CredentialQueryBuilder ExceptLastName() => ExceptField("LastName");

        /// <summary>
        /// The nested builder is the one required parameter, and it comes before alias and
        /// directives. For example, WithSelfInvoicing(new SelfInvoicingQueryBuilder(), "si") passes
        /// "SelfInvoicing", "si", that builder and { null, null } to WithObjectField. Its type
        /// matches the QueryBuilderType recorded for SelfInvoicing in the metadata.
        /// </summary>
        public CredentialQueryBuilder WithSelfInvoicing(SelfInvoicingQueryBuilder selfInvoicingQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithObjectField("SelfInvoicing", alias, selfInvoicingQueryBuilder, new GraphQlDirective[] { skip, include });

        /// <summary>
        /// Removal of an object field uses the same ExceptField call as for scalars, with no nested
        /// builder.
        /// </summary>
        public CredentialQueryBuilder ExceptSelfInvoicing() => ExceptField("SelfInvoicing");
    }
}
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Mixes two scalar fields (Operation, Identifier) with two object fields. Each object field
    /// needs a builder of the type named in its metadata entry.
    /// </summary>
    public class LorvomexRateLimitResponseQueryBuilder : GraphQlQueryBuilder<LorvomexRateLimitResponseQueryBuilder>
    {
        /// <summary>
        /// DefaultLimits and CurrentUsage are complex, and each points to a different nested
        /// builder type. A With method for one of them must take that same type, or the table and
        /// the method signature stop agreeing.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Operation" },
            new GraphQlFieldMetadata { Name = "Identifier" },
            new GraphQlFieldMetadata { Name = "DefaultLimits", IsComplex = true, QueryBuilderType = typeof(LorvomexOperationLimitsQueryBuilder) },
            new GraphQlFieldMetadata { Name = "CurrentUsage", IsComplex = true, QueryBuilderType = typeof(LorvomexRateLimitUsageResponseQueryBuilder) },
        };

        protected override string TypeName => "LorvomexRateLimitResponse";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public LorvomexRateLimitResponseQueryBuilder WithOperation(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("Operation", alias, new GraphQlDirective[] { skip, include });

        public LorvomexRateLimitResponseQueryBuilder ExceptOperation() => ExceptField("Operation");

        public LorvomexRateLimitResponseQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include });

        public LorvomexRateLimitResponseQueryBuilder ExceptIdentifier() => ExceptField("Identifier");

        /// <summary>
        /// Forwards the caller's LorvomexOperationLimitsQueryBuilder unchanged as the nested
        /// selection for DefaultLimits. Alias and directives apply to the DefaultLimits field
        /// itself.
        /// </summary>
        public LorvomexRateLimitResponseQueryBuilder WithDefaultLimits(LorvomexOperationLimitsQueryBuilder lorvomexOperationLimitsQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithObjectField("DefaultLimits", alias, lorvomexOperationLimitsQueryBuilder, new GraphQlDirective[] { skip, include });

        public LorvomexRateLimitResponseQueryBuilder ExceptDefaultLimits() => ExceptField("DefaultLimits");

        /// <summary>
        /// Same pattern as WithDefaultLimits, but the nested builder is a
        /// LorvomexRateLimitUsageResponseQueryBuilder for CurrentUsage.
        /// </summary>
        public LorvomexRateLimitResponseQueryBuilder WithCurrentUsage(LorvomexRateLimitUsageResponseQueryBuilder lorvomexRateLimitUsageResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithObjectField("CurrentUsage", alias, lorvomexRateLimitUsageResponseQueryBuilder, new GraphQlDirective[] { skip, include });

        public LorvomexRateLimitResponseQueryBuilder ExceptCurrentUsage() => ExceptField("CurrentUsage");
    }
}
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Three scalar fields and no nested builders, so every With method here goes through
    /// WithScalarField.
    /// </summary>
    public class RecipientQueryBuilder : GraphQlQueryBuilder<RecipientQueryBuilder>
    {
        /// <summary>
        /// Each Name here must match the literal used in the matching With/Except pair below.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "RecipientName" },
            new GraphQlFieldMetadata { Name = "RecipientNip" },
            new GraphQlFieldMetadata { Name = "InvoiceBound" },
        };

        /// <summary>
        /// Schema type name reported to the base class for this builder.
        /// </summary>
        protected override string TypeName => "Recipient";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public RecipientQueryBuilder WithRecipientName(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("RecipientName", alias, new GraphQlDirective[] { skip, include });

        public RecipientQueryBuilder ExceptRecipientName() => ExceptField("RecipientName");

        public RecipientQueryBuilder WithRecipientNip(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("RecipientNip", alias, new GraphQlDirective[] { skip, include });

        public RecipientQueryBuilder ExceptRecipientNip() => ExceptField("RecipientNip");

        public RecipientQueryBuilder WithInvoiceBound(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("InvoiceBound", alias, new GraphQlDirective[] { skip, include });

        public RecipientQueryBuilder ExceptInvoiceBound() => ExceptField("InvoiceBound");
    }
}
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Another scalar-only builder with three fields. It follows the same directive-array and alias
    /// conventions as CredentialQueryBuilder.
    /// </summary>
    public class MissedInvoiceQueryBuilder : GraphQlQueryBuilder<MissedInvoiceQueryBuilder>
    {
        /// <summary>
        /// Every field here is scalar, so no entry carries a QueryBuilderType.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "InvoiceId" },
            new GraphQlFieldMetadata { Name = "InvoiceNumber" },
            new GraphQlFieldMetadata { Name = "Reason" },
        };

        /// <summary>
        /// Schema type name for this builder; it matches the class name without the QueryBuilder
        /// suffix.
        /// </summary>
        protected override string TypeName => "MissedInvoice";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public MissedInvoiceQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("InvoiceId", alias, new GraphQlDirective[] { skip, include });

        public MissedInvoiceQueryBuilder ExceptInvoiceId() => ExceptField("InvoiceId");

        public MissedInvoiceQueryBuilder WithInvoiceNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("InvoiceNumber", alias, new GraphQlDirective[] { skip, include });

        public MissedInvoiceQueryBuilder ExceptInvoiceNumber() => ExceptField("InvoiceNumber");

        public MissedInvoiceQueryBuilder WithReason(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("Reason", alias, new GraphQlDirective[] { skip, include });

        public MissedInvoiceQueryBuilder ExceptReason() => ExceptField("Reason");
    }
}
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Shares several field names with CredentialQueryBuilder but is a separate class with its own
    /// table. A change to one does not carry over to the other.
    /// </summary>
    public class RequestedCredentialQueryBuilder : GraphQlQueryBuilder<RequestedCredentialQueryBuilder>
    {
        /// <summary>
        /// All twelve entries are scalar. The order differs from Credential's table, with Name
        /// placed third, and AllFields exposes this order as listed.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Identifier" },
            new GraphQlFieldMetadata { Name = "IdentifierType" },
            new GraphQlFieldMetadata { Name = "Name" },
            new GraphQlFieldMetadata { Name = "CredentialsInvoiceRead" },
            new GraphQlFieldMetadata { Name = "CredentialsInvoiceWrite" },
            new GraphQlFieldMetadata { Name = "CredentialsRead" },
            new GraphQlFieldMetadata { Name = "CredentialsManage" },
            new GraphQlFieldMetadata { Name = "CredentialsSelfInvoicing" },
            new GraphQlFieldMetadata { Name = "ProcessingDescription" },
            new GraphQlFieldMetadata { Name = "CreatedAt" },
            new GraphQlFieldMetadata { Name = "RequestType" },
            new GraphQlFieldMetadata { Name = "ProcessingStatus" },
        };

        /// <summary>
        /// Schema type name reported to the base class.
        /// </summary>
        protected override string TypeName => "RequestedCredential";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public RequestedCredentialQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include });

        public RequestedCredentialQueryBuilder ExceptIdentifier() => ExceptField("Identifier");

        public RequestedCredentialQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("IdentifierType", alias, new GraphQlDirective[] { skip, include });

        public RequestedCredentialQueryBuilder ExceptIdentifierType() => ExceptField("IdentifierType");

        public RequestedCredentialQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });

        public RequestedCredentialQueryBuilder ExceptName() => ExceptField("Name");

        public RequestedCredentialQueryBuilder WithCredentialsInvoiceRead(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CredentialsInvoiceRead", alias, new GraphQlDirective[] { skip, include });

        public RequestedCredentialQueryBuilder ExceptCredentialsInvoiceRead() => ExceptField("CredentialsInvoiceRead");

        public RequestedCredentialQueryBuilder WithCredentialsInvoiceWrite(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CredentialsInvoiceWrite", alias, new GraphQlDirective[] { skip, include });

        public RequestedCredentialQueryBuilder ExceptCredentialsInvoiceWrite() => ExceptField("CredentialsInvoiceWrite");

        public RequestedCredentialQueryBuilder WithCredentialsRead(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CredentialsRead", alias, new GraphQlDirective[] { skip, include });

        public RequestedCredentialQueryBuilder ExceptCredentialsRead() => ExceptField("CredentialsRead");

        public RequestedCredentialQueryBuilder WithCredentialsManage(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CredentialsManage", alias, new GraphQlDirective[] { skip, include });

        public RequestedCredentialQueryBuilder ExceptCredentialsManage() => ExceptField("CredentialsManage");

        public RequestedCredentialQueryBuilder WithCredentialsSelfInvoicing(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CredentialsSelfInvoicing", alias, new GraphQlDirective[] { skip, include });

        public RequestedCredentialQueryBuilder ExceptCredentialsSelfInvoicing() => ExceptField("CredentialsSelfInvoicing");

        public RequestedCredentialQueryBuilder WithProcessingDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("ProcessingDescription", alias, new GraphQlDirective[] { skip, include });

        public RequestedCredentialQueryBuilder ExceptProcessingDescription() => ExceptField("ProcessingDescription");

        /// <summary>
        /// CreatedAt is selected as a plain scalar through WithScalarField, like the other fields
        /// here.
        /// </summary>
        public RequestedCredentialQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });

        public RequestedCredentialQueryBuilder ExceptCreatedAt() => ExceptField("CreatedAt");

        public RequestedCredentialQueryBuilder WithRequestType(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("RequestType", alias, new GraphQlDirective[] { skip, include });

        public RequestedCredentialQueryBuilder ExceptRequestType() => ExceptField("RequestType");

        /// <summary>
        /// Last With/Except pair; each of the twelve metadata entries has one such pair.
        /// </summary>
        public RequestedCredentialQueryBuilder WithProcessingStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("ProcessingStatus", alias, new GraphQlDirective[] { skip, include });

        public RequestedCredentialQueryBuilder ExceptProcessingStatus() => ExceptField("ProcessingStatus");
    }
}
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Two scalar fields, both selected through WithScalarField.
    /// </summary>
    public class AcceptBeforeSendToFkSettingQueryBuilder : GraphQlQueryBuilder<AcceptBeforeSendToFkSettingQueryBuilder>
    {
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "IsActive" },
            new GraphQlFieldMetadata { Name = "CanAcceptOwn" },
        };

        /// <summary>
        /// The string spells "FK" in capitals while the class name uses "Fk". The string is the
        /// schema name, so renaming the class would not change it.
        /// </summary>
        protected override string TypeName => "AcceptBeforeSendToFKSetting";

        /// <summary>
        /// Returns the shared two-entry static array.
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public AcceptBeforeSendToFkSettingQueryBuilder WithIsActive(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("IsActive", alias, new GraphQlDirective[] { skip, include });

        public AcceptBeforeSendToFkSettingQueryBuilder ExceptIsActive() => ExceptField("IsActive");

        /// <summary>
        /// Like the other scalar With methods, this passes { skip, include } as a two-element
        /// array, even when both are null.
        /// </summary>
        public AcceptBeforeSendToFkSettingQueryBuilder WithCanAcceptOwn(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CanAcceptOwn", alias, new GraphQlDirective[] { skip, include });

        /// <summary>
        /// Removes CanAcceptOwn by name only; IsActive is unaffected.
        /// </summary>
        public AcceptBeforeSendToFkSettingQueryBuilder ExceptCanAcceptOwn() => ExceptField("CanAcceptOwn");
    }
}
