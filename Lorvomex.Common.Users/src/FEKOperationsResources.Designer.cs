//------------------------------------------------------------------------------
// Resource class of FEKOperationsResources (its .Designer.cs is lost): the strings the code reads, from FEKOperationsResources.resx.
//------------------------------------------------------------------------------

namespace Lorvomex.Common.Users {
    using System;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FEKOperationsResources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal FEKOperationsResources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvomex.Common.Users.FEKOperationsResources", typeof(FEKOperationsResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string GetAllOperations {
            get {
                return ResourceManager.GetString("GetAllOperations", resourceCulture);
            }
        }

        internal static string GetElementKindOfOperations {
            get {
                return ResourceManager.GetString("GetElementKindOfOperations", resourceCulture);
            }
        }

        internal static string GetIDSeRegData {
            get {
                return ResourceManager.GetString("GetIDSeRegData", resourceCulture);
            }
        }

        internal static string GetOperationById {
            get {
                return ResourceManager.GetString("GetOperationById", resourceCulture);
            }
        }

        internal static string GetOperationByShortcut {
            get {
                return ResourceManager.GetString("GetOperationByShortcut", resourceCulture);
            }
        }

        internal static string IsOperationDefined {
            get {
                return ResourceManager.GetString("IsOperationDefined", resourceCulture);
            }
        }

        internal static string SaveOperation {
            get {
                return ResourceManager.GetString("SaveOperation", resourceCulture);
            }
        }

        internal static string ValidateOperation {
            get {
                return ResourceManager.GetString("ValidateOperation", resourceCulture);
            }
        }
    }
}
