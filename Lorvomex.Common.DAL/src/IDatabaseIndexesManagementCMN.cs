namespace Lorvomex.Common.DAL
{
	/// <summary>
	/// Interfejs zawierający metody dla klas służących do uaktualniania indeksów tabel
	/// </summary>
	public interface IDatabaseIndexesManagementCMN
	{
		/// <summary>
		/// Creates the default set of indexes for the database tables.
		/// </summary>
		void GenerateDefaultDbIndexes();
		void RebuildIndexes();
		/// <summary>
		/// Rebuilds indexes unconditionally, unlike RebuildIndexes.
		/// </summary>
		void ForceRebuildIndexes();
		/// <summary>
		/// Refreshes database statistics used by the query planner.
		/// </summary>
		void UpdateStatistics();
	}
}
