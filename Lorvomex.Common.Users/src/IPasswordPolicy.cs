using System;
using Lorvomex.Common.Defs;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Validate takes the user as well as the password, so constraints can check the password
    /// against the account.
    /// </summary>
    public interface IPasswordPolicy
    {
        string GenerateRandomPassword();
        /// <summary>
        /// Lista ograniczeń tworzących politykę bieżącą
        /// </summary>
        [ComVisible(false)]
        Collection<IPasswordPolicyConstraint> PolicyConstraints { get; }

        /// <summary>
        /// The constraints as an array. The Collection form above is hidden from COM.
        /// </summary>
        IPasswordPolicyConstraint[] PolicyConstraintsArray { get; set; }

        /// <summary>
        /// Poziom bieżącej polityki.
        /// </summary>
        PasswordSecurityLevel SecurityLevel { get; }


        /// <summary>
        /// Sprawdza, czy hasło spełnia politykę
        /// </summary>
        /// <param name="password">Hasło do zweryfikowania</param>
        /// <param name="user">Użytkownik, dla którego hasło jest ustawiane</param>
        IResult Validate(IUserPassword password, IUser user);
    }

    /// <summary>
    /// Określa poziom stopnia ochrony polityki haseł
    /// </summary>
  
    public enum PasswordSecurityLevel
    {
        /// <summary>
        /// Basic is 0 and so the default. The numbers are implicit, so inserting a member renumbers
        /// the ones after it.
        /// </summary>
        Basic,
        Elevated,
        User,
    }

    public interface IPasswordPolicyConstraint : ICloneable, ICopyFrom
    {
        string Name { get; }
        /// <summary>
        /// Links a constraint back to the policy that holds it.
        /// </summary>
        IPasswordPolicy Parent { get; set; }
        IResult Validate(IUserPassword password, IUser user);
    }

    /// <summary>
    /// Edits a single constraint, with accept and reject of pending edits and a Changed event.
    /// </summary>
    public interface IPasswordPolicyConstraintEditor
    {
        IPasswordPolicyConstraint PasswordPolicyConstraint { get; set; }
        
        bool HasChanges { get; }

        void AcceptChanges();

        void RejectChanges();
        
        event EventHandler Changed;
    }
}
