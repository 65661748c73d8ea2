/*
 * Supplies the module name, short name, version and URL that a splash view model copies.
 */
namespace PrilaDex.SplashAndLogin.Controls
{
  public interface ISplashViewModelParameters
  {
    string ModuleName { get; }
    string ShortModuleName { get; }
    string Version { get; }
    string Url { get; }
  }
}
