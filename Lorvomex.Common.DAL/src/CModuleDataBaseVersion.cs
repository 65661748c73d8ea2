using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;


namespace Lorvomex.Common.DAL
{
	/// <summary>
	///		Informacje o zarejestrowanej wersji danych modułu
	/// </summary>
	public class CModuleDataBaseVersion
		: CRegisteredModule, IModuleDataBaseVersion, IModuleDataBaseVersion2, IDRInterpreter
	{
		/// <summary>
		///		Konstruktor domyślny
		/// </summary>
		public CModuleDataBaseVersion()
		{
		}

		/// <summary>
		///		Konstruktor kopiujący, kopiuje ustawienia z innego obiektu
		/// </summary>
		/// <param name="srcVer">Obiekt deklarujący interfejs <see cref="IModuleDataBaseVersion"/>, z którego mają zostać skopiowane ustawienia</param>
		public CModuleDataBaseVersion(IModuleDataBaseVersion srcVer)
		{
			CopyFrom(srcVer);
		}

		/// <summary>
		///		Konstruktor kopiujący, kopiuje ustawienia z innego obiektu
		/// </summary>
		/// <param name="regMod">Obiekt deklarujący interfejs <see cref="IRegisteredModule"/>, z którego mają zostać skopiowane ustawienia</param>
		public CModuleDataBaseVersion(IRegisteredModule regMod)
		{
			CopyFrom(regMod);
		}
		/// <summary>
		///  Informacja czy wersja jest zainstalowana (ustawiona data instalacji i wersja wyższa niż 0.0.0.0)
		/// </summary>
		[System.ComponentModel.DisplayName("Wersja zainstalowana")]
		public bool Installed
		{
			get
			{
				// Installed needs both a set install date and a version above 0.0.0.0. A freshly
				// built object keeps EVRIVIKDateTime.MinValue as its date, so it reads as not
				// installed even when Version is set.
				return installDate > EVRIVIKDateTime.MinValue && Version > new Version(0, 0, 0, 0);
			}
		}
		/// <summary>
		///		Data instalacji lub konwersji
		/// </summary>
		[System.ComponentModel.DisplayName("Data instalacji / konwersji")]
		public DateTime InstallDate
		{
			get { return installDate; }
			set { installDate = value; }
		}
		private DateTime installDate = EVRIVIKDateTime.MinValue;

		/// <summary>
		///		Stan wersji
		/// </summary>
		[System.ComponentModel.DisplayName("Stan wersji")]
		public EVersionState VersionState
		{
			get { return versionState; }
			set { versionState = value; }
		}
		private EVersionState versionState;

		/// <summary>
		///		Dodatkowa informacja o wersji
		/// </summary>
		[System.ComponentModel.DisplayName("Informacja o wersji")]
		public string VersionInfo
		{
			get { return versionInfo; }
			set { versionInfo = value; }
		}
		private string versionInfo = null;

		/// <summary>
		///		Informacja czy moduł jest włączony
		/// </summary>
		[System.ComponentModel.DisplayName("Informacja czy moduł jest włączony")]
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}
		/// <summary>
		/// A module counts as enabled until a row or a copy source says otherwise.
		/// </summary>
		private bool enabled = true;

