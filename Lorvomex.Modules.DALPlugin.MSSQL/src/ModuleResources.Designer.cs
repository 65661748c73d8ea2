namespace Lorvomex.Modules.DALPlugin.MSSQL {
    /// <summary>
    ///   Klasa zasobu wymagająca silnego typowania do wyszukiwania zlokalizowanych ciągów itd.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ModuleResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ModuleResources() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie klasy ResourceManager używane przez tą klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvomex.Modules.DALPlugin.MSSQL.ModuleResources", typeof(ModuleResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Nadpisuje bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobów za pomocą tej silnie określonej klasy zasobów.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do ciągu: Podczas wyłączania modułu @0 nastąpił błąd.
        /// </summary>
        internal static string ModuleDeinitialization {
            get {
                return ResourceManager.GetString("ModuleDeinitialization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do ciągu: Podczas inicjalizacji modułu @0 nastąpił błąd.
        /// </summary>
        internal static string ModuleInitialization {
            get {
                return ResourceManager.GetString("ModuleInitialization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do ciągu: Podczas nawiązywania połączenia wtyczki @0 nastąpił błąd.
        /// </summary>
        internal static string ModuleInternalPrepare {
            get {
                return ResourceManager.GetString("ModuleInternalPrepare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do ciągu: Podczas terminowania modułu @0 nastąpił błąd.
        /// </summary>
        internal static string ModuleInternalUnprepare {
            get {
                return ResourceManager.GetString("ModuleInternalUnprepare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do ciągu: Podczas wczytywania konfiguracji modułu @0 nastąpił błąd.
        /// </summary>
        internal static string ModuleLoadConfiguration {
            get {
                return ResourceManager.GetString("ModuleLoadConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do ciągu: Podczas zapisu konfiguracji modułu @0 nastąpił błąd.
        /// </summary>
        internal static string ModuleSaveConfiguration {
            get {
                return ResourceManager.GetString("ModuleSaveConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do ciągu: Podczas uruchamiania modułu @0 nastąpił błąd.
        /// </summary>
        internal static string ModuleStart {
            get {
                return ResourceManager.GetString("ModuleStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do ciągu: Podczas zatrzymywania modułu @0 nastąpił błąd.
        /// </summary>
        internal static string ModuleStop {
            get {
                return ResourceManager.GetString("ModuleStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do ciągu: Użytkownik: [@0], 
        /// Sales Def Point: [@1] - [@2], 
        /// Property Def Point: [@3] - [@4], 
        /// Property SubDef Point: [@5] - [@6].
        /// </summary>
        internal static string UsersInfos {
            get {
                return ResourceManager.GetString("UsersInfos", resourceCulture);
            }
        }
    }
}
