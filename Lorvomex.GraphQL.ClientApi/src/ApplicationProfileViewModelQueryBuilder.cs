/*
 * Builds GraphQL selection sets for ApplicationProfileViewModel, a type whose ten fields are all
 * scalar, so every selection method goes through WithScalarField and none takes a nested builder.
 * Each With method adds one field by its literal schema name, with an optional alias and the skip
 * and include directives. Each Except method drops one field through ExceptField. Both kinds
 * return a builder of this type, so calls chain. AllFieldMetadata records the same ten names with
 * no complex flags and is served through AllFields.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class
        ApplicationProfileViewModelQueryBuilder : GraphQlQueryBuilder<ApplicationProfileViewModelQueryBuilder>
    {
        /// <summary>
        /// GraphQL type name passed to the base class; it must match the server schema exactly,
        /// independent of the C# class name.
        /// </summary>
        protected override string TypeName { get { return "ApplicationProfileViewModel"; } }

        /// <summary>
        /// Hands back the static array shared by all instances, so the ten entries and their order
        /// are the same for every builder of this type.
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        /// <summary>
        /// A non-null alias makes the value come back under that key, so
        /// WithAvailableProfileId("profileId") yields profileId in the response. The skip and
        /// include directives go into the array even when null.
        /// </summary>
        public ApplicationProfileViewModelQueryBuilder WithAvailableProfileId(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("AvailableProfileId", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Uses the same literal as WithAvailableProfileId; changing one string without the other,
        /// or without the table entry, leaves the pair pointing at different fields.
        /// </summary>
        public ApplicationProfileViewModelQueryBuilder ExceptAvailableProfileId()
        {
            return ExceptField("AvailableProfileId");
        }

        public ApplicationProfileViewModelQueryBuilder WithAvailableProfileName(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("AvailableProfileName", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationProfileViewModelQueryBuilder ExceptAvailableProfileName()
        {
            return ExceptField("AvailableProfileName");
        }

        public ApplicationProfileViewModelQueryBuilder WithAvailableProfileKey(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("AvailableProfileKey", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationProfileViewModelQueryBuilder ExceptAvailableProfileKey()
        {
            return ExceptField("AvailableProfileKey");
        }

        /// <summary>
        /// The Application fields follow the same pattern as the AvailableProfile fields: one
        /// literal name per With/Except pair, each matching an entry in AllFieldMetadata.
        /// </summary>
        public ApplicationProfileViewModelQueryBuilder WithApplicationId(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("ApplicationId", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationProfileViewModelQueryBuilder ExceptApplicationId()
        {
            return ExceptField("ApplicationId");
        }

        public ApplicationProfileViewModelQueryBuilder WithApplicationKey(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("ApplicationKey", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationProfileViewModelQueryBuilder ExceptApplicationKey()
        {
            return ExceptField("ApplicationKey");
        }

        public ApplicationProfileViewModelQueryBuilder WithApplicationName(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("ApplicationName", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationProfileViewModelQueryBuilder ExceptApplicationName()
        {
            return ExceptField("ApplicationName");
        }

        /// <summary>
        /// The audit fields CreatedAt, CreatedBy, ModifiedAt and ModifiedBy are plain scalars here;
        /// their value format is set by the server schema, not by this builder.
        /// </summary>
        public ApplicationProfileViewModelQueryBuilder WithCreatedAt(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationProfileViewModelQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public ApplicationProfileViewModelQueryBuilder WithCreatedBy(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationProfileViewModelQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public ApplicationProfileViewModelQueryBuilder WithModifiedAt(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationProfileViewModelQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public ApplicationProfileViewModelQueryBuilder WithModifiedBy(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationProfileViewModelQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }
        /// <summary>
        /// Ten scalar entries in the same order as the With methods. None sets IsComplex or
        /// QueryBuilderType, because no field of this type takes a nested selection.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata(){ Name="AvailableProfileId"}, new GraphQlFieldMetadata(){ Name="AvailableProfileName"}, new GraphQlFieldMetadata(){ Name="AvailableProfileKey"}, new GraphQlFieldMetadata(){ Name="ApplicationId"}, new GraphQlFieldMetadata(){ Name="ApplicationKey"}, new GraphQlFieldMetadata(){ Name="ApplicationName"}, new GraphQlFieldMetadata(){ Name="CreatedAt"}, new GraphQlFieldMetadata(){ Name="CreatedBy"}, new GraphQlFieldMetadata(){ Name="ModifiedAt"}, new GraphQlFieldMetadata(){ Name="ModifiedBy"}, 
        };
    }
}
