using Lorvomex.Common.Resources;
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Diagnostics;

namespace Lorvomex.Common.Defs
{
	#region Informacje o aplikacji.
	///<summary>
	///	Ogólne informacje o aplikacji.
	///</summary>
	///<remarks>
	///	Źródłem danych o konkretnej aplikacji na ogół jest <c>AssemblyInfo.cs</c> tej aplikacji
	///	lub plik zasobów z ustawieniami aplikacji.
	///</remarks>
	public class ApplicationInfo
	{
		#region Zmienne prywatne

		/// <summary>
		/// Filled lazily from Assembly.GetEntryAssembly by the ApplicationAssembly getter unless
		/// set explicitly; the other derived properties read it through that getter.
		/// </summary>
		Assembly applicationAssembly;
		string mainModuleCode;
		string applicationShortName;
		Version applicationVersion;
		string applicationDescription;
		string applicationCopyright;
		string applicationCompany;
		bool administrationModule = false;
		bool isService = false;

		#endregion
		#region Publiczne włąściwości

		/// <summary>
		/// Biblioteka (assembly) programu
		/// </summary>
		public Assembly ApplicationAssembly
		{
			get
			{
				try
				{
					// A null result is not remembered, so while no entry assembly is available
					// every read repeats the lookup.
					if (applicationAssembly == null)
					{
						applicationAssembly = Assembly.GetEntryAssembly();
					}
				}
				catch
				{ ; }

				return applicationAssembly;
			}
			set
			{
				applicationAssembly = value;
			}
		}

		/// <summary>
		/// Główny kod modułu na podstawie ustawień aplikacji w aplikacji klienckiej (dla biblioteki - kodu biblioteki)
		/// </summary>
		public string MainModuleCode
		{
			// A null or empty explicit code falls through to FEnvironment.Commons.ClientId.
			get { return !string.IsNullOrEmpty(mainModuleCode) ? mainModuleCode : FEnvironment.Commons.ClientId; }
			set
			{
				mainModuleCode = value;
			}
		}

		/// <summary>
		/// Nazwa programu bez wersji i firmy
		/// </summary>
		public string ApplicationShortName
		{
			get
			{
				if (!string.IsNullOrEmpty(applicationShortName))
				{
					return applicationShortName;
				}
				try
				{
					// Without an entry assembly, the name comes from the product name of this
					// library's own file, with the company and product-line texts removed.
					if (ApplicationAssembly == null)
					{
						return FileVersionInfo.GetVersionInfo(Assembly
							.GetExecutingAssembly()
							.Location)
							.ProductName
							.Replace(FResources.CompanyName, string.Empty)
							.Replace(FResources.ProductLineName, string.Empty)
							.Trim();
					}


					var name = string.Empty;
					var attributes = ApplicationAssembly.GetCustomAttributes(typeof(
						AssemblyTitleAttribute), false);
					// The title attribute takes priority; the file's ProductName is used only when
					// the assembly has no title.
					if ((attributes != null) && (attributes.Length > 0))
					{
						name = ((AssemblyTitleAttribute)(attributes[0])).Title
							.Replace(FResources.CompanyName, string.Empty);
					}
					else
					{
						name = FileVersionInfo.GetVersionInfo(ApplicationAssembly.Location)
							.ProductName
							.Replace(FResources.CompanyName, string.Empty);
					}

					// When no product-line text is configured, WithoutProductLine strips a
					// matching enum description instead.
					if (string.IsNullOrEmpty(FResources.ProductLineName))
						return WithoutProductLine(name).Trim();
					else
						return name.Replace(FResources.ProductLineName, string.Empty).Trim();
				}
				catch
				{
					;
				}

				return null;
			}
			set
			{
				applicationShortName = value;
			}
		}

		/// <summary>
		/// Removes the first product-line description found in name, trying longer descriptions
		/// first so that a longer one is removed whole. With descriptions "AB" and "A", "X AB"
		/// becomes "X" rather than "X B". The name is returned unchanged when MainModuleCode is
		/// "KIP" or name is empty.
		/// </summary>
		private string WithoutProductLine(string name)
		{
			if (MainModuleCode == "KIP")
				return name;
			if (string.IsNullOrEmpty(name))
				return name;
			foreach (var description in typeof(SageProductLine).GetAllDescriptions().OrderByDescending(d => d.Length))
			{
				if (name.Contains(description))
					return name.Replace(description, string.Empty).Trim();
			}
			return name;
		}

		/// <summary>
		/// Pełna nazwa programu
		/// </summary>
		[Obsolete("Zalecanie jest użycie FResources.ModuleNameWithCompanyAndProductLine")]
		[ObsoleteFrom("14.3.202.0")]
		public string ApplicationFullName => FResources.ModuleNameWithCompanyAndProductLine;

		/// <summary>
		/// Wersja programu
		/// </summary>
		public Version ApplicationVersion
		{
			get
			{
				try
				{
					if (applicationVersion != null)
					{
						return applicationVersion;
					}

					if (ApplicationAssembly == null)
					{
						return new Version(FileVersionInfo.GetVersionInfo(Assembly
							.GetExecutingAssembly().Location).ProductVersion);
					}

					var ver = ApplicationAssembly.GetName().Version;

					//jeżeli jakimś aspektem zdarzyło się zamockować, to wersja jest niepoprawna
					if (ver.Equals(new System.Version("0.0.0.0")))
					{
						ver = new Version(FileVersionInfo.GetVersionInfo(ApplicationAssembly.Location).FileVersion);
					}
					return ver;
				}
				catch
				{
					;
				}
				return null;
			}
			set
			{
				applicationVersion = value;
			}
		}

