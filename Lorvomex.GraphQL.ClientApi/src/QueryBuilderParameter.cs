namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// A value given to a field argument, a directive or an input object property. A parameter with
    /// a Name stands for the operation variable of that name and is written as <c>$Name</c>; one
    /// without a Name is written as a GraphQL literal of its Value.
    /// </summary>
    public abstract class QueryBuilderParameter
    {
        protected QueryBuilderParameter(string name, object value)
        {
            Name = name;
            ObjectValue = value;
        }

        public string Name { get; }

        internal object ObjectValue { get; set; }
    }

    public class QueryBuilderParameter<T> : QueryBuilderParameter
    {
        protected QueryBuilderParameter(string name, T value)
            : base(name, value)
        {
        }

        private QueryBuilderParameter(T value)
            : base(null, value)
        {
        }

        public T Value
        {
            get { return (T)ObjectValue; }
            set { ObjectValue = value; }
        }

        public static implicit operator QueryBuilderParameter<T>(T value)
        {
            return new QueryBuilderParameter<T>(value);
        }

        public static implicit operator T(QueryBuilderParameter<T> parameter)
        {
            return parameter.Value;
        }
    }

    /// <summary>
    /// An operation variable: declared in the operation header as <c>$Name: GraphQlTypeName</c>
    /// (with <c>= default</c> when a default value is given) and referred to by arguments.
    /// </summary>
    public class GraphQlQueryParameter<T> : QueryBuilderParameter<T>
    {
        public GraphQlQueryParameter(string name, string graphQlTypeName)
            : base(name, default(T))
        {
            GraphQlTypeName = graphQlTypeName;
        }

        public GraphQlQueryParameter(string name, string graphQlTypeName, T defaultValue)
            : base(name, defaultValue)
        {
            GraphQlTypeName = graphQlTypeName;
            HasDefaultValue = true;
        }

        public string GraphQlTypeName { get; }

        internal bool HasDefaultValue { get; }
    }
}
