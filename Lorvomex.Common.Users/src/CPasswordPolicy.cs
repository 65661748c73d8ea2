using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Password policy: the list of constraints a password must meet. A plain CPasswordPolicy has no
    /// constraints and so lets every password pass (PasswordPolicyScope(new CPasswordPolicy()) is how
    /// the company set-up runs without the stored policy); BasicPasswordPolicy, ElevatedPasswordPolicy
    /// and DefaultPasswordPolicy fill the list in their constructors. The copy constructor is how
    /// FUsers hands out and stores policies: the constraints are copied, each now belonging to the copy.
    /// </summary>
    [Serializable]
    public class CPasswordPolicy : IPasswordPolicy
    {
        /// <summary>
        /// Groups of characters the strength constraint looks for in a password.
        /// </summary>
        internal static readonly char[] consonants = "bcdfghjklmnpqrstvwxz".ToCharArray();
        internal static readonly char[] vowels = "aeiouy".ToCharArray();
        internal static readonly char[] CONSONANTS = "BCDFGHJKLMNPQRSTVWXZ".ToCharArray();
        internal static readonly char[] VOWELS = "AEIOUY".ToCharArray();
        internal static readonly char[] specials = "!@#$%^&*()-_=+[]{};:,.<>?/|~".ToCharArray();
        internal static readonly char[] digits = "0123456789".ToCharArray();

        private readonly Collection<IPasswordPolicyConstraint> policyConstraints = new Collection<IPasswordPolicyConstraint>();
        private readonly PasswordSecurityLevel securityLevel;

        /// <summary>
        /// An empty policy. The level follows the class: Basic for BasicPasswordPolicy, Elevated for
        /// ElevatedPasswordPolicy, User for any other.
        /// </summary>
        public CPasswordPolicy()
        {
            if (this is BasicPasswordPolicy)
                securityLevel = PasswordSecurityLevel.Basic;
            else if (this is ElevatedPasswordPolicy)
                securityLevel = PasswordSecurityLevel.Elevated;
            else
                securityLevel = PasswordSecurityLevel.User;
        }

        /// <summary>
        /// A copy of source: its level, and a copy of each of its constraints whose Parent is this
        /// policy. A null source gives an empty policy.
        /// </summary>
        public CPasswordPolicy(IPasswordPolicy source)
            : this()
        {
            if (source == null)
                return;
            securityLevel = source.SecurityLevel;
            foreach (IPasswordPolicyConstraint constraint in source.PolicyConstraints)
            {
                IPasswordPolicyConstraint copy = (IPasswordPolicyConstraint)constraint.Clone();
                copy.Parent = this;
                policyConstraints.Add(copy);
            }
        }

        /// <summary>
        /// The characters of both groups, first then second.
        /// </summary>
        internal static char[] MixGroups(char[] first, char[] second)
        {
            return first.Concat(second).ToArray();
        }

        public Collection<IPasswordPolicyConstraint> PolicyConstraints
        {
            get { return policyConstraints; }
        }

        /// <summary>
        /// Setting replaces the constraints; each one set gets this policy as Parent.
        /// </summary>
        public IPasswordPolicyConstraint[] PolicyConstraintsArray
        {
            get { return policyConstraints.ToArray(); }
            set
            {
                policyConstraints.Clear();
                if (value == null)
                    return;
                foreach (IPasswordPolicyConstraint constraint in value)
                {
                    constraint.Parent = this;
                    policyConstraints.Add(constraint);
                }
            }
        }

        public PasswordSecurityLevel SecurityLevel
        {
            get { return securityLevel; }
        }

        /// <summary>
        /// Checks the password against every constraint; the result holds what each of them found.
        /// </summary>
        public IResult Validate(IUserPassword password, IUser user)
        {
            CResult result = new CResult("Sprawdzenie hasła według polityki haseł");
            foreach (IPasswordPolicyConstraint constraint in policyConstraints)
            {
                result.Add(constraint.Validate(password, user));
            }
            return result;
        }

        /// <summary>
        /// A random password that meets the length and strength constraints: syllables of a
        /// consonant and a vowel (upper case mixed in when letters of both cases are required), then a
        /// digit and a special character where the strength constraint asks for them, at least the
        /// minimum length (8 when no length constraint is set), at most its maximum.
        /// </summary>
        public string GenerateRandomPassword()
        {
            int min = 8;
            int max = int.MaxValue;
            bool mixedCase = false, needDigits = false, needSpecials = false;
            foreach (IPasswordPolicyConstraint constraint in policyConstraints)
            {
                CPasswordPolicyLengthConstraint length = constraint as CPasswordPolicyLengthConstraint;
                if (length != null)
                {
                    min = Math.Max(min, length.Min);
                    max = length.Max;
                }
                CPasswordPolicyStrengthConstraint strength = constraint as CPasswordPolicyStrengthConstraint;
                if (strength != null)
                {
                    mixedCase |= strength.MixedCase;
                    needDigits |= strength.Digits;
                    needSpecials |= strength.Specials;
                }
            }

            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                StringBuilder password = new StringBuilder();
                int tail = (needDigits ? 1 : 0) + (needSpecials ? 1 : 0);
                bool upper = mixedCase;
                while (password.Length + tail < min)
                {
                    password.Append(Pick(rng, upper ? CONSONANTS : consonants));
                    password.Append(Pick(rng, vowels));
                    upper = false;
                }
                if (needDigits)
                    password.Append(Pick(rng, digits));
                if (needSpecials)
                    password.Append(Pick(rng, specials));
                if (password.Length > max)
                    password.Length = max;
                return password.ToString();
            }
        }

        private static char Pick(RandomNumberGenerator rng, char[] group)
        {
            byte[] b = new byte[4];
            rng.GetBytes(b);
            return group[(int)(BitConverter.ToUInt32(b, 0) % (uint)group.Length)];
        }
    }
}
