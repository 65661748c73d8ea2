/*
 * Selects the four scalar fields of the TStatusPodatnikaV2 type through the GraphQlQueryBuilder
 * base. Each With method sends a fixed field name, an optional alias and a two-element directive
 * array holding skip and then include to WithScalarField. Each Except method sends the same name
 * to ExceptField. The literal names are the only link between the methods, the metadata array and
 * the schema, so a changed name must be changed in all three places.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;

public class TStatusPodatnikaV2QueryBuilder : GraphQlQueryBuilder<TStatusPodatnikaV2QueryBuilder>
{
	/// <summary>
	/// Static and read-only; every builder instance reads the same four entries through AllFields.
	/// </summary>
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
	{
		new GraphQlFieldMetadata { Name = "WLikwidcji" },
		new GraphQlFieldMetadata { Name = "WPostepowaniuRestr" },
		new GraphQlFieldMetadata { Name = "WUpdalosci" },
		new GraphQlFieldMetadata { Name = "WSpadku" },
	};

	protected override string TypeName => "TStatusPodatnikaV2";

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public TStatusPodatnikaV2QueryBuilder() : base(null, null)
	{
	}

	public TStatusPodatnikaV2QueryBuilder WithWLikwidcji(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("WLikwidcji", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public TStatusPodatnikaV2QueryBuilder ExceptWLikwidcji()
	{
		return this.ExceptField("WLikwidcji");
	}

	public TStatusPodatnikaV2QueryBuilder WithWPostepowaniuRestr(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("WPostepowaniuRestr", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public TStatusPodatnikaV2QueryBuilder ExceptWPostepowaniuRestr()
	{
		return this.ExceptField("WPostepowaniuRestr");
	}

	/// <summary>
	/// The literal "WUpdalosci" matches the metadata entry exactly and must be kept as written; a
	/// different spelling here would request a field the metadata does not list.
	/// </summary>
	public TStatusPodatnikaV2QueryBuilder WithWUpdalosci(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("WUpdalosci", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public TStatusPodatnikaV2QueryBuilder ExceptWUpdalosci()
	{
		return this.ExceptField("WUpdalosci");
	}

	/// <summary>
	/// With only include given, as in WithWSpadku(include: x), the directive array is {null, x}.
	/// </summary>
	public TStatusPodatnikaV2QueryBuilder WithWSpadku(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("WSpadku", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public TStatusPodatnikaV2QueryBuilder ExceptWSpadku()
	{
		return this.ExceptField("WSpadku");
	}
}
