using System;
using System.ComponentModel;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
	/// <summary>
	///		Klasa przechowująca informacje o wersji modułu danych
	/// </summary>
	public class CRegisteredModuleVersion
		: IRegisteredModuleVersion, ICopyFrom
	{
		/// <summary>
		///		Konstruktor domyślny
		/// </summary>
		public CRegisteredModuleVersion()
		{
		}

		/// <summary>
		///		Konstruktor kopiujący
		/// </summary>
		/// <param name="srcVer">
		///		Obiekt deklarujący interfejs <see cref="IRegisteredModuleVersion"/>, 
		///		z którego należy skopiować ustawienia
		///	</param>
		public CRegisteredModuleVersion(IRegisteredModuleVersion srcVer)
		{
			CopyFrom(srcVer);
		}

		/// <summary>
		///		Konstruktor
		/// </summary>
		/// <param name="moduleVersion">Wersja modułu danych (modułu binarnego)</param>
		/// <param name="previousModuleVersion">
		///		Wersja modułu danych skojarzona z tą wersją modułu danych. 
		///		Podając ją najlepiej użyć inicjalizacji Version {...}
		///	</param>
		/// <param name="systemVersion">
		///		Wersja systemu, dla której zarejestrowana jest wymagana wersja
		///		modułu danych. Podając ją najlepiej użyć inicjalizacji Version {...}
		///	</param>
		public CRegisteredModuleVersion(
			Version moduleVersion,
			Version previousModuleVersion,
			Version systemVersion
		)
		{
			// Any of these may be null. Comparisons elsewhere rely on Version's own ordering,
			// where a null value counts as lower than any version.
			Version = moduleVersion;
			PreviousVersion = previousModuleVersion;
			SystemVersion = systemVersion;
		}


		/// <summary>
		///		Konstruktor
		/// </summary>
		/// <param name="moduleVersion">Wersja modułu danych (modułu binarnego)</param>
		/// <param name="systemVersion">
		///		Wersja systemu, dla której zarejestrowana jest wymagana wersja
		///		modułu danych. Podając ją najlepiej użyć inicjalizacji Version {...}
		///	</param>
		public CRegisteredModuleVersion(
			Version moduleVersion,
			Version systemVersion
		) : this (moduleVersion, null, systemVersion)
		{
		}


		/// <summary>
		///		Wersja bazy danych
		/// </summary>
		[DisplayName("Aktualna wersja")]
		public virtual Version Version
		{
			get { return version; }
			set { version = value; }
		}
		private Version version;

		/// <summary>
		///		Wersja bazy danych w postaci czytelnej
		/// </summary>
		[DisplayName("Aktualna wersja (przekodowana)")]
		public String ReadableVersion
		{
			// The readable forms are computed on each read from the current Version and
			// SystemVersion.
			get { return EVRIVIKUtility.GetReadableVersion(Version); }
		}

		/// <summary>
		///		Poprzednia wersja bazy danych, przy konwersji na tą wersję
		/// </summary>
		[DisplayName("Poprzednia wersja")]
		public virtual Version PreviousVersion
		{
			get { return previousVersion; }
			set { previousVersion = value; }
		}
		private Version previousVersion;


		/// <summary>
		///		Wersja systemu, dla której jest zarejestrowana ta wersja
		///		bazy danych
		/// </summary>
		[DisplayName("Wersja systemu")]
		public virtual Version SystemVersion
		{
			get { return systemVersion; }
			set { systemVersion = value; }
		}
		private Version systemVersion;

		/// <summary>
		///		Wersja systemu w postaci czytelnej
		/// </summary>
		[DisplayName("Wersja systemu (przekodowana)")]
		public String ReadableSystemVersion
		{
			get { return EVRIVIKUtility.GetReadableVersion(SystemVersion); }
		}

		/// <summary>
		///		Kopiuje wersje z obiektu podanego jako parametr
		/// </summary>
		/// <param name="source">
		///		Obiekt <see cref="CRegisteredModuleVersion"/> lub <see cref="IRegisteredModuleVersion"/>, .
		///		z którego należy skopiować wersje
		/// </param>
		public virtual void CopyFrom(object source)
		{
			// A source that does not implement IRegisteredModuleVersion is ignored silently.
			// Nothing is thrown.
			IRegisteredModuleVersion rm2 = source as IRegisteredModuleVersion;
			if (rm2 != null)
			{
				Version = rm2.Version;
				SystemVersion = rm2.SystemVersion;
				PreviousVersion = rm2.PreviousVersion;
			}
		}

		/// <summary>
		///		Konwersja na <see cref="System.String"/>
		/// </summary>
		public override string ToString()
		{
			return "Version=" + Version + ", SystemVersion=" + SystemVersion + ", PreviousVersion=" + PreviousVersion;
		}
	}
}
