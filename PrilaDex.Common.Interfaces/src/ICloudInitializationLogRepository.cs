using PrilaDex.Common.Interfaces.Entities;
using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Keeps one initialization log entry per data name.
	/// </summary>
	public interface ICloudInitializationLogRepository
	{
		/// <summary>
		/// Returns log for all entities.
		/// </summary>
		IReadOnlyCollection<CloudInitializationLog> Read();

		/// <summary>
		/// Returns log for the specified entity.
		/// </summary>
		/// <param name="dataName"></param>
		CloudInitializationLog Read(string dataName);

		/// <summary>
		/// Adds a new log entry.
		/// </summary>
		void Create(CloudInitializationLog log);
	}
}
