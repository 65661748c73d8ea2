/*
 * Provides named static access to the string resources stored under
 * Lorvomex.Modules.DALPlugin.MSSQL.SpecialCommands, one property per key. Each getter asks the
 * shared, lazily built ResourceManager for its key in resourceCulture, so the Culture setter
 * governs every lookup in this class and in no other. No string is stored in the class itself;
 * each read asks the manager again.
 */
namespace Lorvomex.Modules.DALPlugin.MSSQL {
    /// <summary>
    ///   Klasa zasobu wymagająca wpisania, między innymi, typu do wyszukiwania zasobów
    ///   etc.
    /// </summary>
    // Ta klasa została automatycznie wygenerowana za pomocą narzędzia StronglyTypedResourceBuilder
    // przez narzędzie takie jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, edytuj plik ResX, a następnie ponownie uruchom narzędzie ResGen
    // z opcją /str lub ponownie utwórz projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SpecialCommands {
        
        /// <summary>
        /// Holds this class's own manager, independent of the managers in Functions and
        /// StoredProcedures even though all three read from the same assembly.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until Culture is set; a null culture makes GetString use the current thread's UI
        /// culture at the time of each call, so two threads with different UI cultures can get
        /// different text from the same property.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SpecialCommands() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // The first access creates and stores the manager; later accesses find the field set
            // and return the stored instance.
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // typeof(SpecialCommands).Assembly ties the lookup to the assembly that
                    // contains this class, so the resource must be embedded in that assembly and
                    // not in a caller's.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvomex.Modules.DALPlugin.MSSQL.SpecialCommands", typeof(SpecialCommands).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobu za pomocą tej silnie typizowanej klasy zasobu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Assigning here does not touch Functions.Culture or StoredProcedures.Culture; code
            // that wants one culture for all three classes must set each one.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each property from here on reads the key spelled exactly as its own name, and GetString
        /// returns null for an absent key.
        /// </summary>
        internal static string CheckDBUser {
            get {
                return ResourceManager.GetString("CheckDBUser", resourceCulture);
            }
        }
        
        internal static string CreateNewDbUsers {
            get {
                return ResourceManager.GetString("CreateNewDbUsers", resourceCulture);
            }
        }
        
        internal static string EnableFilestreamForDatabase {
            get {
                return ResourceManager.GetString("EnableFilestreamForDatabase", resourceCulture);
            }
        }
        
        internal static string FixDBUsersDefaultLanguage {
            get {
                return ResourceManager.GetString("FixDBUsersDefaultLanguage", resourceCulture);
            }
        }
        
        internal static string GetAuthenticationMode {
            get {
                return ResourceManager.GetString("GetAuthenticationMode", resourceCulture);
            }
        }
        
        internal static string GetCompanyShortInfo {
            get {
                return ResourceManager.GetString("GetCompanyShortInfo", resourceCulture);
            }
        }
        
        internal static string GetDatabaseFilestreamPath {
            get {
                return ResourceManager.GetString("GetDatabaseFilestreamPath", resourceCulture);
            }
        }
        
        internal static string GetDatabaseSize {
            get {
                return ResourceManager.GetString("GetDatabaseSize", resourceCulture);
            }
        }
        
        internal static string GetDatabaseTablesNamesWithDeterminedIndexesSettings {
            get {
                return ResourceManager.GetString("GetDatabaseTablesNamesWithDeterminedIndexesSettings", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetExclusiveAppLockWithLimit and ReleaseExclusiveAppLockWithLimit are separate keys;
        /// each read returns only the text stored for its own key, and the class does nothing to
        /// link or order the two.
        /// </summary>
        internal static string GetExclusiveAppLockWithLimit {
            get {
                return ResourceManager.GetString("GetExclusiveAppLockWithLimit", resourceCulture);
            }
        }
        
        internal static string GetServerDatabases {
            get {
                return ResourceManager.GetString("GetServerDatabases", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetServerDatabasesByType, GetServerDatabasesForOwner and GetServerDatabasesInformations
        /// are keys distinct from GetServerDatabases; a near-miss in the name when calling
        /// GetString directly returns null, which the typed properties avoid by fixing the spelling
        /// at compile time.
        /// </summary>
        internal static string GetServerDatabasesByType {
            get {
                return ResourceManager.GetString("GetServerDatabasesByType", resourceCulture);
            }
        }
        
        internal static string GetServerDatabasesForOwner {
            get {
                return ResourceManager.GetString("GetServerDatabasesForOwner", resourceCulture);
            }
        }
        
        internal static string GetServerDatabasesInformations {
            get {
                return ResourceManager.GetString("GetServerDatabasesInformations", resourceCulture);
            }
        }
        
        internal static string GetServerLogins {
            get {
                return ResourceManager.GetString("GetServerLogins", resourceCulture);
            }
        }
        
        internal static string GetServerVersion {
            get {
                return ResourceManager.GetString("GetServerVersion", resourceCulture);
            }
        }
        
        internal static string HasUserRightsToAddLogins {
            get {
                return ResourceManager.GetString("HasUserRightsToAddLogins", resourceCulture);
            }
        }
        
        internal static string HasUserRightsToCreateDatabase {
            get {
                return ResourceManager.GetString("HasUserRightsToCreateDatabase", resourceCulture);
            }
        }
        
        internal static string HasUserRightsToJoinDatabase {
            get {
                return ResourceManager.GetString("HasUserRightsToJoinDatabase", resourceCulture);
            }
        }
        
        internal static string HasUserRoleDbmanagerAzure {
            get {
                return ResourceManager.GetString("HasUserRoleDbmanagerAzure", resourceCulture);
            }
        }
        
        internal static string HasUserRoleLoginmanagerAzure {
            get {
                return ResourceManager.GetString("HasUserRoleLoginmanagerAzure", resourceCulture);
            }
        }
        
        internal static string InstallServerLogins {
            get {
                return ResourceManager.GetString("InstallServerLogins", resourceCulture);
            }
        }
        
        internal static string IsTableDataChanged {
            get {
                return ResourceManager.GetString("IsTableDataChanged", resourceCulture);
            }
        }
        
        internal static string ReleaseExclusiveAppLockWithLimit {
            get {
                return ResourceManager.GetString("ReleaseExclusiveAppLockWithLimit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last property in the class; its key, like every other, is looked up afresh
        /// on each read, so changing Culture between two reads can give two different texts.
        /// </summary>
        internal static string SetDatabaseTypeProperty {
            get {
                return ResourceManager.GetString("SetDatabaseTypeProperty", resourceCulture);
            }
        }
    }
}
