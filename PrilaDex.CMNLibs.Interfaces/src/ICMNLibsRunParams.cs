/*
 * Declares get-only settings: client and session identifiers, UI permission, a
 * version-registration flag, extra assemblies to load and display resources.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Resources;

namespace PrilaDex.CMNLibs.Interfaces
{
  public interface ICMNLibsRunParams
  {
    string ClientId { get; }
    string SessionId { get; }
    bool UIAllowed { get; }
    bool RegisterCyvetroModulesVersion { get; }
    IEnumerable<AssemblyName> AdditionalModulesToLoad { get; }
    ResourceManager DisplayResources { get; }
  }
}
