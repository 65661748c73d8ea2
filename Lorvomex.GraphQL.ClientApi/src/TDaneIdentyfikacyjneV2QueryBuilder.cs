/*
 * Describes the seven selectable scalar fields of the TDaneIdentyfikacyjneV2 type for the
 * GraphQlQueryBuilder base. Each With method sends one fixed field name, an optional alias and a
 * two-slot directive array to WithScalarField. Each Except method sends the same name to
 * ExceptField. The class keeps no per-instance data of its own: its only field is the static
 * metadata array, which AllFields exposes. TypeName supplies the schema type name as a fixed
 * literal.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;

public class TDaneIdentyfikacyjneV2QueryBuilder : GraphQlQueryBuilder<TDaneIdentyfikacyjneV2QueryBuilder>
{
	/// <summary>
	/// Shared by every instance because it is static; the seven names must stay identical to the
	/// literals in the methods, since those literals are what reach the query.
	/// </summary>
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
	{
		new GraphQlFieldMetadata { Name = "NIP" },
		new GraphQlFieldMetadata { Name = "PelnaNazwa" },
		new GraphQlFieldMetadata { Name = "KodUE" },
		new GraphQlFieldMetadata { Name = "NrVatUE" },
		new GraphQlFieldMetadata { Name = "KodKraju" },
		new GraphQlFieldMetadata { Name = "NrID" },
		new GraphQlFieldMetadata { Name = "BrakID" },
	};

	protected override string TypeName => "TDaneIdentyfikacyjneV2";

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	/// <summary>
	/// Passes null for both base constructor arguments and does nothing else.
	/// </summary>
	public TDaneIdentyfikacyjneV2QueryBuilder() : base(null, null)
	{
	}

	/// <summary>
	/// Worked example: WithNip() with no arguments sends "NIP", a null alias and the array {null,
	/// null}; WithNip("nip") differs only in the alias. The skip slot always comes first and
	/// include second.
	/// </summary>
	public TDaneIdentyfikacyjneV2QueryBuilder WithNip(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("NIP", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public TDaneIdentyfikacyjneV2QueryBuilder ExceptNip()
	{
		return this.ExceptField("NIP");
	}

	public TDaneIdentyfikacyjneV2QueryBuilder WithPelnaNazwa(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("PelnaNazwa", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public TDaneIdentyfikacyjneV2QueryBuilder ExceptPelnaNazwa()
	{
		return this.ExceptField("PelnaNazwa");
	}

	/// <summary>
	/// The literal is "KodUE", while the method name is WithKodUe; editing the literal changes
	/// which field is requested.
	/// </summary>
	public TDaneIdentyfikacyjneV2QueryBuilder WithKodUe(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("KodUE", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public TDaneIdentyfikacyjneV2QueryBuilder ExceptKodUe()
	{
		return this.ExceptField("KodUE");
	}

	public TDaneIdentyfikacyjneV2QueryBuilder WithNrVatUe(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("NrVatUE", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public TDaneIdentyfikacyjneV2QueryBuilder ExceptNrVatUe()
	{
		return this.ExceptField("NrVatUE");
	}

	public TDaneIdentyfikacyjneV2QueryBuilder WithKodKraju(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("KodKraju", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public TDaneIdentyfikacyjneV2QueryBuilder ExceptKodKraju()
	{
		return this.ExceptField("KodKraju");
	}

	/// <summary>
	/// "NrID" and "BrakID" end in upper-case ID, while the method names end in Id; the metadata
	/// uses the literal spelling.
	/// </summary>
	public TDaneIdentyfikacyjneV2QueryBuilder WithNrId(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("NrID", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public TDaneIdentyfikacyjneV2QueryBuilder ExceptNrId()
	{
		return this.ExceptField("NrID");
	}

	public TDaneIdentyfikacyjneV2QueryBuilder WithBrakId(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("BrakID", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public TDaneIdentyfikacyjneV2QueryBuilder ExceptBrakId()
	{
		return this.ExceptField("BrakID");
	}
}
