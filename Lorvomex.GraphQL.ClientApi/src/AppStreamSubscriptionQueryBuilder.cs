/*
 * Builds the selection set for the AppStreamSubscription GraphQL type, with one With method to add
 * and one Except method to remove each of its eighteen fields. Most are scalars passed to
 * WithScalarField. AppStream and AppStreamSubscriptionApplications are object fields that take a
 * nested builder through WithObjectField. IsApplicationGranted is the only field that takes an
 * argument: it builds a list holding an applicationType entry and hands it to WithScalarField
 * along with the directives. The static AllFieldMetadata table repeats the names in the same
 * order, flags IsApplicationGranted with RequiresParameters and the two object fields with
 * IsComplex and their builder types, and is exposed through AllFields.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AppStreamSubscriptionQueryBuilder : GraphQlQueryBuilder<AppStreamSubscriptionQueryBuilder>
    {
        /// <summary>
        /// Fixed schema type name handed to the base through the TypeName override.
        /// </summary>
        protected override string TypeName => "AppStreamSubscription";
        /// <summary>
        /// Every instance returns the same static eighteen-entry table, so changes to it affect all
        /// builders of this type.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Needs an applicationType parameter, matching the RequiresParameters flag set for this
        /// field in AllFieldMetadata. The value arrives as a QueryBuilderParameter&lt;string&gt;,
        /// and this method passes it through unchanged.
        /// </summary>
        public AppStreamSubscriptionQueryBuilder WithIsApplicationGranted(QueryBuilderParameter<string> applicationType, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // A fresh list is made on each call, so two calls with different applicationType
            // values each carry their own argument.
            var arguments = new List<QueryBuilderArgumentInfo>();
            // ArgumentName must match the schema argument spelling exactly. Here it is lower-camel
            // "applicationType", although the field names in this class are PascalCase.
            arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = "applicationType", ArgumentValue = applicationType });
            
            // Same call as the other scalar fields except for the trailing arguments list. This is
            // the only place in the class that passes arguments to the base.
            return WithScalarField("IsApplicationGranted", alias, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removal takes no argument; only the name "IsApplicationGranted" is passed to
        /// ExceptField.
        /// </summary>
        public AppStreamSubscriptionQueryBuilder ExceptIsApplicationGranted()
        {
            return ExceptField("IsApplicationGranted");
        }

        /// <summary>
        /// Plain scalar field with no arguments. Like every With method here, it returns the
        /// builder so further calls can chain.
        /// </summary>
        public AppStreamSubscriptionQueryBuilder WithCustomerNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CustomerNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptCustomerNumber()
        {
            return ExceptField("CustomerNumber");
        }

        public AppStreamSubscriptionQueryBuilder WithCustomerEmail(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CustomerEmail", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptCustomerEmail()
        {
            return ExceptField("CustomerEmail");
        }

        public AppStreamSubscriptionQueryBuilder WithCustomerNip(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CustomerNip", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptCustomerNip()
        {
            return ExceptField("CustomerNip");
        }

        public AppStreamSubscriptionQueryBuilder WithSubscriptionNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SubscriptionNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptSubscriptionNumber()
        {
            return ExceptField("SubscriptionNumber");
        }

        public AppStreamSubscriptionQueryBuilder WithLicenseStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("LicenseStatus", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptLicenseStatus()
        {
            return ExceptField("LicenseStatus");
        }

        public AppStreamSubscriptionQueryBuilder WithLicenseType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("LicenseType", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptLicenseType()
        {
            return ExceptField("LicenseType");
        }

        public AppStreamSubscriptionQueryBuilder WithStartDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("StartDate", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptStartDate()
        {
            return ExceptField("StartDate");
        }

        public AppStreamSubscriptionQueryBuilder WithExpiredDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ExpiredDate", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptExpiredDate()
        {
            return ExceptField("ExpiredDate");
        }

        public AppStreamSubscriptionQueryBuilder WithPackageUserLimit(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PackageUserLimit", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptPackageUserLimit()
        {
            return ExceptField("PackageUserLimit");
        }

        /// <summary>
        /// AppStream is selected through a nested AppStreamQueryBuilder, the same builder type the
        /// AppStreamDbBackup builder uses for its AppStream field.
        /// </summary>
        public AppStreamSubscriptionQueryBuilder WithAppStream(AppStreamQueryBuilder appStreamQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AppStream", alias, appStreamQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptAppStream()
        {
            return ExceptField("AppStream");
        }

        public AppStreamSubscriptionQueryBuilder WithAppStreamId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AppStreamId", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptAppStreamId()
        {
            return ExceptField("AppStreamId");
        }

        /// <summary>
        /// The nested AppStreamSubscriptionApplicationQueryBuilder chooses which sub-fields are
        /// fetched for this field. Its type matches the QueryBuilderType in the metadata entry.
        /// </summary>
        public AppStreamSubscriptionQueryBuilder WithAppStreamSubscriptionApplications(AppStreamSubscriptionApplicationQueryBuilder appStreamSubscriptionApplicationQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AppStreamSubscriptionApplications", alias, appStreamSubscriptionApplicationQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptAppStreamSubscriptionApplications()
        {
            return ExceptField("AppStreamSubscriptionApplications");
        }

        public AppStreamSubscriptionQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public AppStreamSubscriptionQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public AppStreamSubscriptionQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public AppStreamSubscriptionQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public AppStreamSubscriptionQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public AppStreamSubscriptionQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }


        /// <summary>
        /// Parameterless and the only constructor, passing null for both base constructor
        /// parameters. Builders are created with new and narrowed by chained calls.
        /// </summary>
        public AppStreamSubscriptionQueryBuilder(): base(null, null)
        {
        }

        /// <summary>
        /// Static and shared by all instances, in the same order as the methods above. Only
        /// IsApplicationGranted sets RequiresParameters, and only AppStream and
        /// AppStreamSubscriptionApplications set IsComplex and QueryBuilderType.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "IsApplicationGranted", RequiresParameters = true }, 
            new GraphQlFieldMetadata { Name = "CustomerNumber" }, 
            new GraphQlFieldMetadata { Name = "CustomerEmail" }, 
            new GraphQlFieldMetadata { Name = "CustomerNip" }, 
            new GraphQlFieldMetadata { Name = "SubscriptionNumber" }, 
            new GraphQlFieldMetadata { Name = "LicenseStatus" }, 
            new GraphQlFieldMetadata { Name = "LicenseType" }, 
            new GraphQlFieldMetadata { Name = "StartDate" }, 
            new GraphQlFieldMetadata { Name = "ExpiredDate" }, 
            new GraphQlFieldMetadata { Name = "PackageUserLimit" }, 
            new GraphQlFieldMetadata { Name = "AppStream", IsComplex = true, QueryBuilderType = typeof(AppStreamQueryBuilder) }, 
            new GraphQlFieldMetadata { Name = "AppStreamId" }, 
            new GraphQlFieldMetadata { Name = "AppStreamSubscriptionApplications", IsComplex = true, QueryBuilderType = typeof(AppStreamSubscriptionApplicationQueryBuilder) }, 
            new GraphQlFieldMetadata { Name = "Id" }, 
            new GraphQlFieldMetadata { Name = "CreatedAt" }, 
            new GraphQlFieldMetadata { Name = "CreatedBy" }, 
            new GraphQlFieldMetadata { Name = "ModifiedAt" }, 
            new GraphQlFieldMetadata { Name = "ModifiedBy" }, 
        };
    }
}
