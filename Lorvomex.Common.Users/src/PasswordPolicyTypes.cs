// The delegate and enums of PasswordPolicyViolationEventArgs.2.cs, as they stand there; that file
// stays out of the build because its class is the competing version of PasswordPolicyViolationEventArgs
// (the one in PasswordPolicyViolationEventArgs.cs is the one FUsers raises).
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Ta metoda jest wywoływana, kiedy nastąpi naruszenie polityki. 
    /// </summary>
    public delegate void PasswordPolicyViolationEventHandler(object sender, PasswordPolicyViolationEventArgs args);

  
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
