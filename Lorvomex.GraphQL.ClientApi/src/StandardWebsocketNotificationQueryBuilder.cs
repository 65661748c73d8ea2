/*
 * Builds the field selection for a StandardWebsocketNotification object. Nine of its ten fields
 * are scalars, added by With methods that take no child builder. errorContent is the one object
 * field and takes a KeyValuePairOfStringAndStringQueryBuilder for its sub-fields. Every With
 * method forwards the lower-camel-case field name, an optional alias and a skip/include pair to
 * the generic base class, returning its result typed as this builder for chaining. Every Except
 * method excludes the same name, and AllFields exposes a static metadata list naming all ten
 * fields, with only errorContent marked complex.
 */
using System.Collections.Generic;


namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// _QueryBuilder for type StandardWebsocketNotification
    /// </summary>
    public class StandardWebsocketNotificationQueryBuilder : GraphQlQueryBuilder<StandardWebsocketNotificationQueryBuilder>
    {
        
        /// <summary>
        /// Gets the GraphQl type name
        /// </summary>
        protected override string TypeName {
            get {
                // Passed on with exactly this casing, so it must match the schema's type name
                // letter for letter.
                return "StandardWebsocketNotification";
            }
        }
        
        /// <summary>
        /// Gets fields contained inside the StandardWebsocketNotification type
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields {
            get {
                return AllFieldMetadata;
            }
        }
        
        public StandardWebsocketNotificationQueryBuilder WithErrorType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The field names here are lower camel case, unlike the method names. "errorType" is
            // also the string that ExceptErrorType and the metadata list use.
            return WithScalarField("errorType", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public StandardWebsocketNotificationQueryBuilder ExceptErrorType()
        {
            return ExceptField("errorType");
        }
        
        public StandardWebsocketNotificationQueryBuilder WithErrorContent(KeyValuePairOfStringAndStringQueryBuilder keyValuePairOfStringAndStringQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The only object field in this type, so this is the only With method that needs a
            // child builder; its builder type matches the errorContent metadata entry.
            return WithObjectField("errorContent", alias, keyValuePairOfStringAndStringQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public StandardWebsocketNotificationQueryBuilder ExceptErrorContent()
        {
            return ExceptField("errorContent");
        }
        
        public StandardWebsocketNotificationQueryBuilder WithMessage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array has two slots, skip then include, and either is null when
            // omitted; for example, passing only include leaves slot 0 null.
            return WithScalarField("message", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public StandardWebsocketNotificationQueryBuilder ExceptMessage()
        {
            return ExceptField("message");
        }
        
        public StandardWebsocketNotificationQueryBuilder WithType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // "type" is an ordinary field name here. The C# method is called WithType, and the
            // string is passed on unchanged.
            return WithScalarField("type", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public StandardWebsocketNotificationQueryBuilder ExceptType()
        {
            return ExceptField("type");
        }
        
        public StandardWebsocketNotificationQueryBuilder WithNotificationId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("notificationId", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public StandardWebsocketNotificationQueryBuilder ExceptNotificationId()
        {
            return ExceptField("notificationId");
        }
        
        public StandardWebsocketNotificationQueryBuilder WithTimestamp(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("timestamp", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public StandardWebsocketNotificationQueryBuilder ExceptTimestamp()
        {
            return ExceptField("timestamp");
        }
        
        public StandardWebsocketNotificationQueryBuilder WithVisited(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("visited", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public StandardWebsocketNotificationQueryBuilder ExceptVisited()
        {
            return ExceptField("visited");
        }
        
        public StandardWebsocketNotificationQueryBuilder WithState(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("state", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public StandardWebsocketNotificationQueryBuilder ExceptState()
        {
            return ExceptField("state");
        }
        
        public StandardWebsocketNotificationQueryBuilder WithOperationInterrupted(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The field name "operationInterrupted" keeps its lower-case first letter here and in
            // both ExceptOperationInterrupted and the metadata entry.
            return WithScalarField("operationInterrupted", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public StandardWebsocketNotificationQueryBuilder ExceptOperationInterrupted()
        {
            return ExceptField("operationInterrupted");
        }
        
        public StandardWebsocketNotificationQueryBuilder WithRetryDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Like the other eight scalars, retryDate carries no value type in this builder, and
            // its metadata entry has only a Name.
            return WithScalarField("retryDate", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public StandardWebsocketNotificationQueryBuilder ExceptRetryDate()
        {
            // Last of ten With/Except pairs; the two methods in each pair share one name string.
            return ExceptField("retryDate");
        }
        
        /// <summary>
        /// Parameterless, so a builder can be made with new and filled by chained With calls; both
        /// base constructor arguments are null.
        /// </summary>
        public StandardWebsocketNotificationQueryBuilder() : base(null, null)
        {
        }
        
        /// <summary>
        /// Entries follow the order of the With methods. Nine have only a Name, and errorContent
        /// also sets IsComplex and its builder type. Adding a field means adding an entry here plus
        /// a With/Except pair, because AllFields reads only this array.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
                new GraphQlFieldMetadata(){
                    Name = "errorType"},
                new GraphQlFieldMetadata(){
                    Name = "errorContent", 
                    IsComplex = true,
                    QueryBuilderType = typeof(KeyValuePairOfStringAndStringQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "message"},
                new GraphQlFieldMetadata(){
                    Name = "type"},
                new GraphQlFieldMetadata(){
                    Name = "notificationId"},
                new GraphQlFieldMetadata(){
                    Name = "timestamp"},
                new GraphQlFieldMetadata(){
                    Name = "visited"},
                new GraphQlFieldMetadata(){
                    Name = "state"},
                new GraphQlFieldMetadata(){
                    Name = "operationInterrupted"},
                new GraphQlFieldMetadata(){
                    Name = "retryDate"}};
    }
}
