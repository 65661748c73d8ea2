/*
 * Forwards file writes and deletes to System.IO.File behind IFileWrapper. In WriteAllText a null
 * encoding falls back to the File overload that takes no encoding.
 */
using PrilaDex.Common.Interfaces.StaticDependenciesWrappers.Windows;
using System.IO;
using System.Text;

namespace PrilaDex.Common.Tools.StaticDependenciesWrappers.Windows
{
	public class FileWrapper : IFileWrapper
	{
		public void WriteAllBytes(string path, byte[] bytes)
		{
			File.WriteAllBytes(path, bytes);
		}
		public void WriteAllText(string path, string contents, Encoding encoding = null)
		{
			if(encoding == null)
				File.WriteAllText(path, contents);
			else
				File.WriteAllText(path, contents, encoding);
		}
		public void Delete(string path)
		{
			File.Delete(path);
		}
	}
}
