/*
 * Forwards path combining and the temp-folder lookup to System.IO.Path behind IPathWrapper.
 */
using PrilaDex.Common.Interfaces.StaticDependenciesWrappers.Windows;
using System.IO;

namespace PrilaDex.Common.Tools.StaticDependenciesWrappers.Windows
{
	public class PathWrapper : IPathWrapper
	{
		public string Combine(params string[] paths)
		{
			return Path.Combine(paths);
		}
		public string GetTempPath()
		{
			return Path.GetTempPath();
		}
	}
}
