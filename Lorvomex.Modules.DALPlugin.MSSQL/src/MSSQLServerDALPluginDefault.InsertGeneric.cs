using System;
using System.Data.SqlClient;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
	/// <summary>
	/// Piece of the default plugin written again from its caller (GetCommand "STEffPerm.GenericInsert"):
	/// the generic insert, open to administrators only, like the generic select.
	/// </summary>
	public partial class MSSQLServerDALPluginDefault : MSSQLServerDALPluginBase, IDisposable
	{
		/// <summary>
		/// Wstawia wiersz do tabeli @TableName: kolumny @ColumnNames, wartości @Values (tekst składany przez kod aplikacji).
		/// Null, gdy bieżący użytkownik nie ma roli administratora.
		/// </summary>
		private IResult InsertGeneric(DALParameterCollection dp)
		{
			IIdentifier uId = null;
			FLoginService.GetCurrentUserId(out uId);

			bool hasAdminRole;
			FRoles.HasAdminRole(uId, out hasAdminRole);
			if (!hasAdminRole)
			{
				return null;
			}

			CResult res = CResult.New("InsertGeneric");
			try
			{
				string table = GetStringParam(dp, "@TableName");
				string columns = GetStringParam(dp, "@ColumnNames");
				string values = GetStringParam(dp, "@Values");
				if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(columns) || string.IsNullOrEmpty(values))
					throw new DALPluginParameterIncorrectException("@TableName, @ColumnNames, @Values");

				SqlConnection conn = Connection;
				using (new SqlConnectionInTransClose(conn))
				{
					NewSACommand("INSERT INTO " + table + " (" + columns + ") VALUES (" + values + ")", conn).ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}
	}
}
