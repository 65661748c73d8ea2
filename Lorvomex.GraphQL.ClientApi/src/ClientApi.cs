/*
 * Builds GraphQL field selections through fluent builder classes, each deriving from
 * GraphQlQueryBuilder with itself as the type argument, so inherited calls come back typed as the
 * concrete builder and can be chained. A caller creates a builder and calls With methods to add
 * fields, passing a nested builder for object fields, or Except methods to drop them. Each of
 * these methods only forwards a field name string, an optional alias and a skip/include directive
 * array to the base class. Each class also overrides TypeName with a literal and exposes its own
 * static metadata array through AllFields.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi {
using System = global::System;

#region *** Query builder GetPackageStatisticSegmentQueryBuilder ***

/// <summary>
/// Selects fields of GetPackageStatisticSegment: twelve fields added through scalar calls, plus
/// Items, which is added with a nested PackageQueryBuilder. A typical chain is new
/// GetPackageStatisticSegmentQueryBuilder().WithStatus().WithItems(new PackageQueryBuilder()). Each
/// call returns this builder typed as this class, so the chain keeps offering this class's methods.
/// </summary>
public class GetPackageStatisticSegmentQueryBuilder
    : GraphQlQueryBuilder<GetPackageStatisticSegmentQueryBuilder>
{
    /// <summary>
    /// The override is protected, so only this class and its base hierarchy read it; callers
    /// outside never see or change the name.
    /// </summary>
    protected override string TypeName
    {
        // A verbatim literal that is not built from the class name, so renaming the class leaves
        // the value unchanged. The @ prefix has no effect here because the text holds no
        // backslashes or quotes.
        get { return @"GetPackageStatisticSegment"; }
    }

    /// <summary>
    /// Overridden in every builder in this namespace so the base can work with field lists without
    /// knowing the concrete class. The list order follows the order of the With methods below.
    /// </summary>
    public override global::System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
    {
        // Returns the single static array itself, typed as IReadOnlyList, so every instance of
        // this builder sees the same thirteen entries.
        get { return AllFieldMetadata; }
    }
    
    /// <summary>
    /// Retrieves the value of the <c>Items</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder WithItems(PackageQueryBuilder packageQueryBuilder, string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // Items is the only field here that takes a nested builder, so its field selection comes
        // from whatever the caller configured on packageQueryBuilder before or after this call.
        // For example, WithItems(b, alias: "packages") forwards "Items", "packages", b and an
        // array holding two nulls.
        return WithObjectField(@"Items", alias, packageQueryBuilder, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>Items</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder ExceptItems()
    {
        // Except methods take no alias or directives and pass only the name string, so that string
        // must match the one the matching With method uses, or the removal targets a different
        // field.
        return ExceptField(@"Items");
    }

    /// <summary>
    /// Retrieves the value of the <c>Status</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder WithStatus(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // A new two-slot directive array is built on every call: skip at index 0 and include at
        // index 1. With the defaults, both slots are null. The initializer only compiles because
        // both directive types convert to GraphQlDirective.
        return WithScalarField(@"Status", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>Status</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder ExceptStatus()
    {
        return ExceptField(@"Status");
    }

    /// <summary>
    /// Retrieves the value of the <c>CurrentInvoicesCount</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder WithCurrentInvoicesCount(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // Forwards the same way as WithStatus. Only the field name string differs, and it must
        // stay identical to the matching entry in AllFieldMetadata.
        return WithScalarField(@"CurrentInvoicesCount", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>CurrentInvoicesCount</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder ExceptCurrentInvoicesCount()
    {
        return ExceptField(@"CurrentInvoicesCount");
    }

    /// <summary>
    /// Retrieves the value of the <c>CurrentStorageCount</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder WithCurrentStorageCount(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        return WithScalarField(@"CurrentStorageCount", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>CurrentStorageCount</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder ExceptCurrentStorageCount()
    {
        return ExceptField(@"CurrentStorageCount");
    }

    /// <summary>
    /// Retrieves the value of the <c>InvoicesUsedPercentage</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder WithInvoicesUsedPercentage(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // No client-side computation happens here; the builder only names the field, and whatever
        // value the response carries is not checked by this class.
        return WithScalarField(@"InvoicesUsedPercentage", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>InvoicesUsedPercentage</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder ExceptInvoicesUsedPercentage()
    {
        return ExceptField(@"InvoicesUsedPercentage");
    }

    /// <summary>
    /// Retrieves the value of the <c>StorageUsedPercentage</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder WithStorageUsedPercentage(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        return WithScalarField(@"StorageUsedPercentage", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>StorageUsedPercentage</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder ExceptStorageUsedPercentage()
    {
        return ExceptField(@"StorageUsedPercentage");
    }

    /// <summary>
    /// Retrieves the value of the <c>SerialNumber</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder WithSerialNumber(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // A non-null alias such as "serial" is forwarded unchanged as the second argument beside
        // the field name "SerialNumber". Any rules on alias text are left to the base class.
        return WithScalarField(@"SerialNumber", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>SerialNumber</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder ExceptSerialNumber()
    {
        return ExceptField(@"SerialNumber");
    }

    /// <summary>
    /// Retrieves the value of the <c>SubscriptionNumber</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder WithSubscriptionNumber(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        return WithScalarField(@"SubscriptionNumber", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>SubscriptionNumber</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder ExceptSubscriptionNumber()
    {
        return ExceptField(@"SubscriptionNumber");
    }

    /// <summary>
    /// Retrieves the value of the <c>CustomerNumber</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder WithCustomerNumber(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        return WithScalarField(@"CustomerNumber", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>CustomerNumber</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder ExceptCustomerNumber()
    {
        return ExceptField(@"CustomerNumber");
    }

    /// <summary>
    /// Retrieves the value of the <c>Email</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder WithEmail(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // Like every scalar With method here, this takes no nested builder. Passing skip and
        // include together still produces one two-element array, in skip-then-include order.
        return WithScalarField(@"Email", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>Email</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder ExceptEmail()
    {
        return ExceptField(@"Email");
    }

    /// <summary>
    /// Retrieves the value of the <c>DateTo</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder WithDateTo(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // DateTo is declared before DateFrom in both the methods and the metadata array. Keep the
        // two orders in step when adding or moving fields.
        return WithScalarField(@"DateTo", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>DateTo</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder ExceptDateTo()
    {
        return ExceptField(@"DateTo");
    }

    /// <summary>
    /// Retrieves the value of the <c>DateFrom</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder WithDateFrom(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        return WithScalarField(@"DateFrom", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>DateFrom</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder ExceptDateFrom()
    {
        return ExceptField(@"DateFrom");
    }

    /// <summary>
    /// Retrieves the value of the <c>AskAdminForPackage</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder WithAskAdminForPackage(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // The last field of this type. Adding a field means adding a With/Except pair and a
        // matching metadata entry, with the same name string in all three places.
        return WithScalarField(@"AskAdminForPackage", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>AskAdminForPackage</c> field.
    /// </summary>
    public GetPackageStatisticSegmentQueryBuilder ExceptAskAdminForPackage()
    {
        return ExceptField(@"AskAdminForPackage");
    }
    /// <summary>
    /// Static readonly, so the array reference is fixed, and it is initialized before any instance
    /// member can read it, which is why declaring it after the properties is harmless. Items is the
    /// only entry with IsComplex true and a builder type, PackageQueryBuilder, which matches the
    /// WithItems parameter.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
    {
        new GraphQlFieldMetadata { Name = @"Items", IsComplex = true, QueryBuilderType = typeof(PackageQueryBuilder) },
        new GraphQlFieldMetadata { Name = @"Status", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"CurrentInvoicesCount", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"CurrentStorageCount", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"InvoicesUsedPercentage", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"StorageUsedPercentage", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"SerialNumber", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"SubscriptionNumber", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"CustomerNumber", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"Email", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"DateTo", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"DateFrom", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"AskAdminForPackage", IsComplex = false, QueryBuilderType = null },
    };
}

#endregion

#region *** Query builder GetPermissionsKSeFResponseTypeQueryBuilder ***

/// <summary>
/// Selects fields of GetPermissionsKSeFResponseType: the scalars FromKsef and LastUpdated, a nested
/// Credentials selection built by CredentialQueryBuilder, and the scalars TotalCount and
/// FilteredCount.
/// </summary>
public class GetPermissionsKSeFResponseTypeQueryBuilder
    : GraphQlQueryBuilder<GetPermissionsKSeFResponseTypeQueryBuilder>
{
    protected override string TypeName
    {
        // The literal keeps the mixed "KSeF" casing exactly as written; it is not normalised to
        // match the class or method names.
        get { return @"GetPermissionsKSeFResponseType"; }
    }

    public override global::System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
    {
        // Returns the five-entry static array shared by all instances of this class.
        get { return AllFieldMetadata; }
    }

    /// <summary>
    /// Retrieves the value of the <c>FromKsef</c> field.
    /// </summary>
    public GetPermissionsKSeFResponseTypeQueryBuilder WithFromKsef(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // The method name uses "Ksef" and the literal is also "FromKsef", unlike the "KSeF" casing
        // in the type name. The literal is what gets forwarded.
        return WithScalarField(@"FromKsef", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>FromKsef</c> field.
    /// </summary>
    public GetPermissionsKSeFResponseTypeQueryBuilder ExceptFromKsef()
    {
        return ExceptField(@"FromKsef");
    }

    /// <summary>
    /// Retrieves the value of the <c>LastUpdated</c> field.
    /// </summary>
    public GetPermissionsKSeFResponseTypeQueryBuilder WithLastUpdated(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        return WithScalarField(@"LastUpdated", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>LastUpdated</c> field.
    /// </summary>
    public GetPermissionsKSeFResponseTypeQueryBuilder ExceptLastUpdated()
    {
        return ExceptField(@"LastUpdated");
    }

    /// <summary>
    /// Retrieves the value of the <c>Credentials</c> field.
    /// </summary>
    public GetPermissionsKSeFResponseTypeQueryBuilder WithCredentials(CredentialQueryBuilder credentialQueryBuilder, string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // The caller must supply a CredentialQueryBuilder; its own configured fields become the
        // sub-selection under Credentials, and the alias and directives apply to the Credentials
        // field itself.
        return WithObjectField(@"Credentials", alias, credentialQueryBuilder, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>Credentials</c> field.
    /// </summary>
    public GetPermissionsKSeFResponseTypeQueryBuilder ExceptCredentials()
    {
        return ExceptField(@"Credentials");
    }

    /// <summary>
    /// Retrieves the value of the <c>TotalCount</c> field.
    /// </summary>
    public GetPermissionsKSeFResponseTypeQueryBuilder WithTotalCount(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // TotalCount and FilteredCount are separate scalar fields. Either can be requested alone,
        // and neither method depends on the other having been called.
        return WithScalarField(@"TotalCount", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>TotalCount</c> field.
    /// </summary>
    public GetPermissionsKSeFResponseTypeQueryBuilder ExceptTotalCount()
    {
        return ExceptField(@"TotalCount");
    }

    /// <summary>
    /// Retrieves the value of the <c>FilteredCount</c> field.
    /// </summary>
    public GetPermissionsKSeFResponseTypeQueryBuilder WithFilteredCount(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        return WithScalarField(@"FilteredCount", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>FilteredCount</c> field.
    /// </summary>
    public GetPermissionsKSeFResponseTypeQueryBuilder ExceptFilteredCount()
    {
        return ExceptField(@"FilteredCount");
    }
    /// <summary>
    /// Five entries in the same order as the methods. Credentials, third, is the only complex one,
    /// and its QueryBuilderType of CredentialQueryBuilder matches the WithCredentials parameter.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
    {
        new GraphQlFieldMetadata { Name = @"FromKsef", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"LastUpdated", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"Credentials", IsComplex = true, QueryBuilderType = typeof(CredentialQueryBuilder) },
        new GraphQlFieldMetadata { Name = @"TotalCount", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"FilteredCount", IsComplex = false, QueryBuilderType = null },
    };
}

#endregion

#region *** Query builder PermissionsKSeFReportTypeQueryBuilder ***

/// <summary>
/// Selects fields of PermissionsKSeFReportType: three scalars, FileName, FileContent and MimeType.
/// No field here takes a nested builder, so every With method on this class is a scalar call.
/// </summary>
public class PermissionsKSeFReportTypeQueryBuilder
    : GraphQlQueryBuilder<PermissionsKSeFReportTypeQueryBuilder>
{
    protected override string TypeName
    {
        // The literal drops the "QueryBuilder" suffix of the class name. Keep the two independent
        // when renaming either.
        get { return @"PermissionsKSeFReportType"; }
    }

    public override global::System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
    {
        // Returns the three-entry static array shared by all instances.
        get { return AllFieldMetadata; }
    }

    /// <summary>
    /// Retrieves the value of the <c>FileName</c> field.
    /// </summary>
    public PermissionsKSeFReportTypeQueryBuilder WithFileName(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // UpoTypeQueryBuilder declares these same three field names again with its own methods.
        // Each class repeats them because the base is generic over the concrete class, so a change
        // here does not carry over there.
        return WithScalarField(@"FileName", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>FileName</c> field.
    /// </summary>
    public PermissionsKSeFReportTypeQueryBuilder ExceptFileName()
    {
        return ExceptField(@"FileName");
    }

    /// <summary>
    /// Retrieves the value of the <c>FileContent</c> field.
    /// </summary>
    public PermissionsKSeFReportTypeQueryBuilder WithFileContent(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // Requested the same way as FileName. Nothing here decodes or interprets the content; the
        // builder only names the field in the selection.
        return WithScalarField(@"FileContent", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>FileContent</c> field.
    /// </summary>
    public PermissionsKSeFReportTypeQueryBuilder ExceptFileContent()
    {
        return ExceptField(@"FileContent");
    }

    /// <summary>
    /// Retrieves the value of the <c>MimeType</c> field.
    /// </summary>
    public PermissionsKSeFReportTypeQueryBuilder WithMimeType(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        return WithScalarField(@"MimeType", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>MimeType</c> field.
    /// </summary>
    public PermissionsKSeFReportTypeQueryBuilder ExceptMimeType()
    {
        return ExceptField(@"MimeType");
    }
    /// <summary>
    /// All three entries are marked not complex with no builder type, matching the three scalar
    /// With methods above.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
    {
        new GraphQlFieldMetadata { Name = @"FileName", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"FileContent", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"MimeType", IsComplex = false, QueryBuilderType = null },
    };
}

#endregion

#region *** Query builder GetRateLimitsResponseQueryBuilder ***

/// <summary>
/// Selects the single field of GetRateLimitsResponse, LorvomexRateLimits, whose sub-selection comes
/// from a LorvomexRateLimitResponseQueryBuilder.
/// </summary>
public class GetRateLimitsResponseQueryBuilder
    : GraphQlQueryBuilder<GetRateLimitsResponseQueryBuilder>
{
    protected override string TypeName
    {
        // The literal keeps the "Response" suffix while dropping "QueryBuilder"; it stays fixed
        // regardless of how the class is named.
        get { return @"GetRateLimitsResponse"; }
    }

    public override global::System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
    {
        // Returns the one-entry static array, shared by every instance of this builder.
        get { return AllFieldMetadata; }
    }
    
    /// <summary>
    /// Retrieves the value of the <c>LorvomexRateLimits</c> field.
    /// </summary>
    public GetRateLimitsResponseQueryBuilder WithLorvomexRateLimits(LorvomexRateLimitResponseQueryBuilder lorvomexRateLimitResponseQueryBuilder, string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // A LorvomexRateLimitResponseQueryBuilder is required because LorvomexRateLimits is complex
        // and needs its own sub-selection.
        return WithObjectField(@"LorvomexRateLimits", alias, lorvomexRateLimitResponseQueryBuilder, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>LorvomexRateLimits</c> field.
    /// </summary>
    public GetRateLimitsResponseQueryBuilder ExceptLorvomexRateLimits()
    {
        // Only the name string is forwarded; the nested builder given earlier to
        // WithLorvomexRateLimits is not passed here.
        return ExceptField(@"LorvomexRateLimits");
    }
    /// <summary>
    /// Has a single complex entry, whose builder type matches the parameter of
    /// WithLorvomexRateLimits.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
    {
        new GraphQlFieldMetadata { Name = @"LorvomexRateLimits", IsComplex = true, QueryBuilderType = typeof(LorvomexRateLimitResponseQueryBuilder) },
    };
}

#endregion

#region *** Query builder GetRecipientInvoicesSegmentQueryBuilder ***

/// <summary>
/// Selects fields of GetRecipientInvoicesSegment: Items, with a nested RecipientQueryBuilder, and
/// TotalCount. For example, new GetRecipientInvoicesSegmentQueryBuilder().WithItems(new
/// RecipientQueryBuilder()).WithTotalCount(alias: "count") forwards "Items" with its nested
/// builder, then "TotalCount" with alias "count".
/// </summary>
public class GetRecipientInvoicesSegmentQueryBuilder
    : GraphQlQueryBuilder<GetRecipientInvoicesSegmentQueryBuilder>
{
    protected override string TypeName
    {
        // Returned verbatim; the base reads the type name only through this override.
        get { return @"GetRecipientInvoicesSegment"; }
    }

    public override global::System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
    {
        // Returns the two-entry static array shared by all instances.
        get { return AllFieldMetadata; }
    }
    
    /// <summary>
    /// Retrieves the value of the <c>Items</c> field.
    /// </summary>
    public GetRecipientInvoicesSegmentQueryBuilder WithItems(RecipientQueryBuilder recipientQueryBuilder, string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // The field name Items also appears in GetPackageStatisticSegmentQueryBuilder, but there
        // it takes a PackageQueryBuilder. Here the nested type is RecipientQueryBuilder, so each
        // class's metadata records its own builder type for the same name.
        return WithObjectField(@"Items", alias, recipientQueryBuilder, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>Items</c> field.
    /// </summary>
    public GetRecipientInvoicesSegmentQueryBuilder ExceptItems()
    {
        return ExceptField(@"Items");
    }

    /// <summary>
    /// Retrieves the value of the <c>TotalCount</c> field.
    /// </summary>
    public GetRecipientInvoicesSegmentQueryBuilder WithTotalCount(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // With alias "count", the forwarded arguments are "TotalCount", "count" and an array of
        // two nulls. Without an alias, the second argument is null.
        return WithScalarField(@"TotalCount", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>TotalCount</c> field.
    /// </summary>
    public GetRecipientInvoicesSegmentQueryBuilder ExceptTotalCount()
    {
        return ExceptField(@"TotalCount");
    }
    /// <summary>
    /// Items comes first and is the only complex entry; TotalCount is the scalar that follows it.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
    {
        new GraphQlFieldMetadata { Name = @"Items", IsComplex = true, QueryBuilderType = typeof(RecipientQueryBuilder) },
        new GraphQlFieldMetadata { Name = @"TotalCount", IsComplex = false, QueryBuilderType = null },
    };
}

#endregion

#region *** Query builder GetStatisticsForCompanyResponseQueryBuilder ***

/// <summary>
/// Selects fields of GetStatisticsForCompanyResponse: PurchaseInvoicesCount, SalesInvoicesCount and
/// HasKSeFAuthorization. All three are scalar, so no nested builder is needed anywhere on this
/// class.
/// </summary>
public class GetStatisticsForCompanyResponseQueryBuilder
    : GraphQlQueryBuilder<GetStatisticsForCompanyResponseQueryBuilder>
{
    protected override string TypeName
    {
        // The literal must keep its exact spelling, including the "ForCompany" part, because it is
        // not derived from anything else.
        get { return @"GetStatisticsForCompanyResponse"; }
    }

    public override global::System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
    {
        // Returns the three-entry static array shared by all instances.
        get { return AllFieldMetadata; }
    }

    /// <summary>
    /// Retrieves the value of the <c>PurchaseInvoicesCount</c> field.
    /// </summary>
    public GetStatisticsForCompanyResponseQueryBuilder WithPurchaseInvoicesCount(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // The purchase and sales counts are independent fields. Requesting one never adds the
        // other, so both With calls are needed to get both.
        return WithScalarField(@"PurchaseInvoicesCount", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>PurchaseInvoicesCount</c> field.
    /// </summary>
    public GetStatisticsForCompanyResponseQueryBuilder ExceptPurchaseInvoicesCount()
    {
        return ExceptField(@"PurchaseInvoicesCount");
    }

    /// <summary>
    /// Retrieves the value of the <c>SalesInvoicesCount</c> field.
    /// </summary>
    public GetStatisticsForCompanyResponseQueryBuilder WithSalesInvoicesCount(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        return WithScalarField(@"SalesInvoicesCount", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>SalesInvoicesCount</c> field.
    /// </summary>
    public GetStatisticsForCompanyResponseQueryBuilder ExceptSalesInvoicesCount()
    {
        return ExceptField(@"SalesInvoicesCount");
    }

    /// <summary>
    /// Retrieves the value of the <c>HasKSeFAuthorization</c> field.
    /// </summary>
    public GetStatisticsForCompanyResponseQueryBuilder WithHasKSeFAuthorization(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // The method name and the literal both use "KSeF" casing, so this field name survives
        // unchanged into the forwarded call.
        return WithScalarField(@"HasKSeFAuthorization", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>HasKSeFAuthorization</c> field.
    /// </summary>
    public GetStatisticsForCompanyResponseQueryBuilder ExceptHasKSeFAuthorization()
    {
        return ExceptField(@"HasKSeFAuthorization");
    }
    /// <summary>
    /// All three entries are marked not complex with no builder type, in the same order as the
    /// methods.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
    {
        new GraphQlFieldMetadata { Name = @"PurchaseInvoicesCount", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"SalesInvoicesCount", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"HasKSeFAuthorization", IsComplex = false, QueryBuilderType = null },
    };
}

#endregion

#region *** Query builder UpoTypeQueryBuilder ***

/// <summary>
/// Selects fields of UPOType: FileName, FileContent and MimeType as in the report builder,
/// MissingInvoices with a nested MissedInvoiceQueryBuilder, and RequestedInvoices and
/// ReturnedInvoices added through scalar calls.
/// </summary>
public class UpoTypeQueryBuilder
    : GraphQlQueryBuilder<UpoTypeQueryBuilder>
{
    protected override string TypeName
    {
        // The literal is "UPOType" in capitals, while the class is spelled UpoType. The string
        // here, not the class name, is the type name this builder supplies.
        get { return @"UPOType"; }
    }

    public override global::System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
    {
        // Returns the six-entry static array shared by all instances.
        get { return AllFieldMetadata; }
    }

    /// <summary>
    /// Retrieves the value of the <c>FileName</c> field.
    /// </summary>
    public UpoTypeQueryBuilder WithFileName(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // Declared separately from PermissionsKSeFReportTypeQueryBuilder.WithFileName. Both
        // forward the same field name string, but they are independent members of different
        // classes.
        return WithScalarField(@"FileName", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>FileName</c> field.
    /// </summary>
    public UpoTypeQueryBuilder ExceptFileName()
    {
        return ExceptField(@"FileName");
    }

    /// <summary>
    /// Retrieves the value of the <c>FileContent</c> field.
    /// </summary>
    public UpoTypeQueryBuilder WithFileContent(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        return WithScalarField(@"FileContent", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>FileContent</c> field.
    /// </summary>
    public UpoTypeQueryBuilder ExceptFileContent()
    {
        return ExceptField(@"FileContent");
    }

    /// <summary>
    /// Retrieves the value of the <c>MimeType</c> field.
    /// </summary>
    public UpoTypeQueryBuilder WithMimeType(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        return WithScalarField(@"MimeType", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>MimeType</c> field.
    /// </summary>
    public UpoTypeQueryBuilder ExceptMimeType()
    {
        return ExceptField(@"MimeType");
    }

    /// <summary>
    /// Retrieves the value of the <c>MissingInvoices</c> field.
    /// </summary>
    public UpoTypeQueryBuilder WithMissingInvoices(MissedInvoiceQueryBuilder missedInvoiceQueryBuilder, string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // The field string is "MissingInvoices", while the nested builder type and parameter say
        // "missedInvoice". Only the string is forwarded as the field name, so the differing words
        // do not matter.
        return WithObjectField(@"MissingInvoices", alias, missedInvoiceQueryBuilder, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>MissingInvoices</c> field.
    /// </summary>
    public UpoTypeQueryBuilder ExceptMissingInvoices()
    {
        return ExceptField(@"MissingInvoices");
    }

    /// <summary>
    /// Retrieves the value of the <c>RequestedInvoices</c> field.
    /// </summary>
    public UpoTypeQueryBuilder WithRequestedInvoices(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // Takes no nested builder. RequestedInvoices is forwarded as a scalar call with just its
        // name, alias and directives.
        return WithScalarField(@"RequestedInvoices", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>RequestedInvoices</c> field.
    /// </summary>
    public UpoTypeQueryBuilder ExceptRequestedInvoices()
    {
        return ExceptField(@"RequestedInvoices");
    }

    /// <summary>
    /// Retrieves the value of the <c>ReturnedInvoices</c> field.
    /// </summary>
    public UpoTypeQueryBuilder WithReturnedInvoices(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // Like RequestedInvoices, this takes only an alias and directives.
        return WithScalarField(@"ReturnedInvoices", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>ReturnedInvoices</c> field.
    /// </summary>
    public UpoTypeQueryBuilder ExceptReturnedInvoices()
    {
        return ExceptField(@"ReturnedInvoices");
    }
    /// <summary>
    /// Six entries in method order. MissingInvoices is the only one that names a builder type,
    /// MissedInvoiceQueryBuilder, which matches its With parameter.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
    {
        new GraphQlFieldMetadata { Name = @"FileName", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"FileContent", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"MimeType", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"MissingInvoices", IsComplex = true, QueryBuilderType = typeof(MissedInvoiceQueryBuilder) },
        new GraphQlFieldMetadata { Name = @"RequestedInvoices", IsComplex = true, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"ReturnedInvoices", IsComplex = true, QueryBuilderType = null },
    };
}

#endregion

#region *** Query builder GetUserKSeFRequestForCredentialsResponseTypeQueryBuilder ***

/// <summary>
/// Selects fields of GetUserKSeFRequestForCredentialsResponseType: RequestedCredentials, with a
/// nested RequestedCredentialQueryBuilder, plus the scalars TotalCount and FilteredCount.
/// </summary>
public class GetUserKSeFRequestForCredentialsResponseTypeQueryBuilder
    : GraphQlQueryBuilder<GetUserKSeFRequestForCredentialsResponseTypeQueryBuilder>
{
    protected override string TypeName
    {
        // The longest type name literal here; it is spelled out in full rather than built from
        // parts, so any typo would only show up at run time.
        get { return @"GetUserKSeFRequestForCredentialsResponseType"; }
    }

    public override global::System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
    {
        // Returns the three-entry static array shared by all instances.
        get { return AllFieldMetadata; }
    }
    
    /// <summary>
    /// Retrieves the value of the <c>RequestedCredentials</c> field.
    /// </summary>
    public GetUserKSeFRequestForCredentialsResponseTypeQueryBuilder WithRequestedCredentials(RequestedCredentialQueryBuilder requestedCredentialQueryBuilder, string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // The field string is plural, RequestedCredentials, while the nested builder type is
        // singular, RequestedCredentialQueryBuilder. The builder describes the fields of each
        // credential, and the string names the field.
        return WithObjectField(@"RequestedCredentials", alias, requestedCredentialQueryBuilder, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>RequestedCredentials</c> field.
    /// </summary>
    public GetUserKSeFRequestForCredentialsResponseTypeQueryBuilder ExceptRequestedCredentials()
    {
        return ExceptField(@"RequestedCredentials");
    }

    /// <summary>
    /// Retrieves the value of the <c>TotalCount</c> field.
    /// </summary>
    public GetUserKSeFRequestForCredentialsResponseTypeQueryBuilder WithTotalCount(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // Same shape as TotalCount on GetPermissionsKSeFResponseTypeQueryBuilder, but it is a
        // separate method on a separate class, so changing one leaves the other as it is.
        return WithScalarField(@"TotalCount", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>TotalCount</c> field.
    /// </summary>
    public GetUserKSeFRequestForCredentialsResponseTypeQueryBuilder ExceptTotalCount()
    {
        return ExceptField(@"TotalCount");
    }

    /// <summary>
    /// Retrieves the value of the <c>FilteredCount</c> field.
    /// </summary>
    public GetUserKSeFRequestForCredentialsResponseTypeQueryBuilder WithFilteredCount(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        return WithScalarField(@"FilteredCount", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>FilteredCount</c> field.
    /// </summary>
    public GetUserKSeFRequestForCredentialsResponseTypeQueryBuilder ExceptFilteredCount()
    {
        return ExceptField(@"FilteredCount");
    }
    /// <summary>
    /// RequestedCredentials is first and is the only complex entry; the two counts follow as
    /// scalars.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
    {
        new GraphQlFieldMetadata { Name = @"RequestedCredentials", IsComplex = true, QueryBuilderType = typeof(RequestedCredentialQueryBuilder) },
        new GraphQlFieldMetadata { Name = @"TotalCount", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"FilteredCount", IsComplex = false, QueryBuilderType = null },
    };
}

#endregion

#region *** Query builder AutoPostingUserPropertiesTypeQueryBuilder ***

/// <summary>
/// Selects fields of AutoPostingUserPropertiesType: the scalar Status and the object field
/// AcceptBeforeSendToFK, which needs a nested AcceptBeforeSendToFkSettingQueryBuilder.
/// </summary>
public class AutoPostingUserPropertiesTypeQueryBuilder
    : GraphQlQueryBuilder<AutoPostingUserPropertiesTypeQueryBuilder>
{
    protected override string TypeName
    {
        // Forwarded exactly as written; nothing shortens or changes the case of the name.
        get { return @"AutoPostingUserPropertiesType"; }
    }

    public override global::System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
    {
        // Returns the two-entry static array shared by all instances.
        get { return AllFieldMetadata; }
    }

    /// <summary>
    /// Retrieves the value of the <c>Status</c> field.
    /// </summary>
    public AutoPostingUserPropertiesTypeQueryBuilder WithStatus(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // This Status belongs to AutoPostingUserPropertiesType. It is a separate member from the
        // Status on GetPackageStatisticSegmentQueryBuilder, though both forward the same literal.
        return WithScalarField(@"Status", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>Status</c> field.
    /// </summary>
    public AutoPostingUserPropertiesTypeQueryBuilder ExceptStatus()
    {
        return ExceptField(@"Status");
    }

    /// <summary>
    /// Retrieves the value of the <c>AcceptBeforeSendToFK</c> field.
    /// </summary>
    public AutoPostingUserPropertiesTypeQueryBuilder WithAcceptBeforeSendToFk(AcceptBeforeSendToFkSettingQueryBuilder acceptBeforeSendToFkSettingQueryBuilder, string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // The C# names use "Fk", but the forwarded literal keeps "FK" in capitals, as does the
        // metadata entry. When editing, change the literal only to follow the schema, not the
        // method name.
        return WithObjectField(@"AcceptBeforeSendToFK", alias, acceptBeforeSendToFkSettingQueryBuilder, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>AcceptBeforeSendToFK</c> field.
    /// </summary>
    public AutoPostingUserPropertiesTypeQueryBuilder ExceptAcceptBeforeSendToFk()
    {
        // The literal must use the same "FK" casing as in WithAcceptBeforeSendToFk; with "Fk" it
        // would name a different field.
        return ExceptField(@"AcceptBeforeSendToFK");
    }
    /// <summary>
    /// Two entries; AcceptBeforeSendToFK is complex, and its builder type matches the
    /// WithAcceptBeforeSendToFk parameter.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
    {
        new GraphQlFieldMetadata { Name = @"Status", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"AcceptBeforeSendToFK", IsComplex = true, QueryBuilderType = typeof(AcceptBeforeSendToFkSettingQueryBuilder) },
    };
}

#endregion

#region *** Query builder EArchiveUserPropertiesTypeQueryBuilder ***

/// <summary>
/// Selects fields of EArchiveUserPropertiesType. Four of its five fields, AutoFetchingInvoices,
/// AutoSendingInvoices, SharedAccess and WhiteListValidation, each need their own nested builder,
/// and only ApiVersion is scalar. Each nested builder is configured separately and passed in.
/// </summary>
public class EArchiveUserPropertiesTypeQueryBuilder
    : GraphQlQueryBuilder<EArchiveUserPropertiesTypeQueryBuilder>
{
    protected override string TypeName
    {
        // Begins with a capital E in both the literal and the class name; the type name comes from
        // the literal alone.
        get { return @"EArchiveUserPropertiesType"; }
    }

    public override global::System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
    {
        // Returns the five-entry static array shared by all instances.
        get { return AllFieldMetadata; }
    }
    
    /// <summary>
    /// Retrieves the value of the <c>AutoFetchingInvoices</c> field.
    /// </summary>
    public EArchiveUserPropertiesTypeQueryBuilder WithAutoFetchingInvoices(AutoFetchingInvoicesQueryBuilder autoFetchingInvoicesQueryBuilder, string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // Each object-field method takes its nested builder as the first, required parameter,
        // before alias and directives. Calling it without a builder does not compile.
        return WithObjectField(@"AutoFetchingInvoices", alias, autoFetchingInvoicesQueryBuilder, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>AutoFetchingInvoices</c> field.
    /// </summary>
    public EArchiveUserPropertiesTypeQueryBuilder ExceptAutoFetchingInvoices()
    {
        return ExceptField(@"AutoFetchingInvoices");
    }

    /// <summary>
    /// Retrieves the value of the <c>AutoSendingInvoices</c> field.
    /// </summary>
    public EArchiveUserPropertiesTypeQueryBuilder WithAutoSendingInvoices(AutoSendingInvoicesQueryBuilder autoSendingInvoicesQueryBuilder, string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // Independent of AutoFetchingInvoices. Adding one of these fields does not select the
        // other, and each takes a builder of its own type.
        return WithObjectField(@"AutoSendingInvoices", alias, autoSendingInvoicesQueryBuilder, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>AutoSendingInvoices</c> field.
    /// </summary>
    public EArchiveUserPropertiesTypeQueryBuilder ExceptAutoSendingInvoices()
    {
        return ExceptField(@"AutoSendingInvoices");
    }

    /// <summary>
    /// Retrieves the value of the <c>SharedAccess</c> field.
    /// </summary>
    public EArchiveUserPropertiesTypeQueryBuilder WithSharedAccess(SharedAccessQueryBuilder sharedAccessQueryBuilder, string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // Forwards the SharedAccessQueryBuilder as given, so fields added to that builder after
        // this call depend on how the base stores it.
        return WithObjectField(@"SharedAccess", alias, sharedAccessQueryBuilder, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>SharedAccess</c> field.
    /// </summary>
    public EArchiveUserPropertiesTypeQueryBuilder ExceptSharedAccess()
    {
        return ExceptField(@"SharedAccess");
    }

    /// <summary>
    /// Retrieves the value of the <c>WhiteListValidation</c> field.
    /// </summary>
    public EArchiveUserPropertiesTypeQueryBuilder WithWhiteListValidation(WhiteListValidationQueryBuilder whiteListValidationQueryBuilder, string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // The literal is "WhiteListValidation" with a capital L, matching the metadata entry, and
        // the builder type is WhiteListValidationQueryBuilder.
        return WithObjectField(@"WhiteListValidation", alias, whiteListValidationQueryBuilder, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>WhiteListValidation</c> field.
    /// </summary>
    public EArchiveUserPropertiesTypeQueryBuilder ExceptWhiteListValidation()
    {
        return ExceptField(@"WhiteListValidation");
    }

    /// <summary>
    /// Retrieves the value of the <c>ApiVersion</c> field.
    /// </summary>
    public EArchiveUserPropertiesTypeQueryBuilder WithApiVersion(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // The only scalar field on this type, so it is the only With method here without a nested
        // builder parameter.
        return WithScalarField(@"ApiVersion", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>ApiVersion</c> field.
    /// </summary>
    public EArchiveUserPropertiesTypeQueryBuilder ExceptApiVersion()
    {
        return ExceptField(@"ApiVersion");
    }
    /// <summary>
    /// Five entries in method order. The first four are complex with their builder types set,
    /// matching the With parameters, and ApiVersion is scalar.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
    {
        new GraphQlFieldMetadata { Name = @"AutoFetchingInvoices", IsComplex = true, QueryBuilderType = typeof(AutoFetchingInvoicesQueryBuilder) },
        new GraphQlFieldMetadata { Name = @"AutoSendingInvoices", IsComplex = true, QueryBuilderType = typeof(AutoSendingInvoicesQueryBuilder) },
        new GraphQlFieldMetadata { Name = @"SharedAccess", IsComplex = true, QueryBuilderType = typeof(SharedAccessQueryBuilder) },
        new GraphQlFieldMetadata { Name = @"WhiteListValidation", IsComplex = true, QueryBuilderType = typeof(WhiteListValidationQueryBuilder) },
        new GraphQlFieldMetadata { Name = @"ApiVersion", IsComplex = false, QueryBuilderType = null },
    };
}

#endregion

#region *** Query builder KSeFUserPropertiesTypeQueryBuilder ***

/// <summary>
/// Selects fields of KSeFUserPropertiesType: Authorized, Credentials, AuthorizedBy, AuthorizedAt
/// and CertificateId through scalar calls, and CertificateType2 with a nested
/// CertificateType2QueryBuilder.
/// </summary>
public class KSeFUserPropertiesTypeQueryBuilder
    : GraphQlQueryBuilder<KSeFUserPropertiesTypeQueryBuilder>
{
    protected override string TypeName
    {
        // Keeps the "KSeF" casing used elsewhere in this namespace; the literal alone decides the
        // type name.
        get { return @"KSeFUserPropertiesType"; }
    }

    public override global::System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
    {
        // Returns the six-entry static array shared by all instances.
        get { return AllFieldMetadata; }
    }

    /// <summary>
    /// Retrieves the value of the <c>Authorized</c> field.
    /// </summary>
    public KSeFUserPropertiesTypeQueryBuilder WithAuthorized(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        return WithScalarField(@"Authorized", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>Authorized</c> field.
    /// </summary>
    public KSeFUserPropertiesTypeQueryBuilder ExceptAuthorized()
    {
        return ExceptField(@"Authorized");
    }

    /// <summary>
    /// Retrieves the value of the <c>Credentials</c> field.
    /// </summary>
    public KSeFUserPropertiesTypeQueryBuilder WithCredentials(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // Unlike WithCredentials on GetPermissionsKSeFResponseTypeQueryBuilder, which takes a
        // CredentialQueryBuilder, this overload takes no nested builder and forwards a scalar
        // call.
        return WithScalarField(@"Credentials", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>Credentials</c> field.
    /// </summary>
    public KSeFUserPropertiesTypeQueryBuilder ExceptCredentials()
    {
        return ExceptField(@"Credentials");
    }

    /// <summary>
    /// Retrieves the value of the <c>AuthorizedBy</c> field.
    /// </summary>
    public KSeFUserPropertiesTypeQueryBuilder WithAuthorizedBy(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // AuthorizedBy, AuthorizedAt and Authorized are three separate fields. Requesting one adds
        // neither of the others.
        return WithScalarField(@"AuthorizedBy", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>AuthorizedBy</c> field.
    /// </summary>
    public KSeFUserPropertiesTypeQueryBuilder ExceptAuthorizedBy()
    {
        return ExceptField(@"AuthorizedBy");
    }

    /// <summary>
    /// Retrieves the value of the <c>AuthorizedAt</c> field.
    /// </summary>
    public KSeFUserPropertiesTypeQueryBuilder WithAuthorizedAt(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        return WithScalarField(@"AuthorizedAt", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>AuthorizedAt</c> field.
    /// </summary>
    public KSeFUserPropertiesTypeQueryBuilder ExceptAuthorizedAt()
    {
        return ExceptField(@"AuthorizedAt");
    }

    /// <summary>
    /// Retrieves the value of the <c>CertificateId</c> field.
    /// </summary>
    public KSeFUserPropertiesTypeQueryBuilder WithCertificateId(string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // Forwarded as a scalar name. The digit-suffixed CertificateType2 field below is the
        // nested one.
        return WithScalarField(@"CertificateId", alias, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>CertificateId</c> field.
    /// </summary>
    public KSeFUserPropertiesTypeQueryBuilder ExceptCertificateId()
    {
        return ExceptField(@"CertificateId");
    }

    /// <summary>
    /// Retrieves the value of the <c>CertificateType2</c> field.
    /// </summary>
    public KSeFUserPropertiesTypeQueryBuilder WithCertificateType2(CertificateType2QueryBuilder certificateType2QueryBuilder, string? alias = null, global::Lorvomex.GraphQL.ClientApi.SkipDirective skip = null, global::Lorvomex.GraphQL.ClientApi.IncludeDirective include = null)
    { 
        // The "2" is part of the field name and of the builder type, CertificateType2QueryBuilder.
        // Both appear unchanged in the forwarded literal and in the metadata.
        return WithObjectField(@"CertificateType2", alias, certificateType2QueryBuilder, new GraphQlDirective[] { skip, include });
    }
    
    /// <summary>
    /// Removes the <c>CertificateType2</c> field.
    /// </summary>
    public KSeFUserPropertiesTypeQueryBuilder ExceptCertificateType2()
    {
        return ExceptField(@"CertificateType2");
    }
    /// <summary>
    /// Six entries in method order. CertificateType2 is the only one naming a builder type, which
    /// matches the WithCertificateType2 parameter.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
    {
        new GraphQlFieldMetadata { Name = @"Authorized", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"Credentials", IsComplex = true, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"AuthorizedBy", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"AuthorizedAt", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"CertificateId", IsComplex = false, QueryBuilderType = null },
        new GraphQlFieldMetadata { Name = @"CertificateType2", IsComplex = true, QueryBuilderType = typeof(CertificateType2QueryBuilder) },
    };
}

#endregion
}
