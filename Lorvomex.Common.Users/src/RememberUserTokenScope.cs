/*
 * Registers itself in the current session under a fixed key and stores the user token, plus the
 * logged-in user when lookup succeeds, in static properties. Disposing removes the key, resets the
 * token and clears both statics.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
  public class RememberUserTokenScope : IDisposable
  {
    private bool isDisposed;

    private static readonly string sessionKey = "D77860F4-C312-47A3-91A7-341F0A80B599";

    internal static bool IsActive
    {
      get
      {
        return FCommonServer.CurrentSession.ContainsKey(RememberUserTokenScope.sessionKey);
      }
    }

    public RememberUserTokenScope()
    {
      // Adding or overwriting lets a nested scope replace the outer one, so disposing either scope
      // removes the entry.
      if (!FCommonServer.CurrentSession.ContainsKey(RememberUserTokenScope.sessionKey))
        FCommonServer.CurrentSession.Add(RememberUserTokenScope.sessionKey, this);
      else
        FCommonServer.CurrentSession[RememberUserTokenScope.sessionKey] = this;
      RememberUserTokenScope.Token = FUsers.GetUserToken();
      IUser user;
      // If nobody is logged in or lookup fails, User keeps its previous value.
      if (!FLoginService.IsAnyUserLoggedIn() || !FUsers.GetUser(CurrentLoginData.UserName, out user).Success)
        return;
      RememberUserTokenScope.User = user;
    }

    public static string Token { get; private set; }

    internal static IUser User { get; private set; }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    public void Dispose(bool disposing)
    {
      if (this.isDisposed)
        return;
      try
      {
        lock (typeof (RememberUserTokenScope))
        {
          FCommonServer.CurrentSession.Remove(RememberUserTokenScope.sessionKey);
          FUsers.ResetUserToken();
          RememberUserTokenScope.Token = string.Empty;
          RememberUserTokenScope.User = null;
        }
      }
      finally
      {
        // Set in finally so a failed cleanup still marks the scope disposed and is not retried.
        this.isDisposed = true;
      }
    }
  }
}
