/*
 * Prism module with an extra PostInitialize step.
 */
using Prism.Modularity;

namespace PrilaDex.Common.Interfaces;

public interface IPostInitializableModule : IModule
{
  void PostInitialize();
}
