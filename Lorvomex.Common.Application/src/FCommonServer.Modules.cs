using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Application {

[Serializable()]
 public class ModulesConfiguration : SortedDictionary<string, object> { }

/// <summary>
/// Konfiguracja modułów do ładowania przez <see cref="Defs.FCommonServer"/>.
/// </summary>
[Serializable()]
public sealed class CModuleToLoad : IModuleToLoad {

	/// <summary>
	/// Moduł do NIE ładowania przez MRU.
	/// </summary>
	/// <remarks>W załąćznikch XML włączonych modułów na domyślnie świeżej bazie nie ma zdefiiowanego nigdzie ModuleToLoad dla Common.Modules.dll.
	/// Z drugiej strony niektóre moduły zależą od niego do poprawnego funkcjonowania.
	/// Zapewne nigdy nie mieliśmy wyłączenia tego modułu. Dlatego wprowadzmy w tej wersji 
	/// takową możliwość.
	/// </remarks>
	[Obsolete("Does not work at all")]
	[ObsoleteFrom("10.2.6.0")]
	public static readonly CModuleToLoad SuppressLoadingAuthoringModules = new CModuleToLoad(MODULE_DO_NOT_FILL_MODULETOLOAD, false);

	/// <summary>
	/// Moduł do NIE ładowania przez MRU.
	/// </summary>
	/// <remarks>W załąćznikch XML włączonych modułów na domyślnie świeżej bazie nie ma zdefiiowanego nigdzie ModuleToLoad dla Common.Modules.dll.
	/// Z drugiej strony niektóre moduły zależą od niego do poprawnego funkcjonowania.
	/// Zapewne nigdy nie mieliśmy wyłączenia tego modułu. Dlatego wprowadzmy w tej wersji 
	/// takową możliwość.
	/// </remarks>
	private const string MODULE_DO_NOT_FILL_MODULETOLOAD = "MDNFMTL_{703C6993-B039-4c13-861E-373631D2B9B6}";
	public static readonly CModuleToLoad SuppressLoadingCommonDataModule = new CModuleToLoad(MODULE_DO_NOT_FILL_MODULETOLOAD, false);

	private AssemblyName assemblyName;
	private bool required;
	private bool externalConfigured;

	/// <summary>
	/// Konstruktor
	/// </summary>
	/// <param name="assemblyName">Nazwa zestawu do załadowania.</param>
	/// <param name="required">Czy wymagany, jeżeli nie zostanie załadowany, uruchomienie programu zakończy się niepowodzeniem.</param>
	public CModuleToLoad(AssemblyName assemblyName, bool required)
		: this(assemblyName, required, false) {
	}

	/// <summary>
	/// Konstruktor
	/// </summary>
	/// <param name="assemblyName">Nazwa zestawu do załadowania.</param>
	/// <param name="required">Czy wymagany, jeżeli nie zostanie załadowany, uruchomienie programu zakończy się niepowodzeniem.</param>
	/// <param name="treatAsExternal">True, gdy zestaw ma być traktowany jako moduł zewnętrzny.</param>
	public CModuleToLoad(AssemblyName assemblyName, bool required, bool treatAsExternal) {
		if (assemblyName == null)
			throw new ArgumentException("assemblyName nie może mieć wartości null");
		externalConfigured = treatAsExternal;
		this.assemblyName = assemblyName;
		this.required = required;
	}

	/// <summary>
	/// Konstruktor
	/// </summary>
	/// <param name="filePath">Scieżka do manifestu modułu, biblioteki PL.Assembly.AssemblyResolver.dll lub poprzez nazwę zestawu modułu.</param>
	/// <param name="required">Czy wymagany, jeżeli nie zostanie załadowany, uruchomienie programu zakończy się niepowodzeniem.</param>
	public CModuleToLoad(string filePath, bool required)
		: this(filePath, required, false) {
	}

	/// <summary>
	/// Konstruktor
	/// </summary>
	/// <param name="filePath">Scieżka do manifestu modułu, biblioteki PL.Assembly.AssemblyResolver.dll lub poprzez nazwę zestawu modułu.</param>
	/// <param name="required">Czy wymagany, jeżeli nie zostanie załadowany, uruchomienie programu zakończy się niepowodzeniem.</param>
	/// <param name="treatAsExternal">True, gdy zestaw ma być traktowany jako moduł zewnętrzny.</param>
	/// <exception cref="System.ArgumentException">Jeżeli plik nie istnieje.</exception>
	public CModuleToLoad(string filePath, bool required, bool treatAsExternal) {
		if (filePath != MODULE_DO_NOT_FILL_MODULETOLOAD) {
			externalConfigured = treatAsExternal;
			this.required = required;
			if (filePath == null)
				throw new ArgumentException("filePath nie może mieć wartości null");
			//nie jest nazwa pliku tylko pełna nazwa aseemblowania
			if (!System.IO.File.Exists(filePath)) {
				try {
					assemblyName = new AssemblyName(System.IO.Path.GetFileName(filePath));
					AssemblyName.CodeBase = filePath;
				} catch {
					throw new ArgumentException(EVRIVIKUtility.FormatString("Plik '{0}' nie istnieje", filePath));
				}
			} else {

				assemblyName = AssemblyName.GetAssemblyName(filePath);

			}
		} else {
			assemblyName = null;
			this.required = false;
		}
	}

	/// <summary>
	/// Konstruktor
	/// </summary>
	/// <param name="moduleToLoad">Obiekt CModuleToLoad używany jako źródło danych inicjalizowania tej instancji.</param>
	public CModuleToLoad(IModuleToLoad moduleToLoad) {
		this.assemblyName = moduleToLoad.AssemblyName;
		this.required = moduleToLoad.Required;
		this.externalConfigured = moduleToLoad.External;
	}


	public static List<CModuleToLoad> CopyList(IEnumerable<IModuleToLoad> mmodulesToLoads) {
		return new List<CModuleToLoad>( from IModuleToLoad m in mmodulesToLoads select new CModuleToLoad(m));
	}

	private static bool _IsRelativePath(string filePath) {
		return filePath.Contains("..\\") || filePath.Contains(".\\");
	}

	/// <summary>
	/// Pobiera instancję modułu z wartości tekstowej użytej w konfiguracji modułów.
	/// </summary>
	/// <param name="value">Wartość formatowana następująco: Name="" [; Required=""] [; External=""]</param>
	/// <returns>Obiekt znaczy zdefiniowany przez konfigurację lub <code>CModuleToLoad.SuppressLoadingCommonDataModule</code>.</returns>
	public static CModuleToLoad Parse(string value) {
		string[] splitted
		= value.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
		var dict = new Dictionary<string, string>();
		if (splitted != null && (splitted.Length > 1 || value.Contains("=\""))) {
			foreach (var v in splitted) {
				string[] m2 = v.Split(new string[] { "\"", "=\"" }, StringSplitOptions.RemoveEmptyEntries);
				dict.Add(m2[0].ToLower(), m2 != null && m2.Length > 1 ? m2[1].ToLower() : string.Empty);
			}
		}

		bool required = true;
		//name="" [; required="" /]
		if (dict.Count > 0) {
			if (!dict.ContainsKey("value")) //unknow format from
				throw new FormatException(EVRIVIKUtility.FormatString("Nieznany format wartości modułu do załadowania: '{0}'", value));
			else
				value = dict["value"];
			try {
				required = dict.ContainsKey("required") == true ? Convert.ToBoolean(dict["required"]) : true;
			} catch (FormatException) {
				required = false;
			}
		}

		try {
			AssemblyName a = AssemblyName.GetAssemblyName(value);
			if (_IsRelativePath(value))
				a.CodeBase = value;
			return new CModuleToLoad(a, required, true);
		} catch {
			return new CModuleToLoad(value, required, true);
		}
	}



	/// <summary>
	/// Określa czy jest zestaw jest wymagany przez załadowanie.
	/// </summary>
	public bool Required {
		get { return required; }
	}

	/// <summary>
	/// Określa czy ten moduł jest załadowany.
	/// </summary>
	public bool Loaded {
		get; set;
	}

	/// <summary>
	/// Określa czy zestaw jest traktowany jako zestaw zewnętrzny.
	/// </summary>
	public bool External {
		get { return externalConfigured; }
	}

	/// <summary>
	/// Pełna nazwa zestawu.
	/// </summary>
	public AssemblyName AssemblyName {
		get { return assemblyName; }
	}

	/// <inheritdoc cref="System.Object.GetHashCode"/>
	public override int GetHashCode() {
		int hash = 1;
		if (assemblyName == null) {
			if (this == SuppressLoadingCommonDataModule) {
				hash = MODULE_DO_NOT_FILL_MODULETOLOAD.GetHashCode();
			} else {
				hash = "UNKNOWN".GetHashCode();
			}
		} else {
			hash = AssemblyName.ToString().GetHashCode();
		}
		return hash ^ External.GetHashCode() ^ Required.GetHashCode();
	}

	public override bool Equals(object obj) {
		if (obj == null)
			return base.Equals(obj);
		var other = obj as IModuleToLoad;
		if (other == null)
			return false;
		return this.GetHashCode() == obj.GetHashCode()
			&& External == other.External && Required == other.Required
			&& string.Equals(AssemblyName?.ToString(), other.AssemblyName?.ToString());
	}
	public override string ToString() {
		return EVRIVIKUtility.FormatString("Value=\"{0}\"; Required=\"{1}\"; External=\"{2}\"", AssemblyName, Required, External);
	}
	
	public List<String> ErrorList { get; set; } = new List<string>();

	public CResult Result { get; set; } = new CResult("");

	public List<String> WarningList { get; set; } = new List<string>();

	public Dictionary<Type, Tuple<IModule, CResult>> LoadedModules { get; set; } = new Dictionary<Type, Tuple<IModule, CResult>>();
}

/// <summary>
/// Informacja o załadowanym module
/// </summary>
[Serializable()]
public class ModuleRuntimeInfo {
	private IModuleToLoad loadDefinition;
	private string fileName;
	private string moduleName;


	[System.NonSerialized]
	private System.Diagnostics.FileVersionInfo fvi;

	[System.NonSerialized]
	private IModule instance;

	private bool? trusted;

	/// <summary>
	/// Instancja załadowanego modułu
	/// </summary>
	/// <remarks>Wartość <code>null</code> oznacza że moduł nie został załadowany.
	/// Wartość <code>null</code> może być też wynikiem deserializacji typu ModuleRuntimeInfo.
	/// </remarks>
	public IModule Instance {
		get { return instance; } set {
		instance = value;
		} }




	/// <summary>
	/// Wartość określająca instacneę definicję ładowania modułu.
	/// </summary>
	/// <value>IModuleToLoad</value>
	public IModuleToLoad LoadDefinition { get { return loadDefinition; } }

	/// <summary>
	/// Ścieżka do zestawu.
	/// </summary>
	/// <value>string</value>
	public string FileName { get { return fileName; } }

	/// <summary>
	/// Nazwa modułu.
	/// </summary>
	public string ModuleName { get { return moduleName; } }

	/// <summary>
	/// Wartość określająca czy wskazany moduł został załadowany do i jest używany przez MRU, z zaufanego źródła.
	/// </summary>
	/// <returns>True, jeżeli moduł jest załadowany i pochodzi z zaufanego źródła.</returns>
	/// <exception cref="System.InvalidOperationException">Gdy próbujemy pytać o Trusted przed utworzeniem instancji</exception>
	public bool Trusted {
		get {
			if (!trusted.HasValue)
				throw new InvalidOperationException();
			return trusted.Value;
		}
	}

	private System.Security.Cryptography.X509Certificates.X509Certificate authenticode;
	/// <summary>
	/// Zwraca null. W przyszłości być może zwrócić będzie można cert (Authenticode)
	/// do sprawdzenia asemblacji.
	/// </summary>
	public System.Security.Cryptography.X509Certificates.X509Certificate AuthenticodeCertificate {
		get {
			return authenticode;
		}
	}

	/// <summary>
	/// Atrybuty zestawu.
	/// </summary>
	/// <value>FileVersionInfo</value>
	public System.Diagnostics.FileVersionInfo VersionInfo {
		get { return fvi; }
	}

	/// <summary>
	/// Informacje o pliku zawierającym zestaw
	/// </summary>
	public System.IO.FileInfo FileInfo {
		get {
			if (!System.IO.File.Exists(fileName))
				throw new System.IO.FileNotFoundException(fileName);
			return new System.IO.FileInfo(fileName);
		}
	}

	/// <summary>
	/// Inicjalizuje nową instancję obiektu ModuleRuntimeInfo.
	/// </summary>
	/// <param name="loadDefinition">Definicja modułu.</param>
	/// <param name="instance">Instancja załadowanego modułu.</param>
	public ModuleRuntimeInfo(IModuleToLoad loadDefinition, IModule instance) {
		this.instance = instance;
		if (this.instance != null) {
			this.moduleName = this.instance.Name;
			this.fileName = new System.Uri(instance.GetType().Assembly.CodeBase).LocalPath;
			this.trusted = FModules._IsBuiltInModule(instance);
			this.authenticode = null;
		}
		this.loadDefinition = loadDefinition;
		//fvi tutaj działa do momentu zakończenia action w załadowaniu modułu a później podaje 
		//kilkusetkbajtową informację o rekordzie z pliku dll assemblacji
		try {
			this.fvi = fileName != null ? System.Diagnostics.FileVersionInfo.GetVersionInfo(fileName) : null;
		} catch (System.IO.FileNotFoundException) {
			this.fvi = null;
		}
	}
}

/// <summary>
/// Informacje o wyniku działania akcji załadowania modułu.
/// </summary>
[Serializable()]
public class ModuleActionResultInfo {
	private ModuleRuntimeInfo moduleInfo;
	private IResult result;

	/// <summary>
	/// Definicja modułu
	/// </summary>
	/// <value>ModuleRuntimeInfo</value>
	public ModuleRuntimeInfo ModuleInfo { get { return moduleInfo; } }

	/// <summary>
	/// Chroniony konstruktor.
	/// </summary>
	protected ModuleActionResultInfo() {
	}

	internal ModuleActionResultInfo(ModuleRuntimeInfo moduleInfo, IResult result) {
		this.moduleInfo = moduleInfo;
		this.result = result;
	}

	/// <summary>
	/// Informacja o załadowaniu modułu.
	/// </summary>
	public IResult Result { get { return result; } }


	public override string ToString() {
		return Result.ToString();
	}
}
}
