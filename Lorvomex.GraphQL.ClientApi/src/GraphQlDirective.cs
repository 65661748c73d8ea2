/*
 * Holds a directive's name and its arguments in the order they were added; FieldCriteria.Append in
 * the query builder writes them after a field as " @name(key: value, ...)".
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// A directive written after a field, e.g. <c>@skip(if: true)</c>.
    /// </summary>
    public abstract class GraphQlDirective
    {
        private readonly List<KeyValuePair<string, QueryBuilderParameter>> _arguments = new List<KeyValuePair<string, QueryBuilderParameter>>();

        protected GraphQlDirective(string name)
        {
            Name = name;
        }

        internal string Name { get; }

        internal IEnumerable<KeyValuePair<string, QueryBuilderParameter>> Arguments => _arguments;

        protected void AddArgument(string name, QueryBuilderParameter value)
        {
            // A null value adds nothing, so an optional argument left unset is not written into
            // the directive's parentheses.
            if (value != null)
                _arguments.Add(new KeyValuePair<string, QueryBuilderParameter>(name, value));
        }
    }
}
