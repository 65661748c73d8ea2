//------------------------------------------------------------------------------
// Resource class of OPResources (its .Designer.cs is lost): the strings the code reads, from OPResources.resx.
//------------------------------------------------------------------------------

namespace Lorvomex.Common.Users {
    using System;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class OPResources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal OPResources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvomex.Common.Users.OPResources", typeof(OPResources).Assembly);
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

        internal static string GetGrantedOperations {
            get {
                return ResourceManager.GetString("GetGrantedOperations", resourceCulture);
            }
        }

        internal static string GrantAccess {
            get {
                return ResourceManager.GetString("GrantAccess", resourceCulture);
            }
        }

        internal static string InstallOperationsPermissions {
            get {
                return ResourceManager.GetString("InstallOperationsPermissions", resourceCulture);
            }
        }

        internal static string VerifyAccess {
            get {
                return ResourceManager.GetString("VerifyAccess", resourceCulture);
            }
        }

        internal static string VerifyAccessSkipLicencing {
            get {
                return ResourceManager.GetString("VerifyAccessSkipLicencing", resourceCulture);
            }
        }
    }
}