		/// <summary>
		///		Odczyt wiersza z modułu z przekazanej kolekcji <see cref="DbDataReader"/>
		/// </summary>
		/// <param name="dr">Kolekcja wierszy</param>
		/// <param name="columns">Słownik z przekazanymi mapami nazw kolumn i aliasów</param>
		/// <returns>True jeżeli odczyt zakończony sukcesem</returns>
		[System.Runtime.InteropServices.ComVisible(false)]
		public bool Read(DbDataReader dr, Dictionary<String, String> columns)
		{
            int id;
            Guid guidId;

            // A new typed table is created only to get the table and column names. It holds no
            // data.
            DSModulesVersions.ModulesVersionsDataTable tab = new DSModulesVersions.ModulesVersionsDataTable();

            // Every column is looked up under the name "<table>_<column>". The reader's query must
            // alias each column this way, or GetOrdinal fails.
            id = dr.GetInt32(dr.GetOrdinal(tab.TableName + "_" + tab.IdColumn.ColumnName));
            guidId = dr.GetGuid(dr.GetOrdinal(tab.TableName + "_" + tab.GuidColumn.ColumnName));
			Id = new CIdentifier(id, guidId);

            Name = dr.GetString(dr.GetOrdinal(tab.TableName + "_" + tab.NameColumn.ColumnName));
            Code = dr.GetString(dr.GetOrdinal(tab.TableName + "_" + tab.CodeColumn.ColumnName));
            // Obsługa błędu z bazą danych kiedy brakuje kolumny
            try
            {
                // When the reader is a DALDataReader, the Enabled column is read only if it is
                // present. Any other reader tries it directly, and a missing column is swallowed
                // below. Either way Enabled keeps its previous value, which is true by default.
                if (!(dr is DALDataReader) || ((DALDataReader)dr).Contains(tab.TableName + "_" + tab.EnabledColumn.ColumnName))
                {
                    Enabled = (dr.GetBoolean(dr.GetOrdinal(tab.TableName + "_" + tab.EnabledColumn.ColumnName)));
                }
            }
            catch
            {
            }
            // These columns are parsed with new Version(string). A null or malformed value throws,
            // because only PreviousVersion and VersionInfo are checked for DBNull.
            Version = new Version(dr.GetString(dr.GetOrdinal(tab.TableName + "_" + tab.VersionColumn.ColumnName)));
            SystemVersion = new Version(dr.GetString(dr.GetOrdinal(tab.TableName + "_" + tab.SystemVersionColumn.ColumnName)));

            if (dr.IsDBNull(dr.GetOrdinal(tab.TableName + "_" + tab.PreviousVersionColumn.ColumnName)))
            {
                PreviousVersion = null;
            }
            else
            {
                PreviousVersion = new Version(dr.GetString(dr.GetOrdinal(tab.TableName + "_" + tab.PreviousVersionColumn.ColumnName)));
            }

            InstallDate = dr.GetDateTime(dr.GetOrdinal(tab.TableName + "_" + tab.InstallDateColumn.ColumnName));
            // The stored integer is cast straight to EVersionState. An unknown number gives an
            // undefined enum value, not an error.
            VersionState = (EVersionState)dr.GetInt32(dr.GetOrdinal(tab.TableName + "_" + tab.VersionStateColumn.ColumnName));
            if (dr.IsDBNull(dr.GetOrdinal(tab.TableName + "_" + tab.VersionInfoColumn.ColumnName)))
            {
                VersionInfo = null;
            }
            else
            {
                VersionInfo = dr.GetString(dr.GetOrdinal(tab.TableName + "_" + tab.VersionInfoColumn.ColumnName));
            }
            return true;
		}


		/// <summary>
		///		Kopiuje dane z obiektu podanego jako parametr
		/// </summary>
		/// <param name="source">
		///		Obiekt <see cref="CModuleDataBaseVersion"/>, <see cref="IModuleDataBaseVersion"/>
		///		lub <see cref="IRegisteredModule"/>, z którego należy skopiować dane
		/// </param>
		public override void CopyFrom(object source)
		{
			// The base copy runs first, so the registered-module fields and versions are set
			// before the fields of this level.
			base.CopyFrom(source);
			// Each interface level is copied only if the source implements it. Fields for levels
			// it lacks keep their current values.
			IModuleDataBaseVersion mdbv = source as IModuleDataBaseVersion;
			if (mdbv != null)
			{
				InstallDate = mdbv.InstallDate;
				VersionState = mdbv.VersionState;
				VersionInfo = mdbv.VersionInfo;
			}

			IModuleDataBaseVersion2 mdbv2 = source as IModuleDataBaseVersion2;
			if (mdbv2 != null)
			{
				Enabled = mdbv2.Enabled;
			}
		}

		/// <summary>
		///		Konwersja do <see cref="System.String"/>
		/// </summary>
		/// <returns><see cref="System.String"/> reprezentący obiekt</returns>
		public override string ToString()
		{
			return base.ToString() + ", InstallDate='" + InstallDate + "', VersionState='" + VersionState + "', VersionInfo='" + VersionInfo + "'";
		}

	}
}
