/*
 * Starts a process from a file name and returns the Process.
 */
using System.Diagnostics;

namespace PrilaDex.Common.Interfaces.StaticDependenciesWrappers.Windows;

public interface IProcessWrapper
{
  Process Start(string fileName);
}
