namespace Cyvetro.Kadry.ZENTEDEXAppCOMServer {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cyvetro.Kadry.ZENTEDEXAppCOMServer.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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
        
        internal static string CheckingKDFOLERegistration {
            get {
                return ResourceManager.GetString("CheckingKDFOLERegistration", resourceCulture);
            }
        }
        
        internal static string ConnectString {
            get {
                return ResourceManager.GetString("ConnectString", resourceCulture);
            }
        }
        
        internal static string ErrorClosingFirm {
            get {
                return ResourceManager.GetString("ErrorClosingFirm", resourceCulture);
            }
        }
        
        internal static string ErrorExecuting {
            get {
                return ResourceManager.GetString("ErrorExecuting", resourceCulture);
            }
        }
        
        internal static string ErrorOpeningFirm {
            get {
                return ResourceManager.GetString("ErrorOpeningFirm", resourceCulture);
            }
        }
        
        internal static string FirmIsOpened {
            get {
                return ResourceManager.GetString("FirmIsOpened", resourceCulture);
            }
        }
        
        internal static string KDFCOMObjectIsUsed {
            get {
                return ResourceManager.GetString("KDFCOMObjectIsUsed", resourceCulture);
            }
        }
        
        internal static string MissingKDFOLERegistration {
            get {
                return ResourceManager.GetString("MissingKDFOLERegistration", resourceCulture);
            }
        }
        
        internal static string NoFirmOpened {
            get {
                return ResourceManager.GetString("NoFirmOpened", resourceCulture);
            }
        }
        
        internal static string ServiceIsManagingOLEInstances {
            get {
                return ResourceManager.GetString("ServiceIsManagingOLEInstances", resourceCulture);
            }
        }
        
        internal static string TimeoutWaitingForZENTEDEXAppCOM {
            get {
                return ResourceManager.GetString("TimeoutWaitingForZENTEDEXAppCOM", resourceCulture);
            }
        }
    }
}
