/*
 * Holds two GraphQL selection builders: one for the AssignedProfileItem type, with scalar fields
 * ApplicationKey and ProfileKey, and one for the WSSubscription root, which composes a
 * subscription operation. The subscription builder passes the operation keyword and an optional
 * operation name to the base constructor, and it lets callers declare operation variables through
 * WithParameter. It adds each subscription field together with a caller-built nested selection.
 * Four of its five fields take arguments, which the With methods pack into a list of name and
 * value pairs in a fixed order before handing them to WithObjectField; the fifth field takes none.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System;
using System.Collections.Generic;


/// <summary>
/// The selection builder for AssignedProfileItem. Both of its fields are scalar, so its With
/// methods take only an alias and the skip and include directives.
/// </summary>
public class AssignedProfileItemQueryBuilder : GraphQlQueryBuilder<AssignedProfileItemQueryBuilder>
{

	protected override string TypeName => "AssignedProfileItem";
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
	{
		new GraphQlFieldMetadata
		{
			// Both entries are plain scalars with no arguments and no nested builder.
			Name = "ApplicationKey"
		},
		new GraphQlFieldMetadata
		{
			Name = "ProfileKey"
		}
	};

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public AssignedProfileItemQueryBuilder WithApplicationKey(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithScalarField("ApplicationKey", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public AssignedProfileItemQueryBuilder ExceptApplicationKey()
	{
		return ExceptField("ApplicationKey");
	}

	public AssignedProfileItemQueryBuilder WithProfileKey(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithScalarField("ProfileKey", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public AssignedProfileItemQueryBuilder ExceptProfileKey()
	{
		return ExceptField("ProfileKey");
	}
}

public class WsSubscriptionQueryBuilder : GraphQlQueryBuilder<WsSubscriptionQueryBuilder>
{

	/// <summary>
	/// The casing differs from the C# class name, and it is this string, not the class name, that
	/// the override supplies.
	/// </summary>
	protected override string TypeName => "WSSubscription";
	/// <summary>
	/// The entries hold the exact field-name strings that the With and Except methods below pass,
	/// including their lower-case first letters.
	/// </summary>
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
	{
		new GraphQlFieldMetadata
		{
			// RequiresParameters is set on the four fields whose With methods add arguments.
			// onKSeFOperatingStatusUpdateGeneral is the only entry without it, and its With method
			// adds no arguments.
			Name = "onKSeFNotificationUser",
			RequiresParameters = true,
			IsComplex = true,
			QueryBuilderType = typeof(StandardWebsocketNotificationQueryBuilder)
		},
		new GraphQlFieldMetadata
		{
			Name = "onKSeFOperatingStatusUpdateGeneral",
			IsComplex = true,
			QueryBuilderType = typeof(KSeFOperatingStatusMessageQueryBuilder)
		},
		new GraphQlFieldMetadata
		{
			Name = "onAutoPostingInitializationCompleted",
			RequiresParameters = true,
			IsComplex = true,
			QueryBuilderType = typeof(OnAutoPostingInitializationCompletedSubscriptionResponseQueryBuilder)
		},
		new GraphQlFieldMetadata
		{
			Name = "onAutoPostingInitializationStatusChanged",
			RequiresParameters = true,
			IsComplex = true,
			QueryBuilderType = typeof(OnAutoPostingInitializationStatusChangedResponseQueryBuilder)
		},
		new GraphQlFieldMetadata
		{
			Name = "onAutoPostingResetInitializationCompleted",
			RequiresParameters = true,
			IsComplex = true,
			QueryBuilderType = typeof(OnAutoPostingResetInitializationCompletedResponseQueryBuilder)
		}
	};

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	/// <summary>
	/// This is the only constructor declared in the document. It passes "subscription" as the
	/// operation type to the base together with the optional operation name, which stays null when
	/// omitted.
	/// </summary>
	public WsSubscriptionQueryBuilder(string operationName = null)
		: base("subscription", operationName)
	{
	}

	/// <summary>
	/// Declares an operation-level parameter through the base WithParameterInternal and returns
	/// that call's result, so the declaration can sit in the same chain as the field selections. T
	/// is the parameter's value type.
	/// </summary>
	public WsSubscriptionQueryBuilder WithParameter<T>(GraphQlQueryParameter<T> parameter)
	{
		return WithParameterInternal(parameter);
	}

	public WsSubscriptionQueryBuilder WithOnKSeFNotificationUser(StandardWebsocketNotificationQueryBuilder standardWebsocketNotificationQueryBuilder, QueryBuilderParameter<string> userId, QueryBuilderParameter<string> companyId, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		// Both arguments are added unconditionally, unlike the optional where in WithEnvironments,
		// so userId and companyId are placed in the list even when the caller passes null. The
		// list order is userId, then companyId.
		List<QueryBuilderArgumentInfo> queryBuilderArgumentInfos = new List<QueryBuilderArgumentInfo>();

		queryBuilderArgumentInfos.Add(new QueryBuilderArgumentInfo
		{
			ArgumentName = "userId",
			ArgumentValue = userId
		});

		queryBuilderArgumentInfos.Add(new QueryBuilderArgumentInfo
		{
			ArgumentName = "companyId",
			ArgumentValue = companyId
		});

		return WithObjectField("onKSeFNotificationUser", alias, standardWebsocketNotificationQueryBuilder, new GraphQlDirective[] { skip, include }, queryBuilderArgumentInfos);
	}

	/// <summary>
	/// Removal is by field name alone, so no arguments are given here.
	/// </summary>
	public WsSubscriptionQueryBuilder ExceptOnKSeFNotificationUser()
	{
		return ExceptField("onKSeFNotificationUser");
	}

	/// <summary>
	/// No argument list is built here, and null is passed for the arguments, matching the metadata
	/// entry that lacks RequiresParameters.
	/// </summary>
	public WsSubscriptionQueryBuilder WithOnKSeFOperatingStatusUpdateGeneral(KSeFOperatingStatusMessageQueryBuilder kSeFOperatingStatusMessageQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithObjectField("onKSeFOperatingStatusUpdateGeneral", alias, kSeFOperatingStatusMessageQueryBuilder, new GraphQlDirective[] { skip, include }, null);
	}

	public WsSubscriptionQueryBuilder ExceptOnKSeFOperatingStatusUpdateGeneral()
	{
		return ExceptField("onKSeFOperatingStatusUpdateGeneral");
	}

	public WsSubscriptionQueryBuilder WithOnAutoPostingInitializationCompleted(OnAutoPostingInitializationCompletedSubscriptionResponseQueryBuilder onAutoPostingInitializationCompletedSubscriptionResponseQueryBuilder, QueryBuilderParameter<Guid?> companyId, QueryBuilderParameter<Guid?> userId, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		// The arguments are listed companyId first, then userId, the reverse of
		// WithOnKSeFNotificationUser. Both are nullable Guid parameters rather than strings, and
		// each is added even when the caller passes null.
		List<QueryBuilderArgumentInfo> queryBuilderArgumentInfos = new List<QueryBuilderArgumentInfo>();

		queryBuilderArgumentInfos.Add(new QueryBuilderArgumentInfo
		{
			ArgumentName = "companyId",
			ArgumentValue = companyId
		});

		queryBuilderArgumentInfos.Add(new QueryBuilderArgumentInfo
		{
			ArgumentName = "userId",
			ArgumentValue = userId
		});

		return WithObjectField("onAutoPostingInitializationCompleted", alias, onAutoPostingInitializationCompletedSubscriptionResponseQueryBuilder, new GraphQlDirective[] { skip, include }, queryBuilderArgumentInfos);
	}

	public WsSubscriptionQueryBuilder ExceptOnAutoPostingInitializationCompleted()
	{
		return ExceptField("onAutoPostingInitializationCompleted");
	}

	public WsSubscriptionQueryBuilder WithOnAutoPostingInitializationStatusChanged(OnAutoPostingInitializationStatusChangedResponseQueryBuilder onAutoPostingInitializationStatusChangedResponseQueryBuilder, QueryBuilderParameter<Guid?> companyId, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		// Only companyId is sent for this field, as a single-entry list.
		List<QueryBuilderArgumentInfo> queryBuilderArgumentInfos = new List<QueryBuilderArgumentInfo>();

		queryBuilderArgumentInfos.Add(new QueryBuilderArgumentInfo
		{
			ArgumentName = "companyId",
			ArgumentValue = companyId
		});

		return WithObjectField("onAutoPostingInitializationStatusChanged", alias, onAutoPostingInitializationStatusChangedResponseQueryBuilder, new GraphQlDirective[] { skip, include }, queryBuilderArgumentInfos);
	}

	public WsSubscriptionQueryBuilder ExceptOnAutoPostingInitializationStatusChanged()
	{
		return ExceptField("onAutoPostingInitializationStatusChanged");
	}

	public WsSubscriptionQueryBuilder WithOnAutoPostingResetInitializationCompleted(OnAutoPostingResetInitializationCompletedResponseQueryBuilder onAutoPostingResetInitializationCompletedResponseQueryBuilder, QueryBuilderParameter<Guid?> companyId, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		// Uses the same single companyId argument shape as
		// WithOnAutoPostingInitializationStatusChanged, with the reset-completion response builder
		// supplying the nested selection.
		List<QueryBuilderArgumentInfo> queryBuilderArgumentInfos = new List<QueryBuilderArgumentInfo>();

		queryBuilderArgumentInfos.Add(new QueryBuilderArgumentInfo
		{
			ArgumentName = "companyId",
			ArgumentValue = companyId
		});

		return WithObjectField("onAutoPostingResetInitializationCompleted", alias, onAutoPostingResetInitializationCompletedResponseQueryBuilder, new GraphQlDirective[] { skip, include }, queryBuilderArgumentInfos);
	}

	public WsSubscriptionQueryBuilder ExceptOnAutoPostingResetInitializationCompleted()
	{
		return ExceptField("onAutoPostingResetInitializationCompleted");
	}
}
