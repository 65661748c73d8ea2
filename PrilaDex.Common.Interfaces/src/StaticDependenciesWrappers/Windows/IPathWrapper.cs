/*
 * Path combining and temp path lookup behind an interface.
 */
namespace PrilaDex.Common.Interfaces.StaticDependenciesWrappers.Windows;

public interface IPathWrapper
{
  string Combine(params string[] paths);

  string GetTempPath();
}
