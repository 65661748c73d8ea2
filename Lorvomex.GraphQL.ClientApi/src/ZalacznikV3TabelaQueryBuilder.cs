/*
 * Selects fields of the ZalacznikV3Tabela type, a mix of nested objects and scalars. MetaDane,
 * Naglowek and Wiersz each need a child builder, which goes to WithObjectField so that the nested
 * selection comes from it. Opis and Suma go through WithScalarField. Every Except method sends
 * only the field name to ExceptField, and every method returns the builder for chaining.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;

public class ZalacznikV3TabelaQueryBuilder : GraphQlQueryBuilder<ZalacznikV3TabelaQueryBuilder>
{
	/// <summary>
	/// Three entries record their child builder type in QueryBuilderType, and each of those types
	/// is the parameter type of the matching With method. The order here is the order AllFields
	/// reports.
	/// </summary>
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
	{
		new GraphQlFieldMetadata { Name = "MetaDane", IsComplex = true, QueryBuilderType = typeof(ZalacznikV3MetaDaneQueryBuilder) },
		new GraphQlFieldMetadata { Name = "Opis" },
		new GraphQlFieldMetadata { Name = "Naglowek", IsComplex = true, QueryBuilderType = typeof(ZalacznikV3TabelaNaglowekKolumnaQueryBuilder) },
		new GraphQlFieldMetadata { Name = "Wiersz", IsComplex = true, QueryBuilderType = typeof(ZalacznikV3TabelaWierszQueryBuilder) },
		new GraphQlFieldMetadata { Name = "Suma", IsComplex = true },
	};

	protected override string TypeName => "ZalacznikV3Tabela";

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public ZalacznikV3TabelaQueryBuilder() : base(null, null)
	{
	}

	/// <summary>
	/// Example: WithMetaDane(new ZalacznikV3MetaDaneQueryBuilder().WithKlucz()) sends "MetaDane", a
	/// null alias, that child builder and the array {null, null}.
	/// </summary>
	public ZalacznikV3TabelaQueryBuilder WithMetaDane(ZalacznikV3MetaDaneQueryBuilder zalacznikV3MetaDaneQueryBuilder, string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithObjectField("MetaDane", alias, zalacznikV3MetaDaneQueryBuilder, new GraphQlDirective[] { skip, include }, null);
	}

	public ZalacznikV3TabelaQueryBuilder ExceptMetaDane()
	{
		return this.ExceptField("MetaDane");
	}

	public ZalacznikV3TabelaQueryBuilder WithOpis(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("Opis", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZalacznikV3TabelaQueryBuilder ExceptOpis()
	{
		return this.ExceptField("Opis");
	}

	/// <summary>
	/// The field is named "Naglowek", but the child builder type is
	/// ZalacznikV3TabelaNaglowekKolumnaQueryBuilder, as recorded in the metadata.
	/// </summary>
	public ZalacznikV3TabelaQueryBuilder WithNaglowek(ZalacznikV3TabelaNaglowekKolumnaQueryBuilder zalacznikV3TabelaNaglowekKolumnaQueryBuilder, string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithObjectField("Naglowek", alias, zalacznikV3TabelaNaglowekKolumnaQueryBuilder, new GraphQlDirective[] { skip, include }, null);
	}

	public ZalacznikV3TabelaQueryBuilder ExceptNaglowek()
	{
		return this.ExceptField("Naglowek");
	}

	public ZalacznikV3TabelaQueryBuilder WithWiersz(ZalacznikV3TabelaWierszQueryBuilder zalacznikV3TabelaWierszQueryBuilder, string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithObjectField("Wiersz", alias, zalacznikV3TabelaWierszQueryBuilder, new GraphQlDirective[] { skip, include }, null);
	}

	public ZalacznikV3TabelaQueryBuilder ExceptWiersz()
	{
		return this.ExceptField("Wiersz");
	}

	/// <summary>
	/// Suma goes through WithScalarField, so this method takes no child builder.
	/// </summary>
	public ZalacznikV3TabelaQueryBuilder WithSuma(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("Suma", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZalacznikV3TabelaQueryBuilder ExceptSuma()
	{
		return this.ExceptField("Suma");
	}
}
