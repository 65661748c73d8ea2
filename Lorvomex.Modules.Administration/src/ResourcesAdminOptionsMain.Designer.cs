namespace Lorvomex.Modules.Administration
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   The texts of the administration settings page (AdminOptionsMain): its .resx holds the entries the code reads.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourcesAdminOptionsMain {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ResourcesAdminOptionsMain() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvomex.Modules.Administration.ResourcesAdminOptionsMain", typeof(ResourcesAdminOptionsMain).Assembly);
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
        ///   Caption of the choose button of a setting.
        /// </summary>
        internal static string btnTextChoose {
            get {
                return ResourceManager.GetString("btnTextChoose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caption of the configurations root path setting.
        /// </summary>
        internal static string msgGlobalConfigPath {
            get {
                return ResourceManager.GetString("msgGlobalConfigPath", resourceCulture);
            }
        }

    }
}
