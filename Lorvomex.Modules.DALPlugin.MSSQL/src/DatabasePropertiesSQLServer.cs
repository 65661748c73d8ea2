using System;
using Lorvomex.Common.DAL;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
	/// <summary>
	/// Klasa DatabasePropertiesSQLServer zawiera opis właściwości bazy obsługiwany przez MS SQL Server.
	/// </summary>
	[Serializable]
	public class DatabasePropertiesSQLServer : DatabaseProperties
	{
		/// <summary>
		/// Konstruktor inicjujący z wszytkimi parametrami.
		/// </summary>
		/// <param name="status">Status bazy.</param>
		/// <param name="userAccess">Dostęp dla użytkowników.</param>
		/// <param name="readOnly">Czy baza w trybie tylko do odczytu.</param>
		/// <param name="autoClose">Ustawienie automatycznego zamykania bazy.</param>
		/// <param name="autoShrink">Ustawienie automatycznego zmniejszania bazy.</param>
		/// <param name="autoUpdateStatictics">Ustawienie automatycznego aktualizowania statystyk.</param>
		/// <param name="collation">Nazwa collation dla bazy.</param>
		internal DatabasePropertiesSQLServer(DatabaseStatus status, DatabaseUserAccess userAccess, bool readOnly, bool autoClose, bool autoShrink, bool autoUpdateStatictics, string collation)
			: base(status, userAccess, readOnly, autoClose, autoShrink, autoUpdateStatictics, collation) {
		}
	}
}
