namespace Lorvomex.Common.UI.DAL
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal partial class DALResources
    {
        private static System.Globalization.CultureInfo resourceCulture;
        private static System.Resources.ResourceManager resourceMan;

        internal DALResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get => 
                resourceCulture;
            set => 
                resourceCulture = value;
        }

        internal static string BackupDoneMessage =>
            ResourceManager.GetString("BackupDoneMessage", resourceCulture);

        internal static string ChangingAvailabilityModulesTitle =>
            ResourceManager.GetString("ChangingAvailabilityModulesTitle", resourceCulture);

        internal static string CleanLogFailedMessage =>
            ResourceManager.GetString("CleanLogFailedMessage", resourceCulture);

        internal static string CleanLogTitle =>
            ResourceManager.GetString("CleanLogTitle", resourceCulture);

        internal static string DisablingModulesMessage =>
            ResourceManager.GetString("DisablingModulesMessage", resourceCulture);

        internal static string EnablingAndDisablingModulesMessage =>
            ResourceManager.GetString("EnablingAndDisablingModulesMessage", resourceCulture);

        internal static string EnablingModulesMessage =>
            ResourceManager.GetString("EnablingModulesMessage", resourceCulture);

        internal static string GetSettingsFailedMessage =>
            ResourceManager.GetString("GetSettingsFailedMessage", resourceCulture);

        internal static string GetSettingsTitle =>
            ResourceManager.GetString("GetSettingsTitle", resourceCulture);

        internal static string NotRecognizedLogEntry =>
            ResourceManager.GetString("NotRecognizedLogEntry", resourceCulture);

        internal static string PropertyIndexed =>
            ResourceManager.GetString("PropertyIndexed", resourceCulture);

        internal static string SaveSettingsFailedMessage =>
            ResourceManager.GetString("SaveSettingsFailedMessage", resourceCulture);

        internal static string SaveSettingsTitle =>
            ResourceManager.GetString("SaveSettingsTitle", resourceCulture);

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new System.Resources.ResourceManager("Lorvomex.Common.UI.DAL.DALResources", typeof(Lorvomex.Common.UI.DAL.DALResources).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
