using System;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Represents basic password policy.
    /// </summary>
    [Serializable]
    public sealed class BasicPasswordPolicy : CPasswordPolicy
    {
        /// <summary>
        /// Initializes a new instance of the BasicPasswordPolicy class.
        /// </summary>
        public BasicPasswordPolicy()
        {
            // Minimum length 6 with the default maximum of 250, plus a 30-day age limit.
            PolicyConstraints.Add(new CPasswordPolicyLengthConstraint(Resource.PWD_CONST_LENGTH_NAME, this, 6));
            PolicyConstraints.Add(new CPasswordPolicyPasswordTooOldConstraint(Resource.PWD_CONST_AGE_NAME, this, new TimeSpan( 30, 0, 0, 0)));
        }
    }
}
