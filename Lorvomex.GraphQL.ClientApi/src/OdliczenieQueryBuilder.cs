/*
 * Builds the field selection for the Odliczenie GraphQL type on top of the generic
 * GraphQlQueryBuilder base. Each With method sends a fixed field name, an optional alias and the
 * skip and include directives to the base's WithScalarField. Each Except method sends the same
 * name to ExceptField. Every method returns the builder type, so calls can be chained.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;

public class OdliczenieQueryBuilder : GraphQlQueryBuilder<OdliczenieQueryBuilder>
{
	/// <summary>
	/// Static and read-only, so every instance shares these two entries; the names must match the
	/// literals used by the methods below.
	/// </summary>
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
	{
		new GraphQlFieldMetadata { Name = "KwotaOdliczenia" },
		new GraphQlFieldMetadata { Name = "PowodOdliczenia" },
	};

	protected override string TypeName => "Odliczenie";

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public OdliczenieQueryBuilder() : base(null, null)
	{
	}

	public OdliczenieQueryBuilder WithKwotaOdliczenia(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("KwotaOdliczenia", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public OdliczenieQueryBuilder ExceptKwotaOdliczenia()
	{
		return this.ExceptField("KwotaOdliczenia");
	}

	public OdliczenieQueryBuilder WithPowodOdliczenia(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("PowodOdliczenia", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public OdliczenieQueryBuilder ExceptPowodOdliczenia()
	{
		return this.ExceptField("PowodOdliczenia");
	}
}
