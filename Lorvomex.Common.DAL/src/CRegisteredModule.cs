using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;


namespace Lorvomex.Common.DAL
{
	/// <summary>
	///		Klasa opisująca moduł danych programu wraz z wersjami bazy danych
	/// </summary>
	public class CRegisteredModule
		: CRegisteredModuleVersion, IRegisteredModule3
	{
		/// <summary>
		///		Konstruktor domyślny
		/// </summary>
		public CRegisteredModule()
		{
		}

		/// <summary>
		///		Konstruktor kopiujący, kopiuje ustawienia
		///		obiektu podanego jako parametr
		/// </summary>
		/// <param name="srcVer">
		///		Obiekt deklarujący interfejs <see cref="IRegisteredModule"/>
		/// </param>
		public CRegisteredModule(IRegisteredModule srcVer)
		{
			CopyFrom(srcVer);
		}


		/// <summary>
		///		Konstruktor.
		/// </summary>
		/// <param name="guid">Identyfikator międzynarodowy</param>
		/// <param name="moduleCode">Kod modułu danych</param>
		/// <param name="moduleName">Nazwa kodu modułu danych</param>
		/// <param name="moduleBinariesVersion">Wersja modułu danych (moduł binarny)</param>
		/// <param name="databaseModuleVersions">Lista wymaganych wersji bazy danych dla bieżącej wersji modułu danych</param>
		public CRegisteredModule(
			Guid guid, 
			string moduleCode, 
			string moduleName, 
			Version moduleBinariesVersion,
			params IRegisteredModuleVersion[] databaseModuleVersions
		) : this(guid, moduleCode, moduleName, false, null, moduleBinariesVersion, databaseModuleVersions)
		{
		}

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="guid">Identyfikator międzynarodowy</param>
        /// <param name="moduleCode">Kod modułu danych</param>
        /// <param name="moduleName">Nazwa kodu modułu danych</param>
        /// <param name="moduleBinariesVersion">Wersja modułu danych (moduł binarny)</param>
        /// <param name="canDisable">Informacja czy moduł może zostać wyłączony</param>
        /// <param name="linkedModulesCodes">Lista kodów modułów wymaganych (powiązanych)</param>
        /// <param name="databaseModuleVersions">Lista wymaganych wersji bazy danych dla bieżącej wersji modułu danych</param>
        public CRegisteredModule(
    		Guid guid,
    		string moduleCode,
    		string moduleName,
            bool canDisable,
            List<string> linkedModulesCodes,
    		Version moduleBinariesVersion,
    		params IRegisteredModuleVersion[] databaseModuleVersions
		) : this(guid, moduleCode, moduleName, canDisable, linkedModulesCodes, false, moduleBinariesVersion, databaseModuleVersions)
        {
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="guid">Identyfikator międzynarodowy</param>
        /// <param name="moduleCode">Kod modułu danych</param>
        /// <param name="moduleName">Nazwa kodu modułu danych</param>
        /// <param name="moduleBinariesVersion">Wersja modułu danych (moduł binarny)</param>
        /// <param name="canDisable">Informacja czy moduł może zostać wyłączony</param>
        /// <param name="linkedModulesCodes">Lista kodów modułów wymaganych (powiązanych)</param>
        /// <param name="explicitRemove">Informacja czy zostało ustawione jawne usuwanie wersji bazy danych</param>
        /// <param name="databaseModuleVersions">Lista wymaganych wersji bazy danych dla bieżącej wersji modułu danych</param>
        public CRegisteredModule(
            Guid guid,
            string moduleCode,
            string moduleName,
            bool canDisable,
            List<string> linkedModulesCodes,
            bool explicitRemove,
            Version moduleBinariesVersion,
            params IRegisteredModuleVersion[] databaseModuleVersions
        )
            : base(new CRegisteredModuleVersion(
                moduleBinariesVersion,
                null
            ))
        {
            Id = new CIdentifier(guid);
            Code = moduleCode;
            Name = moduleName;
            CanDisable = canDisable;

            // A null list keeps the empty default list, so LinkedModulesCodes is never null after
            // construction.
            if (linkedModulesCodes != null)
            {
                LinkedModulesCodes = linkedModulesCodes;
            }

            BinariesVersion = moduleBinariesVersion;

            ExplicitRemove = explicitRemove;

            if (databaseModuleVersions != null)
            {
                // The params array is copied, so later changes to the caller's array do not affect
                // this object.
                registeredModuleVersions = new List<IRegisteredModuleVersion>(databaseModuleVersions);
            }
            else
            {
                registeredModuleVersions = new List<IRegisteredModuleVersion>();
            }

            // Version, SystemVersion and PreviousVersion are derived from the list passed in. The
            // version given to the base constructor is a placeholder, and the base copy is passed
            // a null system version.
            FetchHighestVersionFromRegistered();
        }

		/// <summary>
		///		Jeżeli lista zarejestrowanych wersji nie jest pusta, 
		///		wybiera wersje modułu danych z zarejestrowanej wersji bazy danych o najwyższym numerze wersji systemu
		/// </summary>
		/// <returns>True jeżeli zarejestrowane wersje nie są puste</returns>
		public bool FetchHighestVersionFromRegistered()
		{
			// With no registered versions the method returns false and leaves the version fields
			// untouched.
			if (!RegisteredModuleVersions.Any())
				return false;

			// Pobranie najwyższej wersji systemu
            SystemVersion = RegisteredModuleVersions.Max(v => v.SystemVersion);
			// Pobranie wersji group naybardziej odpowiadającej wersji systemu
			IRegisteredModuleVersion rmvVersion = RegisteredModuleVersions.Where(v => v.SystemVersion == SystemVersion).OrderByDescending(v => v.Version).First();
			// Kopiowanie wersji
            Version = rmvVersion.Version;
            PreviousVersion = rmvVersion.PreviousVersion;

			// Jeżeli nie podano wczesniejszej wersji
			try
			{
				// When no previous version is given, it is taken as the highest module version
				// below the current one. Example: versions 1.0, 1.1, 1.2 with current 1.2 give
				// 1.1.
				if (PreviousVersion == null)
					// to jest to najwyższa wersja z wersji poprzednich
					PreviousVersion = RegisteredModuleVersions.Where(v => v.Version < Version).Max(v => v.Version);
			}
			catch { }

			return true;
		}


		/// <summary>
		///		Globalny identyfikator modułu wersji
		/// </summary>
		[System.ComponentModel.DisplayName("Identyfikator")]
		public IIdentifier Id
		{
			get { return id; }
			set { id = value; }
		}
		private IIdentifier id = null;

		/// <summary>
		///  Kod zastosowanej wersji
		/// </summary>
		[System.ComponentModel.DisplayName("Kod")]
		public string Code
		{
			get { return code; }
			set { code = value; }
		}
		private string code = null;


		/// <summary>
		///  Nazwa aplikacji
		/// </summary>
		[System.ComponentModel.DisplayName("Nazwa")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		private string name = null;

		/// <summary>
		///		Stan moduły danych
		/// </summary>
		public RegisteredModuleState State
		{
			get { return state; }
			set { state = value; }
		}
		private RegisteredModuleState state;

		/// <summary>
		///		Archiwalne wersje bazy danych modułu danych
		///		skojarzone z tym modułem danych
		/// </summary>
		public IList<IRegisteredModuleVersion> RegisteredModuleVersions
		{
			// The property hands out the inner list itself. Callers can change it directly, and
			// nothing re-derives the versions when they do.
			get { return registeredModuleVersions; }
		}
		private List<IRegisteredModuleVersion> registeredModuleVersions = new List<IRegisteredModuleVersion>();

		/// <summary>
		///		Wersja modułu danych (modułu binarnego) 
		/// </summary>
		public Version BinariesVersion
		{
			get { return binariesVersion; }
			set { binariesVersion = value; }
		}
		private Version binariesVersion = null;

        /// <summary>
        /// Informacja czy dany moduł może zostać wyłączony
        /// </summary>
        public bool CanDisable
        {
            get { return canDisable; }
            set { canDisable = value; }
        }
        private bool canDisable;

        /// <summary>
        /// Lista kodów modułów wymaganych (powiązanych)
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public List<string> LinkedModulesCodes
        {
            get { return linkedModulesCodes; }
            set { linkedModulesCodes = value; }
        }
        private List<string> linkedModulesCodes = new List<string>();

        /// <summary>
        /// Informacja czy moduł wymaga jawnego usunięcia wersji bazy danych
        /// </summary>
        public bool ExplicitRemove
        {
            get { return explicitRemove; }
            set { explicitRemove = value; }
        }
        private bool explicitRemove;

		/// <summary>
		///		Kopiuje dane z obiektu podanego jako parametr
		/// </summary>
		/// <param name="source">
		///		Obiekt <see cref="CRegisteredModule"/> lub <see cref="IRegisteredModule"/>, 
		///		z którego należy skopiować dane
		/// </param>
		public override void CopyFrom(object source)
		{
			base.CopyFrom(source);

			IRegisteredModule rm = source as IRegisteredModule;
			if (rm != null)
			{
				Id = rm.Id;
				Code = rm.Code;
				Name = rm.Name;
				// The version list is copied into a new list, but the entries are shared with the
				// source.
				registeredModuleVersions = new List<IRegisteredModuleVersion>(rm.RegisteredModuleVersions);
			}

			IRegisteredModule2 rm2 = source as IRegisteredModule2;
			if (rm2 != null)
			{
				BinariesVersion = rm2.BinariesVersion;
			}

            IRegisteredModule3 rm3 = source as IRegisteredModule3;
            if (rm3 != null)
            {
                CanDisable = rm3.CanDisable;
                // The linked-codes list is assigned by reference, so both objects share the same
                // list afterwards.
                LinkedModulesCodes = rm3.LinkedModulesCodes;
                ExplicitRemove = rm3.ExplicitRemove;
            }
		}

		/// <summary>
		///		Konwersja na <see cref="System.String"/>
		/// </summary>
		/// <returns><see cref="System.String"/> reprezentujący obiekt</returns>
		public override string ToString()
		{
			return "Code='" + Code + "', Name='" + Name + "', BinariesVersion=" + BinariesVersion + 
				", " + base.ToString();
		}
	}
}
