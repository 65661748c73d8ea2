//------------------------------------------------------------------------------
// Resource class of the engine's messages (its generated designer file was lost; written again from
// what FSchemesManager reads). The entries live in Resources.resx.
//------------------------------------------------------------------------------

namespace Lorvomex.Common.UI.Engine {
    using System;
    using System.Globalization;
    using System.Resources;

    internal class Resources {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("Lorvomex.Common.UI.Engine.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ColorPropertyReferenceNotDefinedException {
            get {
                return ResourceManager.GetString("ColorPropertyReferenceNotDefinedException", resourceCulture);
            }
        }

        internal static string EnumValueNotImplementedException {
            get {
                return ResourceManager.GetString("EnumValueNotImplementedException", resourceCulture);
            }
        }
    }
}
