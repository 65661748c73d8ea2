using System.Collections.Generic;
using Prism.Modularity;

namespace PrilaDex.Common.Interfaces;

/// <summary>
/// Holds the application's module instances: each module registers itself, and the application
/// later takes all modules of a kind (post-initializable, deinitializable, ...).
/// </summary>
public interface IModulesContainer
{
  void Register(IModule module);

  /// <summary>
  /// Every registered module assignable to T.
  /// </summary>
  IEnumerable<T> ResolveAll<T>();
}
