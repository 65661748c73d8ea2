/*
 * Declares the library contract: entering and exiting an instance, opening and closing a session,
 * and exposing run parameters.
 */
using System.Collections.Generic;
using System.Reflection;

namespace PrilaDex.CMNLibs.Interfaces
{
  /// <summary>
  /// Each handler must assign the out list before returning.
  /// </summary>
  public delegate void AssemblyNamesListToLoadCompletingEventHandler(out IEnumerable<AssemblyName> assemblyNamesToLoad);

  public interface ICMNLibs
  {
    ICMNLibsRunParams RunParams { get; }

    void EnterInstance(string businessLine = "Lorvomex ERP");
    void ExitInstance();

    void OpenSession();
    void CloseSession();

    event AssemblyNamesListToLoadCompletingEventHandler AssemblyNamesListToLoadCompleting;
  }
}
