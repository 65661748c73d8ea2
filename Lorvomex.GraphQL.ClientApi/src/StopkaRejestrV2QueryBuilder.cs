/*
 * Selects fields of the StopkaRejestrV2 type: four scalar fields, each with a With method and an
 * Except method. A With method sends the field name, an optional alias and the skip and include
 * directives to WithScalarField, and an Except method sends only the name to ExceptField. The
 * names sent are the string literals, which are upper case for three fields even though the method
 * names use Pascal casing.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;

public class StopkaRejestrV2QueryBuilder : GraphQlQueryBuilder<StopkaRejestrV2QueryBuilder>
{
	/// <summary>
	/// Static and read-only, so all instances share the same four entries; AllFields returns this
	/// array, and each name must equal the literal used by the matching With and Except methods.
	/// </summary>
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
	{
		new GraphQlFieldMetadata { Name = "PelnaNazwa" },
		new GraphQlFieldMetadata { Name = "KRS" },
		new GraphQlFieldMetadata { Name = "REGON" },
		new GraphQlFieldMetadata { Name = "BDO" },
	};

	protected override string TypeName => "StopkaRejestrV2";

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public StopkaRejestrV2QueryBuilder() : base(null, null)
	{
	}

	public StopkaRejestrV2QueryBuilder WithPelnaNazwa(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("PelnaNazwa", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public StopkaRejestrV2QueryBuilder ExceptPelnaNazwa()
	{
		return this.ExceptField("PelnaNazwa");
	}

	/// <summary>
	/// WithKrs sends "KRS", not "Krs"; only the literal reaches the query, so renaming the method
	/// leaves the output unchanged.
	/// </summary>
	public StopkaRejestrV2QueryBuilder WithKrs(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("KRS", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public StopkaRejestrV2QueryBuilder ExceptKrs()
	{
		return this.ExceptField("KRS");
	}

	public StopkaRejestrV2QueryBuilder WithRegon(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("REGON", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public StopkaRejestrV2QueryBuilder ExceptRegon()
	{
		return this.ExceptField("REGON");
	}

	public StopkaRejestrV2QueryBuilder WithBdo(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("BDO", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public StopkaRejestrV2QueryBuilder ExceptBdo()
	{
		return this.ExceptField("BDO");
	}
}
