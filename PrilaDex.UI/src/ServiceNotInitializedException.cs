using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
  /// <summary>
  /// Wołanie usługi (np. <see cref="UIManager"/>) przed jej inicjalizacją
  /// </summary>
  public class ServiceNotInitializedException : EVRIVIKException
  {
    public ServiceNotInitializedException(string serviceName)
      : base("Usługa {0} nie została zainicjowana.", serviceName)
    {
    }
  }
}
