/*
 * Builds the field selection for a KSeFOperatingStatusMessage object, which has two scalar fields,
 * status and statusDate. WithStatus and WithStatusDate add a field, optionally aliased and under
 * skip or include directives, while ExceptStatus and ExceptStatusDate exclude one. All four
 * methods pass the field name to the generic base class and return its result typed as this
 * builder, so calls can be chained. The static metadata list behind AllFields names the same two
 * fields.
 */
using System.Collections.Generic;


namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// _QueryBuilder for type KSeFOperatingStatusMessage
    /// </summary>
    public class KSeFOperatingStatusMessageQueryBuilder : GraphQlQueryBuilder<KSeFOperatingStatusMessageQueryBuilder>
    {
        
        /// <summary>
        /// Gets the GraphQl type name
        /// </summary>
        protected override string TypeName {
            get {
                return "KSeFOperatingStatusMessage";
            }
        }
        
        /// <summary>
        /// Gets fields contained inside the KSeFOperatingStatusMessage type
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields {
            get {
                return AllFieldMetadata;
            }
        }
        
        public KSeFOperatingStatusMessageQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The field names in this type are lower camel case, "status" and "statusDate". The
            // strings therefore differ in case from the method names, and they must match the
            // metadata entries below.
            return WithScalarField("status", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public KSeFOperatingStatusMessageQueryBuilder ExceptStatus()
        {
            return ExceptField("status");
        }
        
        public KSeFOperatingStatusMessageQueryBuilder WithStatusDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("statusDate", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public KSeFOperatingStatusMessageQueryBuilder ExceptStatusDate()
        {
            return ExceptField("statusDate");
        }
        
        public KSeFOperatingStatusMessageQueryBuilder() : base(null, null)
        {
        }
        
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
                new GraphQlFieldMetadata(){
                    Name = "status"},
                new GraphQlFieldMetadata(){
                    Name = "statusDate"}};
    }
}
