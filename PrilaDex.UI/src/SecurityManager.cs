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

    /// <summary>
    /// Sprawdza, czy bieżący użytkownik ma prawo do operacji o podanym skrócie; bez prawa wynik ma błąd
    /// <see cref="FPermAccessDeniedException"/>.
    /// </summary>
    public static IResult CheckCurrentUserOperationRight(string operationShortcut)
    {
      CResult result = new CResult("SecurityManager.CheckCurrentUserOperationRight");
      IOperation operation;
      if (result.Add(FEKOperations.GetOperation(operationShortcut, out operation)).Error)
        return result;
      return _CheckCurrentUserOperation(result, operation, operationShortcut);
    }

    /// <summary>
    /// Sprawdza, czy bieżący użytkownik ma prawo do operacji o podanym identyfikatorze; bez prawa wynik ma błąd
    /// <see cref="FPermAccessDeniedException"/>.
    /// </summary>
    public static IResult CheckCurrentUserOperationRight(IIdentifier operationId)
    {
      CResult result = new CResult("SecurityManager.CheckCurrentUserOperationRight");
      IOperation operation;
      if (result.Add(FEKOperations.GetOperation(operationId, out operation)).Error)
        return result;
      return _CheckCurrentUserOperation(result, operation, operationId == null ? "" : operationId.ToString());
    }

    private static IResult _CheckCurrentUserOperation(CResult result, IOperation operation, string operationName)
    {
      IIdentifier userId;
      if (result.Add(FLoginService.GetCurrentUserId(out userId)).Error)
        return result;
      bool has = false;
      if (!CIdentifier.IsNullOrEmpty(userId))
      {
        if (result.Add(FRoles.HasAdminRole(userId, out has)).Error)
          return result;
        if (!has && operation != null && result.Add(FOPermissions.VerifyAccess(userId, new IOperation[] { operation }, out has)).Error)
          return result;
      }
      if (!has)
        result.Add(new FPermAccessDeniedException(operationName));
      return result;
    }
  }
}
