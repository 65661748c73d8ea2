/*
 * Builds the field selection for a CreateMyUserViewModel object in a GraphQL query. Each of its
 * five scalar fields has a With method and an Except method. The With method adds the field,
 * optionally under an alias and with skip or include directives. The Except method names the same
 * field for exclusion. Both hand the field name string to the generic base class and return its
 * result typed as this builder, so calls can be chained. The static metadata list, exposed through
 * AllFields, names the same five fields, all as scalars, and TypeName supplies the GraphQL type
 * name to the base class.
 */
using System.Collections.Generic;


namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// _QueryBuilder for type CreateMyUserViewModel
    /// </summary>
    public class CreateMyUserViewModelQueryBuilder : GraphQlQueryBuilder<CreateMyUserViewModelQueryBuilder>
    {
        
        /// <summary>
        /// Gets the GraphQl type name
        /// </summary>
        protected override string TypeName {
            get {
                // Plain string, so renaming the type on either side is not caught when compiling;
                // the casing must match the schema exactly.
                return "CreateMyUserViewModel";
            }
        }
        
        /// <summary>
        /// Gets fields contained inside the CreateMyUserViewModel type
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields {
            get {
                return AllFieldMetadata;
            }
        }
        
        public CreateMyUserViewModelQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always has two slots, skip first and include second, and a slot
            // is null when the caller leaves that directive out. The trailing null argument is
            // passed the same way by every With method in this builder.
            return WithScalarField("Id", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public CreateMyUserViewModelQueryBuilder ExceptId()
        {
            // Uses the same "Id" string as WithId; the two strings must stay in step with each
            // other and with the metadata entry below.
            return ExceptField("Id");
        }
        
        public CreateMyUserViewModelQueryBuilder WithEmail(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Email", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public CreateMyUserViewModelQueryBuilder ExceptEmail()
        {
            return ExceptField("Email");
        }
        
        public CreateMyUserViewModelQueryBuilder WithFirstName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FirstName", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public CreateMyUserViewModelQueryBuilder ExceptFirstName()
        {
            return ExceptField("FirstName");
        }
        
        public CreateMyUserViewModelQueryBuilder WithLastName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("LastName", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public CreateMyUserViewModelQueryBuilder ExceptLastName()
        {
            return ExceptField("LastName");
        }
        
        public CreateMyUserViewModelQueryBuilder WithPhoneNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PhoneNumber", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public CreateMyUserViewModelQueryBuilder ExceptPhoneNumber()
        {
            return ExceptField("PhoneNumber");
        }
        
        public CreateMyUserViewModelQueryBuilder() : base(null, null)
        {
        }
        
        /// <summary>
        /// One array shared by every instance and returned as is through AllFields. Entries that
        /// set only Name are scalar fields, unlike complex entries in other builders, which also
        /// set IsComplex and QueryBuilderType.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
                new GraphQlFieldMetadata(){
                    Name = "Id"},
                new GraphQlFieldMetadata(){
                    Name = "Email"},
                new GraphQlFieldMetadata(){
                    Name = "FirstName"},
                new GraphQlFieldMetadata(){
                    Name = "LastName"},
                new GraphQlFieldMetadata(){
                    Name = "PhoneNumber"}};
    }
}
