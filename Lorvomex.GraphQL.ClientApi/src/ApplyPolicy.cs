/*
 * Tells when a policy runs relative to a field resolver: before it, after it, or in validation
 * ahead of execution.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Defines when a policy shall be executed.")]
    public enum ApplyPolicy
    {

		        [Description("Before the resolver was executed.")]
        BEFORE_RESOLVER,

        [Description("After the resolver was executed.")]
        AFTER_RESOLVER,

        [Description("The policy is applied in the validation step before the execution.")]
        VALIDATION
    }
}
