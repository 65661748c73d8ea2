/*
 * Builds the GraphQL selection set for the AppStreamDbBackup type. Each With method adds one field
 * by its exact schema name, and each Except method removes it, both through the inherited
 * GraphQlQueryBuilder helpers. Scalar fields go through WithScalarField. AppStream and
 * AppStreamDbRestores go through WithObjectField and take a nested builder that chooses their
 * sub-fields. Every method returns the builder type, so calls chain, for example new
 * AppStreamDbBackupQueryBuilder().WithId().WithFileName().WithAppStream(new
 * AppStreamQueryBuilder().WithId()). The static AllFieldMetadata table lists the same eleven names
 * in the same order and is returned by the AllFields override.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AppStreamDbBackupQueryBuilder : GraphQlQueryBuilder<AppStreamDbBackupQueryBuilder>
    {
        /// <summary>
        /// The GraphQL type name reported through the TypeName override. It is a fixed string, so
        /// renaming the C# class does not change it.
        /// </summary>
        protected override string TypeName => "AppStreamDbBackup";
        /// <summary>
        /// Returns the shared static table below, so every instance reports the same field list.
        /// Its entries must stay in step with the names used by the With and Except methods.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Adds the AppStream object field, with the passed AppStreamQueryBuilder supplying the
        /// nested selection; the metadata entry for AppStream marks it IsComplex with that same
        /// builder type. The skip and include directives always go into a two-element array, even
        /// when one or both are null, and the base decides how null entries are treated.
        /// </summary>
        public AppStreamDbBackupQueryBuilder WithAppStream(AppStreamQueryBuilder appStreamQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AppStream", alias, appStreamQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Removes the field by the same literal used in WithAppStream. The two strings must match,
        /// or the removal targets a different field.
        /// </summary>
        public AppStreamDbBackupQueryBuilder ExceptAppStream()
        {
            return ExceptField("AppStream");
        }

        /// <summary>
        /// Scalar fields pass no nested builder. The optional alias renames the field in the
        /// response, and every omitted argument defaults to null.
        /// </summary>
        public AppStreamDbBackupQueryBuilder WithAppStreamId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AppStreamId", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamDbBackupQueryBuilder ExceptAppStreamId()
        {
            return ExceptField("AppStreamId");
        }

        public AppStreamDbBackupQueryBuilder WithFileName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FileName", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamDbBackupQueryBuilder ExceptFileName()
        {
            return ExceptField("FileName");
        }

        public AppStreamDbBackupQueryBuilder WithTaskId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TaskId", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamDbBackupQueryBuilder ExceptTaskId()
        {
            return ExceptField("TaskId");
        }

        public AppStreamDbBackupQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamDbBackupQueryBuilder ExceptStatus()
        {
            return ExceptField("Status");
        }

        /// <summary>
        /// AppStreamDbRestores is the second object field in this type. Its sub-fields come from an
        /// AppStreamDbRestoreQueryBuilder, which matches the QueryBuilderType recorded for it in
        /// AllFieldMetadata.
        /// </summary>
        public AppStreamDbBackupQueryBuilder WithAppStreamDbRestores(AppStreamDbRestoreQueryBuilder appStreamDbRestoreQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AppStreamDbRestores", alias, appStreamDbRestoreQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public AppStreamDbBackupQueryBuilder ExceptAppStreamDbRestores()
        {
            return ExceptField("AppStreamDbRestores");
        }

        public AppStreamDbBackupQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamDbBackupQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public AppStreamDbBackupQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamDbBackupQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public AppStreamDbBackupQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamDbBackupQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public AppStreamDbBackupQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamDbBackupQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public AppStreamDbBackupQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamDbBackupQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }


        /// <summary>
        /// The only constructor takes no arguments and passes null for both base constructor
        /// parameters. Callers create a builder with new and then chain With calls on it.
        /// </summary>
        public AppStreamDbBackupQueryBuilder(): base(null, null)
        {
        }

        /// <summary>
        /// Static and readonly, so one array is created for the type and shared by all instances.
        /// Entries follow the order of the With methods. The two object fields carry IsComplex and
        /// their nested builder type, while the scalar entries set only Name.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "AppStream", IsComplex = true, QueryBuilderType = typeof(AppStreamQueryBuilder) }, 
            new GraphQlFieldMetadata { Name = "AppStreamId" }, 
            new GraphQlFieldMetadata { Name = "FileName" }, 
            new GraphQlFieldMetadata { Name = "TaskId" }, 
            new GraphQlFieldMetadata { Name = "Status" }, 
            new GraphQlFieldMetadata { Name = "AppStreamDbRestores", IsComplex = true, QueryBuilderType = typeof(AppStreamDbRestoreQueryBuilder) }, 
            new GraphQlFieldMetadata { Name = "Id" }, 
            new GraphQlFieldMetadata { Name = "CreatedAt" }, 
            new GraphQlFieldMetadata { Name = "CreatedBy" }, 
            new GraphQlFieldMetadata { Name = "ModifiedAt" }, 
            new GraphQlFieldMetadata { Name = "ModifiedBy" }, 
        };
    }
}
