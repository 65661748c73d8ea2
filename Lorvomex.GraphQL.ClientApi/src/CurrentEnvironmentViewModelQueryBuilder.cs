/*
 * Builds the selection set for the CurrentEnvironmentViewModel GraphQL type through a fluent API
 * over GraphQlQueryBuilder. A static metadata table lists the ten selectable fields, marks the
 * four object-valued ones and names the nested builder type each of them expects, and AllFields
 * exposes that table to the base class. Each With method hands a field name, an optional alias and
 * the skip and include directives to the base; object fields also take a caller-built nested
 * builder. Each Except method names a field to leave out, and every method returns this builder
 * type, so calls can be chained.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System;
using System.Collections.Generic;


public class CurrentEnvironmentViewModelQueryBuilder : GraphQlQueryBuilder<CurrentEnvironmentViewModelQueryBuilder>
{

	/// <summary>
	/// The string is the GraphQL schema type name this builder supplies to its base; it is written
	/// out here, not taken from the C# class name.
	/// </summary>
	protected override string TypeName => "CurrentEnvironmentViewModel";
	/// <summary>
	/// Static and readonly, so every instance shares one table, and entry order is the order
	/// AllFields reports. The names must match the strings the With and Except methods pass,
	/// because both sides refer to a field only by its name.
	/// </summary>
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
	{
		new GraphQlFieldMetadata
		{
			// IsComplex marks a field that needs its own nested selection. QueryBuilderType names
			// the builder class that supplies that selection, and here it matches the parameter
			// type of WithUserProperties.
			Name = "UserProperties",
			IsComplex = true,
			QueryBuilderType = typeof(UserPropertiesQueryBuilder)
		},
		new GraphQlFieldMetadata
		{
			Name = "EnvironmentId"
		},
		new GraphQlFieldMetadata
		{
			Name = "Type"
		},
		new GraphQlFieldMetadata
		{
			Name = "UserId"
		},
		new GraphQlFieldMetadata
		{
			Name = "FirstName"
		},
		new GraphQlFieldMetadata
		{
			Name = "LastName"
		},
		new GraphQlFieldMetadata
		{
			Name = "Email"
		},
		new GraphQlFieldMetadata
		{
			Name = "UserRoles",
			IsComplex = true,
			QueryBuilderType = typeof(RoleInfoQueryBuilder)
		},
		new GraphQlFieldMetadata
		{
			Name = "Company",
			IsComplex = true,
			QueryBuilderType = typeof(CurrentCompanyViewModelQueryBuilder)
		},
		new GraphQlFieldMetadata
		{
			Name = "Tenant",
			IsComplex = true,
			QueryBuilderType = typeof(CurrentTenantViewModelQueryBuilder)
		}
	};

	/// <summary>
	/// Exposes the static array through the read-only list interface. This is a reference
	/// conversion, so no copy is made.
	/// </summary>
	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	/// <summary>
	/// For an object field, the caller's nested builder decides which UserProperties subfields are
	/// selected. skip and include are passed together as a two-element array in that order, and
	/// either may be null. The final null means the field gets no arguments.
	/// </summary>
	public CurrentEnvironmentViewModelQueryBuilder WithUserProperties(UserPropertiesQueryBuilder userPropertiesQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithObjectField("UserProperties", alias, userPropertiesQueryBuilder, new GraphQlDirective[] { skip, include }, null);
	}

	public CurrentEnvironmentViewModelQueryBuilder ExceptUserProperties()
	{
		// Passes only the field name to the base ExceptField, using the same string as the
		// metadata entry and WithUserProperties.
		return ExceptField("UserProperties");
	}

	public CurrentEnvironmentViewModelQueryBuilder WithEnvironmentId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		// Scalar fields take no nested builder. This same shape repeats for Type, UserId,
		// FirstName, LastName and Email, and only the name string changes.
		return WithScalarField("EnvironmentId", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public CurrentEnvironmentViewModelQueryBuilder ExceptEnvironmentId()
	{
		return ExceptField("EnvironmentId");
	}

	public CurrentEnvironmentViewModelQueryBuilder WithType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithScalarField("Type", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public CurrentEnvironmentViewModelQueryBuilder ExceptType()
	{
		return ExceptField("Type");
	}

	public CurrentEnvironmentViewModelQueryBuilder WithUserId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithScalarField("UserId", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public CurrentEnvironmentViewModelQueryBuilder ExceptUserId()
	{
		return ExceptField("UserId");
	}

	public CurrentEnvironmentViewModelQueryBuilder WithFirstName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithScalarField("FirstName", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public CurrentEnvironmentViewModelQueryBuilder ExceptFirstName()
	{
		return ExceptField("FirstName");
	}

	public CurrentEnvironmentViewModelQueryBuilder WithLastName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithScalarField("LastName", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public CurrentEnvironmentViewModelQueryBuilder ExceptLastName()
	{
		return ExceptField("LastName");
	}

	public CurrentEnvironmentViewModelQueryBuilder WithEmail(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithScalarField("Email", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public CurrentEnvironmentViewModelQueryBuilder ExceptEmail()
	{
		return ExceptField("Email");
	}

	/// <summary>
	/// Follows the same object-field pattern as WithUserProperties. RoleInfoQueryBuilder supplies
	/// the nested selection, matching the UserRoles metadata entry.
	/// </summary>
	public CurrentEnvironmentViewModelQueryBuilder WithUserRoles(RoleInfoQueryBuilder roleInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithObjectField("UserRoles", alias, roleInfoQueryBuilder, new GraphQlDirective[] { skip, include }, null);
	}

	public CurrentEnvironmentViewModelQueryBuilder ExceptUserRoles()
	{
		return ExceptField("UserRoles");
	}

	/// <summary>
	/// Company and Tenant follow the same pattern, each with its own view-model builder named in
	/// the metadata table.
	/// </summary>
	public CurrentEnvironmentViewModelQueryBuilder WithCompany(CurrentCompanyViewModelQueryBuilder currentCompanyViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithObjectField("Company", alias, currentCompanyViewModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
	}

	public CurrentEnvironmentViewModelQueryBuilder ExceptCompany()
	{
		return ExceptField("Company");
	}

	public CurrentEnvironmentViewModelQueryBuilder WithTenant(CurrentTenantViewModelQueryBuilder currentTenantViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithObjectField("Tenant", alias, currentTenantViewModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
	}

	public CurrentEnvironmentViewModelQueryBuilder ExceptTenant()
	{
		return ExceptField("Tenant");
	}
}
