/*
 * Holds the application name as a compile-time constant for the module.
 */
namespace Lorvomex.PodatekCukrowy;

public class ModuleInfo
{
  public const string ApplicationName = "Instalator Smart BI - podatek cukrowy";
}
