/*
 * Builds the selection for PlatformVersionQueryResponse, which has two scalar fields, Version and
 * GitCommit. Each field has a With method that forwards the name, an optional alias and the skip
 * and include directives to the base builder, and an Except method that names the field to leave
 * out.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System;
using System.Collections.Generic;


public class PlatformVersionQueryResponseQueryBuilder : GraphQlQueryBuilder<PlatformVersionQueryResponseQueryBuilder>
{

	protected override string TypeName => "PlatformVersionQueryResponse";
	/// <summary>
	/// Both entries are scalar, so neither sets IsComplex or a nested builder type.
	/// </summary>
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
	{
		new GraphQlFieldMetadata
		{
			Name = "Version"
		},
		new GraphQlFieldMetadata
		{
			Name = "GitCommit"
		}
	};

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public PlatformVersionQueryResponseQueryBuilder WithVersion(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithScalarField("Version", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public PlatformVersionQueryResponseQueryBuilder ExceptVersion()
	{
		return ExceptField("Version");
	}

	public PlatformVersionQueryResponseQueryBuilder WithGitCommit(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithScalarField("GitCommit", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public PlatformVersionQueryResponseQueryBuilder ExceptGitCommit()
	{
		return ExceptField("GitCommit");
	}
}
