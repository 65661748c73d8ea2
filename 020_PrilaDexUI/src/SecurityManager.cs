using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;

namespace PrilaDex.UI
{
  /// <summary>
  /// Uprawnienia bieżącego użytkownika do funkcjonalności aplikacji
  /// </summary>
  public static class SecurityManager
  {
    /// <summary>
    /// Czy bieżący użytkownik ma uprawnienie (operację) o identyfikatorze funkcjonalności: administrator
    /// zawsze, inni według nadanych operacji. Brak użytkownika, nieznana operacja albo błąd odczytu - nie ma.
    /// </summary>
    public static bool HasFunctionalityPermission(Guid functionality)
    {
      IIdentifier userId;
      if (!FLoginService.GetCurrentUserId(out userId).Success || CIdentifier.IsNullOrEmpty(userId))
        return false;
      bool has;
      if (!FRoles.HasAdminRole(userId, out has).Success)
        return false;
      if (has)
        return true;
      IOperation operation;
      if (!FEKOperations.GetOperation(new CIdentifier(functionality), out operation).Success || operation == null)
        return false;
      return FOPermissions.VerifyAccess(userId, new IOperation[] { operation }, out has).Success && has;
    }
  }
}
