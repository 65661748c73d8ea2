/*
 * Selects fields of the GetAttachmentSettingsResponse GraphQL type, which has two fields,
 * AllowedAttachmentExtensions and AllowedAttachmentMimeTypes. Each field has a With method, which
 * adds it under an optional alias with skip/include directives, and an Except method, which
 * removes it by name. Both fields are flagged IsComplex in the metadata but carry no
 * QueryBuilderType. Both are added through WithScalarField, so callers supply no nested selection
 * for them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class GetAttachmentSettingsResponseQueryBuilder : GraphQlQueryBuilder<GetAttachmentSettingsResponseQueryBuilder>
    {
        protected override string TypeName => "GetAttachmentSettingsResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata{Name = "AllowedAttachmentExtensions", IsComplex=true},
            new GraphQlFieldMetadata{Name = "AllowedAttachmentMimeTypes", IsComplex=true},
        };

        public GetAttachmentSettingsResponseQueryBuilder WithAllowedAttachmentExtensions(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // There is no sub-builder parameter here, because the metadata names no builder type
            // for this field.
            return WithScalarField("AllowedAttachmentExtensions", alias, new GraphQlDirective[] { skip, include });
        }

        public GetAttachmentSettingsResponseQueryBuilder ExceptAllowedAttachmentExtensions()
        {
            return ExceptField("AllowedAttachmentExtensions");
        }

        public GetAttachmentSettingsResponseQueryBuilder WithAllowedAttachmentMimeTypes(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AllowedAttachmentMimeTypes", alias, new GraphQlDirective[] { skip, include });
        }

        public GetAttachmentSettingsResponseQueryBuilder ExceptAllowedAttachmentMimeTypes()
        {
            return ExceptField("AllowedAttachmentMimeTypes");
        }
    }

}
