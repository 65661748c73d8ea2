using System;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Represents elevated password policy.
    /// </summary>
    [Serializable]
    public sealed class ElevatedPasswordPolicy : CPasswordPolicy
    {
        /// <summary>
        /// Initializes a new instance of the ElevatedPasswordPolicy class.
        /// </summary>
        public ElevatedPasswordPolicy()
        {
            // Minimum length 8 with the default maximum of 250.
            PolicyConstraints.Add(new CPasswordPolicyLengthConstraint(Resource.PWD_CONST_LENGTH_NAME, this, 8));
            // The four strength flags are positional: the first three are enabled and the last is
            // disabled.
            PolicyConstraints.Add(new CPasswordPolicyStrengthConstraint(Resource.PWD_CONST_STRENGTH_NAME, this, true, true, true, false));
            PolicyConstraints.Add(new CPasswordPolicyPasswordTooOldConstraint(Resource.PWD_CONST_AGE_NAME, this, new TimeSpan(30, 0, 0, 0)));
        }
    }
}
