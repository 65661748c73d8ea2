// Stand-in for Cyvetro.Modules.Administration.ZENTEDEX.Common.ModuleResource, a resource class of the payroll application's CMN
// administration module (the payroll application hosts this .NET layer and is not in this repository). Only the entries PrilaDex.Payroll.Application
// reads: the module permission GUID, the dictionary synchronization tooltip, the firm settings file (FirmaKDini) with
// the section and key of the synchronization setting with the finance and accounting program.
// The values are in ModuleResource.resx (embedded under the name the ResourceManager reads).
namespace Cyvetro.Modules.Administration.ZENTEDEX.Common
{
    using System.Globalization;
    using System.Resources;

    public static class ModuleResource
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Cyvetro.Modules.Administration.ZENTEDEX.Common.ModuleResource", typeof(ModuleResource).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string ModulePermissionOperationGUID
        {
            get { return ResourceManager.GetString("ModulePermissionOperationGUID", Culture); }
        }

        public static string DictionarySynchronizeToolTip
        {
            get { return ResourceManager.GetString("DictionarySynchronizeToolTip", Culture); }
        }

        public static string FirmaKDini
        {
            get { return ResourceManager.GetString("FirmaKDini", Culture); }
        }

        public static string CooperationWithFK
        {
            get { return ResourceManager.GetString("CooperationWithFK", Culture); }
        }

        public static string Synchronization
        {
            get { return ResourceManager.GetString("Synchronization", Culture); }
        }
    }
}
