/*
 * Module-level hooks for post-initialization, deinitialization and licence registration.
 */
namespace PrilaDex.Common.Interfaces;

public interface IModulesExtender
{
  void DeinitializeModules();

  void PostInitializeModules();

  void RegisterLicence();
}
