namespace Lorvomex.Modules.Administration
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   The texts of the administration module (AdminModule): its .resx holds the entries the code reads.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvomex.Modules.Administration.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Question whether to keep one registered, not installed module enabled ({0}: its name).
        /// </summary>
        internal static string AskEnableModule {
            get {
                return ResourceManager.GetString("AskEnableModule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Question whether to keep several registered, not installed modules enabled ({0}: their names, one a line).
        /// </summary>
        internal static string AskEnableModules {
            get {
                return ResourceManager.GetString("AskEnableModules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Title of the question whether to keep modules enabled.
        /// </summary>
        internal static string EnableModules {
            get {
                return ResourceManager.GetString("EnableModules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message when no database indexes management service is registered.
        /// </summary>
        internal static string UnavailableDbIndexesManagementService {
            get {
                return ResourceManager.GetString("UnavailableDbIndexesManagementService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message when no database users' default language service is registered.
        /// </summary>
        internal static string UnavailableDbUsersDefaultLanguageSettingsService {
            get {
                return ResourceManager.GetString("UnavailableDbUsersDefaultLanguageSettingsService", resourceCulture);
            }
        }

    }
}
