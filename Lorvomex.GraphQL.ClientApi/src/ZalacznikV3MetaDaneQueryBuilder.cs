/*
 * Selects the Klucz and Wartosc scalar fields of the ZalacznikV3MetaDane type. Each With method
 * sends the name, an optional alias and the skip and include directives to WithScalarField, and
 * each Except method sends the name to ExceptField. ZalacznikV3TabelaQueryBuilder uses this class
 * as the child builder for its MetaDane field.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;

public class ZalacznikV3MetaDaneQueryBuilder : GraphQlQueryBuilder<ZalacznikV3MetaDaneQueryBuilder>
{
	/// <summary>
	/// Static and shared by all instances; the names match the literals below.
	/// </summary>
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
	{
		new GraphQlFieldMetadata { Name = "Klucz" },
		new GraphQlFieldMetadata { Name = "Wartosc" },
	};

	protected override string TypeName => "ZalacznikV3MetaDane";

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public ZalacznikV3MetaDaneQueryBuilder() : base(null, null)
	{
	}

	public ZalacznikV3MetaDaneQueryBuilder WithKlucz(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("Klucz", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZalacznikV3MetaDaneQueryBuilder ExceptKlucz()
	{
		return this.ExceptField("Klucz");
	}

	public ZalacznikV3MetaDaneQueryBuilder WithWartosc(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("Wartosc", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZalacznikV3MetaDaneQueryBuilder ExceptWartosc()
	{
		return this.ExceptField("Wartosc");
	}
}
