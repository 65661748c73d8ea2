namespace Lorvomex.Modules.ModulesManager {
    /// <summary>
    ///   Klasa zasobu wymagająca silnego typu do wyszukiwania zlokalizowanych ciągów itp.
    /// </summary>
    // Ta klasa została wygenerowana automatycznie za pomocą klasy StronglyTypedResourceBuilder
    // za pomocą narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, edytuj plik ResX, a następnie ponownie uruchom narzędzie ResGen
    // z opcją /str lub ponownie wygeneruj projekt programu Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie klasy ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvomex.Modules.ModulesManager.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania bieżącą właściwość CurrentUICulture bieżącego wątku, dla
        ///   wszystkich przypadków przeszukiwania zasobów używając tej klasy zasobu wymagającego
        ///   silnego typu.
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
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ImageCheckAll {
            get {
                object obj = ResourceManager.GetObject("ImageCheckAll", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ImageCheckInvert {
            get {
                object obj = ResourceManager.GetObject("ImageCheckInvert", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ImageCheckNone {
            get {
                object obj = ResourceManager.GetObject("ImageCheckNone", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do Odebranie adaptera?
        /// </summary>
        internal static string Module_Deinitialize {
            get {
                return ResourceManager.GetString("Module_Deinitialize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do Zainicjowanie adaptera?
        /// </summary>
        internal static string Module_Initialize {
            get {
                return ResourceManager.GetString("Module_Initialize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do Przygotowanie obiektu do pracy?
        /// </summary>
        internal static string Module_InternalPrepare {
            get {
                return ResourceManager.GetString("Module_InternalPrepare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do Wczytanie ustawień do obiektu?
        /// </summary>
        internal static string Module_LoadConfig {
            get {
                return ResourceManager.GetString("Module_LoadConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do Zapisanie ustawień obiektu?
        /// </summary>
        internal static string Module_SaveConfig {
            get {
                return ResourceManager.GetString("Module_SaveConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do Uruchomienie obiektu?
        /// </summary>
        internal static string Module_Start {
            get {
                return ResourceManager.GetString("Module_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do Zatrzymanie obiektu?
        /// </summary>
        internal static string Module_Stop {
            get {
                return ResourceManager.GetString("Module_Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do Zwolnienie obiektu?
        /// </summary>
        internal static string Module_Unprepare {
            get {
                return ResourceManager.GetString("Module_Unprepare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do Nie zaakceptowałeś modułów wymaganych do pracy programu. Program będzie działał niestabilnie. Czy na pewno chcesz kontynuować?.
        /// </summary>
        internal static string RequiredModulesNotAccepted {
            get {
                return ResourceManager.GetString("RequiredModulesNotAccepted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg podobny do Uwaga!.
        /// </summary>
        internal static string RequiredModulesNotAcceptedCaption {
            get {
                return ResourceManager.GetString("RequiredModulesNotAcceptedCaption", resourceCulture);
            }
        }
    }
}
