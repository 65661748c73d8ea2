using System;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Ta metoda jest wywoływana, kiedy nastąpi naruszenie polityki. 
    /// </summary>
    public delegate void PasswordPolicyViolationEventHandler(object sender, PasswordPolicyViolationEventArgs args);

  
    /// <summary>
    /// Parametry zdarzenia PasswordPolicyViolation
    /// </summary>
    [ComVisible(false)]
    public partial class PasswordPolicyViolationEventArgs : EventArgs
    {
        /// <summary>
        /// Resolves the user's policy through CUser.GetPasswordPolicy, then delegates to the policy
        /// constructor.
        /// </summary>
        public PasswordPolicyViolationEventArgs(IResult result, IUser user) : this(result, CUser.GetPasswordPolicy(user)) { }

        /// <summary>
        /// Tworzy nowy obiekt klasy PasswordPolicyViolationEventArgs
        /// </summary>
        /// <param name="result">Wynik sprawdzania polityki</param>
        public PasswordPolicyViolationEventArgs(IResult result, IPasswordPolicy policy)
            :
            base()
        {
            this.result = result;
            this.policy = policy;
        }

 
        /// <summary>
        /// Wynik sprawdzenia polityki
        /// </summary>
        public IResult Result{ get { return result; } }

        public IPasswordPolicy Policy { get { return policy; } }
    }

    /// <summary>
    /// UseInherited is 0 and so the default.
    /// </summary>
    public enum PermissionScopeOption
    {
        UseInherited,
        Suppress
    }

    /// <summary>
    /// Starts at 1, so the default value 0 is not a named member.
    /// </summary>
    public enum PropagateDelegatedPermsChangeMode { Edit = 1, Delete = 2 };

    /// <summary>
    /// Explicit values 0 to 2. Valid is the default.
    /// </summary>
    public enum UserAccountState
    {
        Valid = 0,
        Disabled = 1,
        Outdated = 2
    };
}
