using System;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Represents default password policy.
    /// </summary>
    [Serializable]
    public sealed class DefaultPasswordPolicy : CPasswordPolicy
    {
        /// <summary>
        /// Initializes a new instance of the DefaultPasswordPolicy class.
        /// </summary>
        public DefaultPasswordPolicy()
        {
            // Each constraint uses its own defaults. For length that is 8 to 40 characters.
            PolicyConstraints.Add(new CPasswordPolicyLengthConstraint(this));
            PolicyConstraints.Add(new CPasswordPolicyPasswordTooOldConstraint(this));
            PolicyConstraints.Add(new CPasswordPolicyStrengthConstraint(this));
            PolicyConstraints.Add(new CPasswordPolicyHistoryConstraint(this));
            PolicyConstraints.Add(new CPasswordPolicyPasswordExpireSoonConstraint(this));
        }
    }
}
