using System;
using System.ComponentModel;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Represents a password policy constraint that validates a password via its length.
    /// </summary>
    [Serializable]
    [PasswordPolicyConstraintEditor("Lorvomex.Common.Users.UI.PasswordPolicyEditors.PasswordPolicyLengthConstraintEditor")]
    [Category("Reguły semantyki")]
    public class CPasswordPolicyLengthConstraint : CPasswordPolicyConstraint
    {
        /// <summary>
        /// An integer which says what maximum password length can be.
        /// </summary>
        public const int MaxPasswordLength = 250;
        
        /// <summary>
        /// Both bounds are inclusive.
        /// </summary>
        private int min, max;
        /// <summary>
        /// Initializes a new instance of the CPasswordPolicyLengthConstraint class.
        /// </summary>
        /// <param name="parent">The parent of the constraint.</param>
        public CPasswordPolicyLengthConstraint(IPasswordPolicy parent)
            :this(Resource.PWD_CONST_LENGTH_NAME, parent, 8, 40)
        { }

        /// <summary>
        /// Initializes a new instance of the CPasswordPolicyLengthConstraint class.
        /// </summary>
        /// <param name="name">The name of the constraint.</param>
        /// <param name="parent">The parent of the constraint.</param>
        /// <param name="min">A minimum password length.</param>
        public CPasswordPolicyLengthConstraint(string name, IPasswordPolicy parent, int min)
            : this(name, parent, min, MaxPasswordLength)
        { }

        /// <summary>
        /// Initializes a new instance of the CPasswordPolicyLengthConstraint class.
        /// </summary>
        /// <param name="name">The name of the constraint.</param>
        /// <param name="parent">The parent of the constraint.</param>
        /// <param name="min">A minimum password length.</param>
        /// <param name="max">A maximum password length.</param>
        public CPasswordPolicyLengthConstraint(string name, IPasswordPolicy parent, int min, int max)
            : base(name, parent)
        {
            // These values are stored as given. Only the Max setter clamps to MaxPasswordLength.
            this.min = min;
            this.max = max;
        }

        /// <summary>
        /// Gets or sets a minimum password length.
        /// </summary>
        public int Min
        {
            get
            {
                return min;
            }
            set
            {
                // Min is neither clamped nor checked against Max.
                min = value;
            }
        }
        /// <summary>
        /// Gets or sets a maximum password length.
        /// </summary>
        public int Max
        {
            get
            {
                return max;
            }
            set
            {
                // Values above the limit are clamped. For example, setting 300 stores 250.
                max = Math.Min(value, MaxPasswordLength);
            }
        }
        /// <summary>
        /// Validates a specified password and a specified user against the constraint.
        /// </summary>
        /// <param name="password">The password that will be validated.</param>
        /// <param name="user">The user that will be validated.</param>
        /// <returns>A result of the validation process.</returns>
        public override IResult Validate(IUserPassword password, IUser user)
        {
            // A null password returns here with the validator's result and adds no login-abort
            // entry.
            CResult result = EVRIVIKParamsValidator.Validate(Name, new IParamValidator[] { new CParamValidator("password", password) });

            if (!result.Success) return result;
            
            try
            {
                // The length of an encrypted password cannot be measured, so this returns an error
                // without the login-abort entry.
                if (password.Encrypted) { result.Add(new PasswordPolicyCannotValidateEncryptedException(this)); return result; }
                // With the defaults of 8 to 40, lengths 8 and 40 pass, while 7 and 41 fail.
                if (password.Password.Length < min || password.Password.Length > max) throw new PasswordPolicyIncorrectLengthException(this);
            }
            catch (Exception e)
            {
                result.Add(e);

                // Only a length failure gets the extra message naming the allowed Min and Max.
                if (e is PasswordPolicyIncorrectLengthException)
                    result.AddInfo(EVRIVIKUtility.FormatString(Resource.EXC_INCORRECT_PWD_LENGTH, Min, Max));

                // Every exception caught here also marks the login as aborted by the policy.
                result.Add(new PasswordPolicyCausedLoginAbortException());
            }

            return result;
        }

        #region ICopyFrom Members

        /// <summary>
        /// Copies properties of a specified object to the current instance of the class.
        /// </summary>
        /// <param name="source">The source object.</param>
        public override void CopyFrom(object source)
        {
            // The base call copies the name first. Min and Max then go through the setters, so Max
            // is clamped to 250.
            base.CopyFrom(source);
            CPasswordPolicyLengthConstraint src = source as CPasswordPolicyLengthConstraint;
            if (src != null)
            {
                this.Min = src.Min;
                this.Max = src.Max;
            }
        }

        #endregion

        /// <summary>
        /// Checks whether the class equals a specified object.
        /// </summary>
        /// <param name="obj">The object to check.</param>
        /// <returns>True if the class equals the object. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            CPasswordPolicyLengthConstraint c = obj as CPasswordPolicyLengthConstraint;
            // Constraints are equal only when name, Min and Max all match.
            return c == null ? false : base.Equals(obj) && Min == c.Min && Max == c.Max;
        }
        /// <summary>
        /// Gets the hash code for the class.
        /// </summary>
        /// <returns>An integer with the hash code.</returns>
        public override int GetHashCode()
        {
            // The XOR keeps equal constraints on equal hashes.
            return base.GetHashCode() ^ min.GetHashCode() ^ max.GetHashCode();
        }
  
    }
}
