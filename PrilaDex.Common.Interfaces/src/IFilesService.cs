/*
 * Downloads a file from a given path to a save path, asynchronously.
 */
using System.Threading.Tasks;

namespace PrilaDex.Common.Interfaces
{
	public interface IFilesService
	{
		Task DownloadFile(string filePath, string savePath);
	}
}
