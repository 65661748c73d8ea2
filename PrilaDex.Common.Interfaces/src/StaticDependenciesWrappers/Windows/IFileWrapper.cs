/*
 * File write and delete operations behind an interface; WriteAllText's encoding defaults to null.
 */
using System.Text;

namespace PrilaDex.Common.Interfaces.StaticDependenciesWrappers.Windows;

public interface IFileWrapper
{
  void WriteAllBytes(string path, byte[] bytes);

  void WriteAllText(string path, string contents, Encoding encoding = null);

  void Delete(string path);
}
