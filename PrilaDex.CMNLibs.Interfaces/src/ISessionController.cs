namespace PrilaDex.CMNLibs.Interfaces
{
  /// <summary>
  /// A scope that runs on its own server session with an entered instance, and returns to the
  /// previous session when it is disposed (SessionController).
  /// </summary>
  public interface ISessionController
  {
  }
}
