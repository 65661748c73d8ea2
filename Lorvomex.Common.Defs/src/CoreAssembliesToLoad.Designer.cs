namespace Lorvomex.Common.Defs {
    /// <summary>
    ///  Klasa z zasobami czasu wykonywania itd.
    /// </summary>
    // Ta klasa została automatycznie wygenerowana przez narzędzie ResGen
    // klasa StronglyTypedResourceBuilder
    // za pomocą narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, należy edytować plik .ResX, a następnie uruchomić narzędzie ResGen
    // z opcją /str lub ponownie uruchomić narzędzie Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CoreAssembliesToLoad {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CoreAssembliesToLoad() {
        }
        
        /// <summary>
        ///  Zwraca buforowane wystąpienie ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvomex.Common.Defs.CoreAssembliesToLoad", typeof(CoreAssembliesToLoad).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Prevents implicit initialization from triggering potential threading problems.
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
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie _SCDefs.
        /// </summary>
        internal static string _SCDefs {
            get {
                return ResourceManager.GetString("_SCDefs", resourceCulture);
            }
        }
        /// <summary>
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie SCApplication.
        /// </summary>
        internal static string SCApplication {
            get {
                return ResourceManager.GetString("SCApplication", resourceCulture);
            }
        }
        /// <summary>
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie SCDAL.
        /// </summary>
        internal static string SCDAL {
            get {
                return ResourceManager.GetString("SCDAL", resourceCulture);
            }
        }
        /// <summary>
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie SCDALValidation.
        /// </summary>
        internal static string SCDALValidation {
            get {
                return ResourceManager.GetString("SCDALValidation", resourceCulture);
            }
        }
        /// <summary>
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie SCDictionariesUI.
        /// </summary>
        internal static string SCDictionariesUI {
            get {
                return ResourceManager.GetString("SCDictionariesUI", resourceCulture);
            }
        }
        /// <summary>
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie SCEssets.
        /// </summary>
        internal static string SCEssets {
            get {
                return ResourceManager.GetString("SCEssets", resourceCulture);
            }
        }
        /// <summary>
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie SCObjectModel.
        /// </summary>
        internal static string SCObjectModel {
            get {
                return ResourceManager.GetString("SCObjectModel", resourceCulture);
            }
        }
        /// <summary>
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie SCStructTree.
        /// </summary>
        internal static string SCStructTree {
            get {
                return ResourceManager.GetString("SCStructTree", resourceCulture);
            }
        }
        /// <summary>
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie SCSubjects.
        /// </summary>
        internal static string SCSubjects {
            get {
                return ResourceManager.GetString("SCSubjects", resourceCulture);
            }
        }
        /// <summary>
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie SCUIControls.
        /// </summary>
        internal static string SCUIControls {
            get {
                return ResourceManager.GetString("SCUIControls", resourceCulture);
            }
        }
        /// <summary>
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie SCUIDAL.
        /// </summary>
        internal static string SCUIDAL {
            get {
                return ResourceManager.GetString("SCUIDAL", resourceCulture);
            }
        }
        /// <summary>
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie SCUIOGS.
        /// </summary>
        internal static string SCUIOGS {
            get {
                return ResourceManager.GetString("SCUIOGS", resourceCulture);
            }
        }
        /// <summary>
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie SCUIPlatform.
        /// </summary>
        internal static string SCUIPlatform {
            get {
                return ResourceManager.GetString("SCUIPlatform", resourceCulture);
            }
        }
        /// <summary>
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie SCUIStruct.
        /// </summary>
        internal static string SCUIStruct {
            get {
                return ResourceManager.GetString("SCUIStruct", resourceCulture);
            }
        }
        /// <summary>
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie SCUsers.
        /// </summary>
        internal static string SCUsers {
            get {
                return ResourceManager.GetString("SCUsers", resourceCulture);
            }
        }
        /// <summary>
        ///  Szuka ciągu znaków zlokalizowanego przez wyszukanie SCUsersUI.
        /// </summary>
        internal static string SCUsersUI {
            get {
                return ResourceManager.GetString("SCUsersUI", resourceCulture);
            }
        }
    }
}
