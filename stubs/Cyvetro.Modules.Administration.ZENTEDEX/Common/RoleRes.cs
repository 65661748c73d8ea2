// Stand-in for Cyvetro.Modules.Administration.ZENTEDEX.Common.RoleRes, a resource class of the payroll application's CMN
// administration module (the payroll application hosts this .NET layer and is not in this repository). Only the entries PrilaDex.Payroll.Application reads: the GUIDs of
// the payroll's roles that CreateCompany grants and the shortcut format of its supplementing operations.
// The values are in RoleRes.resx (embedded under the name the ResourceManager reads).
namespace Cyvetro.Modules.Administration.ZENTEDEX.Common
{
    using System.Globalization;
    using System.Resources;

    public static class RoleRes
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Cyvetro.Modules.Administration.ZENTEDEX.Common.RoleRes", typeof(RoleRes).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string AdministratorprogramuKadryiPłaceGUID
        {
            get { return ResourceManager.GetString("AdministratorprogramuKadryiPłaceGUID", Culture); }
        }

        public static string WgladWDanePodstawoweGUID
        {
            get { return ResourceManager.GetString("WgladWDanePodstawoweGUID", Culture); }
        }

        public static string WglądWeWszystkieDaneGUID
        {
            get { return ResourceManager.GetString("WglądWeWszystkieDaneGUID", Culture); }
        }

        public static string ModyfikowanieDanychGUID
        {
            get { return ResourceManager.GetString("ModyfikowanieDanychGUID", Culture); }
        }

        public static string ZarządzanieWynagrodzeniamiGUID
        {
            get { return ResourceManager.GetString("ZarządzanieWynagrodzeniamiGUID", Culture); }
        }

        public static string WdrazanieProgramuGUID
        {
            get { return ResourceManager.GetString("WdrazanieProgramuGUID", Culture); }
        }

        public static string ShorcutUzupelnienieFormat
        {
            get { return ResourceManager.GetString("ShorcutUzupelnienieFormat", Culture); }
        }
    }
}
