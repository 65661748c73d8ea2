/*
 * Prism module that also exposes a RegisterLicence step.
 */
using Prism.Modularity;

namespace PrilaDex.Common.Interfaces;

public interface ILicenceRegisteringModule : IModule
{
  void RegisterLicence();
}
