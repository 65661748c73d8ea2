/*
 * Gives run-parameter classes a shared module list: subclasses supply the abstract values,
 * AddModulesToLoad appends assembly names, and AdditionalModulesToLoad returns that same list, so
 * later additions show through it.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Resources;

namespace PrilaDex.CMNLibs.Interfaces
{
  public abstract class CMNLibsRunParamsBase : ICMNLibsRunParams
  {
    #region Implementation of ICMNLibsRunParams

    public abstract string ClientId { get; }
    public abstract ResourceManager DisplayResources { get; }
    public abstract bool RegisterCyvetroModulesVersion { get; }
    public abstract string SessionId { get; }
    public abstract bool UIAllowed { get; }

    public IEnumerable<AssemblyName> AdditionalModulesToLoad => moduleList;

    public void AddModulesToLoad(IEnumerable<AssemblyName> list)
    {
      foreach (AssemblyName assemblyName in list)
      {
        // List.Contains uses AssemblyName's default equality, so passing the same object twice
        // stores it once.
        if (!moduleList.Contains(assemblyName))
          moduleList.Add(assemblyName);
      }
    }

    #endregion
    private List<AssemblyName> moduleList = new List<AssemblyName>();
  }
}
