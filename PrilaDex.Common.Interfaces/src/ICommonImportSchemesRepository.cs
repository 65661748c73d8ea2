using PrilaDex.Common.Interfaces.Entities;
using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Repository for import schemes in Common.ImportSchemes table
	/// </summary>
	public interface ICommonImportSchemesRepository
	{
		/// <summary>
		/// Returns a list of import schemes by user id
		/// </summary>
		/// <param name="userId">id of user</param>
		/// <param name="schemeType">type of scheme</param>
		/// <returns>import schemes from Common.ImportSchemes table</returns>
		IEnumerable<CommonImportSchemes> GetAllImportScheme(int userId, short schemeType);

		/// <summary>
		/// Save import scheme
		/// </summary>
		/// <param name="importScheme">scheme for save</param>
		void SaveImportScheme(CommonImportSchemes importScheme);

		/// <summary>
		/// Delete entity from Common.Schemes
		/// </summary>
		/// <param name="userId">user id</param>
		/// <param name="schemeType">type of scheme</param>
		/// <param name="schemeName">scheme name</param>
		void DeleteScheme(int userId, short schemeType, string schemeName);

		/// <summary>
		/// Load import scheme
		/// </summary>
		/// <param name="userId">user id</param>
		/// <param name="schemeType">type of scheme</param>
		/// <param name="schemeName">scheme name</param>
		/// <returns>scheme for import</returns>
		CommonImportSchemes LoadImportScheme(int userId, short schemeType, string schemeName);

		/// <summary>
		/// Return true if record exist in Common.ImportSchemes
		/// </summary>
		/// <returns>true if record exist in Common.ImportSchemes</returns>
		bool CheckImportSchemesExist(int userId, short schemeType, string schemeName);
	}
}
