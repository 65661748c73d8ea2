/*
 * Exposes the string resources embedded under the base name
 * Lorvomex.Modules.DALPlugin.MSSQL.Functions as static read-only properties, one per resource key.
 * Every property goes through the lazily created ResourceManager and passes the class-wide
 * resourceCulture, so one assignment to Culture changes the lookup for all of them at once. Keys
 * come in del_ and ins_ pairs that share a group word and a four-digit suffix, for example
 * del_fun_0090 and ins_Fun_0090. The class attaches no meaning to the suffixes and only returns
 * the stored text.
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
    internal class Functions {
        
        /// <summary>
        /// Cached manager shared by every property of this class; it stays null until the first
        /// read of ResourceManager, and this class never resets it afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetString call in this class; while it is null, ResourceManager
        /// uses the calling thread's CurrentUICulture. It is separate from the field of the same
        /// name in SpecialCommands and StoredProcedures, so setting one class's Culture leaves the
        /// others unchanged.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is empty and every member is static, so reading a resource never needs
        /// an instance.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Functions() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Creates the manager on the first read and returns the cached one afterwards;
            // building a ResourceManager does not load any resource yet, and that happens on the
            // first GetString.
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the namespace-qualified name of the embedded
                    // resource in this assembly; if the class or namespace is renamed without the
                    // resource, the first GetString throws MissingManifestResourceException
                    // instead of returning text.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvomex.Modules.DALPlugin.MSSQL.Functions", typeof(Functions).Assembly);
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
            // Returns whatever was last assigned, or null if nothing was, in which case lookups
            // follow the thread's current UI culture.
            get {
                return resourceCulture;
            }
            // Setting a culture such as pl-PL makes every later property read ask for pl-PL text,
            // with the usual ResourceManager fallback to the parent culture and then to the
            // neutral resources when a key or culture is absent; assigning null restores
            // per-thread behaviour.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Like each property below, this reads the one key whose name matches the property
        /// exactly; a missing key yields null rather than an exception, so callers that use the
        /// text directly should be ready for null.
        /// </summary>
        internal static string del_fun_0090 {
            get {
                return ResourceManager.GetString("del_fun_0090", resourceCulture);
            }
        }
        
        internal static string del_fun_0102 {
            get {
                return ResourceManager.GetString("del_fun_0102", resourceCulture);
            }
        }
        
        internal static string del_fun_0114 {
            get {
                return ResourceManager.GetString("del_fun_0114", resourceCulture);
            }
        }
        
        internal static string del_fun_0128 {
            get {
                return ResourceManager.GetString("del_fun_0128", resourceCulture);
            }
        }
        
        internal static string del_fun_0136 {
            get {
                return ResourceManager.GetString("del_fun_0136", resourceCulture);
            }
        }
        
        internal static string del_fun_0146 {
            get {
                return ResourceManager.GetString("del_fun_0146", resourceCulture);
            }
        }
        
        internal static string del_fun_0161 {
            get {
                return ResourceManager.GetString("del_fun_0161", resourceCulture);
            }
        }
        
        internal static string del_fun_0176 {
            get {
                return ResourceManager.GetString("del_fun_0176", resourceCulture);
            }
        }
        
        internal static string del_fun_0197 {
            get {
                return ResourceManager.GetString("del_fun_0197", resourceCulture);
            }
        }
        
        internal static string del_fun_0205 {
            get {
                return ResourceManager.GetString("del_fun_0205", resourceCulture);
            }
        }
        
        internal static string del_fun_0214 {
            get {
                return ResourceManager.GetString("del_fun_0214", resourceCulture);
            }
        }
        
        internal static string del_fun_0222 {
            get {
                return ResourceManager.GetString("del_fun_0222", resourceCulture);
            }
        }
        
        internal static string del_fun_0241 {
            get {
                return ResourceManager.GetString("del_fun_0241", resourceCulture);
            }
        }
        
        internal static string del_fun_0266 {
            get {
                return ResourceManager.GetString("del_fun_0266", resourceCulture);
            }
        }
        
        internal static string del_fun_0291 {
            get {
                return ResourceManager.GetString("del_fun_0291", resourceCulture);
            }
        }
        
        /// <summary>
        /// The del_Proc_ keys share their suffixes 0057, 0084, 0135 and 0160 with the ins_Proc_
        /// keys further down.
        /// </summary>
        internal static string del_Proc_0057 {
            get {
                return ResourceManager.GetString("del_Proc_0057", resourceCulture);
            }
        }
        
        internal static string del_Proc_0084 {
            get {
                return ResourceManager.GetString("del_Proc_0084", resourceCulture);
            }
        }
        
        internal static string del_Proc_0135 {
            get {
                return ResourceManager.GetString("del_Proc_0135", resourceCulture);
            }
        }
        
        internal static string del_Proc_0160 {
            get {
                return ResourceManager.GetString("del_Proc_0160", resourceCulture);
            }
        }
        
        /// <summary>
        /// The del_Trig_ suffixes 0073, 0099, 0125 and 0196 likewise match the four ins_Trig_ keys.
        /// </summary>
        internal static string del_Trig_0073 {
            get {
                return ResourceManager.GetString("del_Trig_0073", resourceCulture);
            }
        }
        
        internal static string del_Trig_0099 {
            get {
                return ResourceManager.GetString("del_Trig_0099", resourceCulture);
            }
        }
        
        internal static string del_Trig_0125 {
            get {
                return ResourceManager.GetString("del_Trig_0125", resourceCulture);
            }
        }
        
        internal static string del_Trig_0196 {
            get {
                return ResourceManager.GetString("del_Trig_0196", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key lookup is case-sensitive by default, so this property asks for ins_Fun_0090 with a
        /// capital F while its del_ partner uses del_fun_0090; a helper that builds one key from
        /// the other must keep that difference.
        /// </summary>
        internal static string ins_Fun_0090 {
            get {
                return ResourceManager.GetString("ins_Fun_0090", resourceCulture);
            }
        }
        
        internal static string ins_Fun_0102 {
            get {
                return ResourceManager.GetString("ins_Fun_0102", resourceCulture);
            }
        }
        
        internal static string ins_Fun_0114 {
            get {
                return ResourceManager.GetString("ins_Fun_0114", resourceCulture);
            }
        }
        
        internal static string ins_Fun_0128 {
            get {
                return ResourceManager.GetString("ins_Fun_0128", resourceCulture);
            }
        }
        
        internal static string ins_Fun_0136 {
            get {
                return ResourceManager.GetString("ins_Fun_0136", resourceCulture);
            }
        }
        
        internal static string ins_Fun_0146 {
            get {
                return ResourceManager.GetString("ins_Fun_0146", resourceCulture);
            }
        }
        
        internal static string ins_Fun_0161 {
            get {
                return ResourceManager.GetString("ins_Fun_0161", resourceCulture);
            }
        }
        
        internal static string ins_Fun_0176 {
            get {
                return ResourceManager.GetString("ins_Fun_0176", resourceCulture);
            }
        }
        
        internal static string ins_Fun_0197 {
            get {
                return ResourceManager.GetString("ins_Fun_0197", resourceCulture);
            }
        }
        
        internal static string ins_Fun_0205 {
            get {
                return ResourceManager.GetString("ins_Fun_0205", resourceCulture);
            }
        }
        
        internal static string ins_Fun_0214 {
            get {
                return ResourceManager.GetString("ins_Fun_0214", resourceCulture);
            }
        }
        
        internal static string ins_Fun_0222 {
            get {
                return ResourceManager.GetString("ins_Fun_0222", resourceCulture);
            }
        }
        
        internal static string ins_Fun_0241 {
            get {
                return ResourceManager.GetString("ins_Fun_0241", resourceCulture);
            }
        }
        
        internal static string ins_Fun_0266 {
            get {
                return ResourceManager.GetString("ins_Fun_0266", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last of the fifteen ins_Fun_ keys, which mirror the fifteen del_fun_ keys
        /// above suffix for suffix.
        /// </summary>
        internal static string ins_Fun_0291 {
            get {
                return ResourceManager.GetString("ins_Fun_0291", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ins_Proc_ keys begin here and, like ins_Trig_, keep the same capitalisation as their
        /// del_ partners.
        /// </summary>
        internal static string ins_Proc_0057 {
            get {
                return ResourceManager.GetString("ins_Proc_0057", resourceCulture);
            }
        }
        
        internal static string ins_Proc_0084 {
            get {
                return ResourceManager.GetString("ins_Proc_0084", resourceCulture);
            }
        }
        
        internal static string ins_Proc_0135 {
            get {
                return ResourceManager.GetString("ins_Proc_0135", resourceCulture);
            }
        }
        
        internal static string ins_Proc_0160 {
            get {
                return ResourceManager.GetString("ins_Proc_0160", resourceCulture);
            }
        }
        
        internal static string ins_Trig_0073 {
            get {
                return ResourceManager.GetString("ins_Trig_0073", resourceCulture);
            }
        }
        
        internal static string ins_Trig_0099 {
            get {
                return ResourceManager.GetString("ins_Trig_0099", resourceCulture);
            }
        }
        
        internal static string ins_Trig_0125 {
            get {
                return ResourceManager.GetString("ins_Trig_0125", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the final property; a key added to the resources gets no property here until the
        /// class is regenerated, but ResourceManager.GetString can still read it by name.
        /// </summary>
        internal static string ins_Trig_0196 {
            get {
                return ResourceManager.GetString("ins_Trig_0196", resourceCulture);
            }
        }
    }
}
