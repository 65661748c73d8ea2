/*
 * Selects the Email and Telefon scalar fields of the TDaneKontaktoweV2 type. Each With method
 * sends the field name, an optional alias and the skip and include directives to the base's
 * WithScalarField. Each Except method sends only the name to ExceptField, and all of them return
 * the builder for chaining.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;

public class TDaneKontaktoweV2QueryBuilder : GraphQlQueryBuilder<TDaneKontaktoweV2QueryBuilder>
{
	/// <summary>
	/// Static array shared by all instances, returned as-is by AllFields.
	/// </summary>
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
	{
		new GraphQlFieldMetadata { Name = "Email" },
		new GraphQlFieldMetadata { Name = "Telefon" },
	};

	protected override string TypeName => "TDaneKontaktoweV2";

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public TDaneKontaktoweV2QueryBuilder() : base(null, null)
	{
	}

	public TDaneKontaktoweV2QueryBuilder WithEmail(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("Email", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public TDaneKontaktoweV2QueryBuilder ExceptEmail()
	{
		return this.ExceptField("Email");
	}

	public TDaneKontaktoweV2QueryBuilder WithTelefon(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("Telefon", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public TDaneKontaktoweV2QueryBuilder ExceptTelefon()
	{
		return this.ExceptField("Telefon");
	}
}
