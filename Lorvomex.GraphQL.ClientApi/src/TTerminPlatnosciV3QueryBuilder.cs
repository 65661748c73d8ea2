/*
 * Selects fields of the TTerminPlatnosciV3 type, one scalar and one object. TerminPlatnosci goes
 * through WithScalarField with a name, an alias and directives. TerminPlatnosciOpis needs a child
 * TTerminPlatnosciOpisV3QueryBuilder, which is handed to WithObjectField so that the nested
 * selection comes from that builder. Both Except methods send just the field name to ExceptField.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;

public class TTerminPlatnosciV3QueryBuilder : GraphQlQueryBuilder<TTerminPlatnosciV3QueryBuilder>
{
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
	{
		new GraphQlFieldMetadata { Name = "TerminPlatnosci" },
		new GraphQlFieldMetadata { Name = "TerminPlatnosciOpis", IsComplex = true, QueryBuilderType = typeof(TTerminPlatnosciOpisV3QueryBuilder) },
	};

	protected override string TypeName => "TTerminPlatnosciV3";

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public TTerminPlatnosciV3QueryBuilder() : base(null, null)
	{
	}

	public TTerminPlatnosciV3QueryBuilder WithTerminPlatnosci(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("TerminPlatnosci", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public TTerminPlatnosciV3QueryBuilder ExceptTerminPlatnosci()
	{
		return this.ExceptField("TerminPlatnosci");
	}

	/// <summary>
	/// The caller builds the nested selection first and passes it in; the builder goes to
	/// WithObjectField between the alias and the directives.
	/// </summary>
	public TTerminPlatnosciV3QueryBuilder WithTerminPlatnosciOpis(TTerminPlatnosciOpisV3QueryBuilder tTerminPlatnosciOpisV3QueryBuilder, string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithObjectField("TerminPlatnosciOpis", alias, tTerminPlatnosciOpisV3QueryBuilder, new GraphQlDirective[] { skip, include }, null);
	}

	public TTerminPlatnosciV3QueryBuilder ExceptTerminPlatnosciOpis()
	{
		return this.ExceptField("TerminPlatnosciOpis");
	}
}
