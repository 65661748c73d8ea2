/*
 * Defines the two standard GraphQL field directives, skip and include, as GraphQlDirective
 * subclasses that the builders' With methods accept. Each passes its directive name to the base
 * and registers one boolean argument named if.
 */
using System.ComponentModel;
namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Directs the executor to skip this field or fragment when the `if` argument is true.")]
    public class SkipDirective : GraphQlDirective
    {
        public SkipDirective(QueryBuilderParameter<bool> @if)
            : base("skip")
        {
            AddArgument("if", @if);
        }
    }

    [Description("Directs the executor to include this field or fragment only when the `if` argument is true.")]
    public class IncludeDirective : GraphQlDirective
    {
        public IncludeDirective(QueryBuilderParameter<bool> @if)
            : base("include")
        {
            AddArgument("if", @if);
        }
    }
}
