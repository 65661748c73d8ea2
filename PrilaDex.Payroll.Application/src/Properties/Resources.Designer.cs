namespace PrilaDex.Payroll.Application.Properties {
    /// <summary>
    ///   Klasa zasobu wymagająca silnego typu do wyszukiwania zlokalizowanych ciągów itp.
    ///   (Napisana ponownie: wpisy, które czyta ApplicationInfo.)
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PrilaDex.Payroll.Application.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Wyszukuje zlokalizowany ciąg podobny do Release (nazwa elementu AppDistribution).
        /// </summary>
        internal static string Distribution {
            get {
                return ResourceManager.GetString("Distribution", resourceCulture);
            }
        }
        
        internal static string SageCopyrights {
            get {
                return ResourceManager.GetString("SageCopyrights", resourceCulture);
            }
        }
        
        internal static string MicrosoftCopyrights {
            get {
                return ResourceManager.GetString("MicrosoftCopyrights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The version shown for a company database whose version is not known.
        /// </summary>
        internal static string UnknownDatabase {
            get {
                return ResourceManager.GetString("UnknownDatabase", resourceCulture);
            }
        }
    }
}
