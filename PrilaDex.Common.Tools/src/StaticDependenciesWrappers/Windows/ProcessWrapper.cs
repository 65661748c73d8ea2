/*
 * Starts a process for a file name through Process.Start behind IProcessWrapper and returns the
 * resulting Process.
 */
using PrilaDex.Common.Interfaces.StaticDependenciesWrappers.Windows;
using System.Diagnostics;

namespace PrilaDex.Common.Tools.StaticDependenciesWrappers.Windows
{
	public class ProcessWrapper : IProcessWrapper
	{
		public Process Start(string fileName)
		{
			return Process.Start(fileName);
		}
	}
}