		/// <summary>
		/// Wersja programu w postaci np. "9.10.0 (873.1)".
		/// </summary>
		public string ApplicationReadableVersion => GetReadable();

		/// <summary>
		/// Picks the text in this order: an explicitly set version formatted by EVRIVIKUtility,
		/// then the assembly's informational version string as written, then the formatted
		/// ApplicationVersion. Any exception leaves null.
		/// </summary>
		string GetReadable()
		{
			string ret = null;
			try
			{
				//jeżeli jest jawnie ustawione to wykorzystujemy ustawioone
				if (applicationVersion != null)
				{
					ret = EVRIVIKUtility.GetReadableVersion(applicationVersion);
				}
				else
				{
					var att = ApplicationAssembly?.GetCustomAttribute<AssemblyInformationalVersionAttribute>();
					ret = att?.InformationalVersion;
					if (string.IsNullOrEmpty(ret))
					{
						ret = EVRIVIKUtility.GetReadableVersion(ApplicationVersion);
					}
				}
			}
			catch { }

			return ret;
		}

		/// <summary>
		/// Opis aplikacji
		/// </summary>
		public string ApplicationDescription
		{
			get
			{
				if (applicationDescription == null)
				{
					try
					{
						if (ApplicationAssembly == null)
						{
							return FileVersionInfo.GetVersionInfo(Assembly
							.GetExecutingAssembly().Location).FileDescription;
						}

						var attributes = ApplicationAssembly.GetCustomAttributes(typeof(
							AssemblyDescriptionAttribute), false);
						if ((attributes != null) && (attributes.Length > 0))
						{
							AssemblyDescriptionAttribute attr = (AssemblyDescriptionAttribute)attributes[0];
							return attr.Description;
						}

						return FileVersionInfo.GetVersionInfo(ApplicationAssembly.Location).FileDescription;
					}
					catch
					{
						;
					}
				}
				return applicationDescription;
			}
			set
			{
				applicationDescription = value;
			}
		}

		/// <summary>
		/// Prawa autorskie aplikacji
		/// </summary>
		public string ApplicationCopyright
		{
			get
			{
				if (applicationCopyright == null)
				{

					try
					{
						if (ApplicationAssembly == null)
						{
							return FileVersionInfo.GetVersionInfo(Assembly
							.GetExecutingAssembly().Location).LegalCopyright;
						}

						var attributes = ApplicationAssembly.GetCustomAttributes(typeof(
							AssemblyCopyrightAttribute), false);
						if ((attributes != null) && (attributes.Length > 0))
						{
							AssemblyCopyrightAttribute attr = (AssemblyCopyrightAttribute)attributes[0];
							return attr.Copyright;
						}

						return FileVersionInfo.GetVersionInfo(ApplicationAssembly.Location).LegalCopyright;
					}
					catch
					{ ; }
				}
				return applicationCopyright;
			}
			set
			{
				applicationCopyright = value;
			}
		}

		/// <summary>
		/// Firma producenta aplikacji
		/// </summary>
		public string ApplicationCompany
		{
			get
			{
				if (applicationCompany == null)
				{

					try
					{
						if (ApplicationAssembly == null && ApplicationAssembly == null)
						{
							return FileVersionInfo.GetVersionInfo(Assembly
							.GetExecutingAssembly().Location).CompanyName;
						}

						var attributes = ApplicationAssembly.GetCustomAttributes(typeof(
							AssemblyCompanyAttribute), false);
						if ((attributes != null) && (attributes.Length > 0))
						{
							AssemblyCompanyAttribute attr = (AssemblyCompanyAttribute)attributes[0];
							return attr.Company;
						}

						return FileVersionInfo.GetVersionInfo(ApplicationAssembly.Location).CompanyName;
					}
					catch
					{
						;
					}
				}
				return applicationCompany;
			}
			set
			{
				applicationCompany = value;
			}
		}

		/// <summary>
		/// Pełna nazwa programu wraz z wersją
		/// </summary>
		[Obsolete("Zalecanie jest użycie FResources.ModuleNameWithVersionAndCompanyAndProductLine")]
		[ObsoleteFrom("14.3.202.0")]
		public string ApplicationFullNameWithVersion => FResources.ModuleNameWithVersionAndCompanyAndProductLine;

		/// <summary>
		/// Pełna nazwa programu wraz z wersją
		/// </summary>
		[Obsolete("Zalecanie jest użycie FResources.ModuleNameWithVersionAndCompanyAndProductLineAndCopyrights")]
		[ObsoleteFrom("14.3.202.0")]
		public string ApplicationFullNameWithVersionAndCopyright => FResources.ModuleNameWithVersionAndCompanyAndProductLineAndCopyright;

		/// <summary>
		/// Jeżeli <b>true</b> to kod odpowiedialny jest za obsługę modułu administracyjnego
		/// </summary>
		public bool AdministrationModule
		{
			get { return administrationModule; }
			set { administrationModule = value; }
		}

		public bool IsService
		{
			get
			{
				return isService;
			}
			set
			{
				// Setting false always takes effect. Setting true is ignored unless the calling
				// assembly's public key token matches this assembly's, compared element by element
				// with the structural comparer.
				if (value)
				{
					// ustawiać ma tylko kod podpisany tym samym kluczem
					var pck = Assembly.GetCallingAssembly().GetName().GetPublicKeyToken();
					if (((IStructuralEquatable)pck).Equals(Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken(), StructuralComparisons.StructuralEqualityComparer))
						isService = value;
				}
				else
				{
					isService = value;
				}
			}
		}

		#endregion

		/// <summary>
		/// One shared instance per process; a value set here changes what every reader of Info
		/// sees, and no locking guards the fields.
		/// </summary>
		public static readonly ApplicationInfo Info = new ApplicationInfo();
	}
	#endregion
}
