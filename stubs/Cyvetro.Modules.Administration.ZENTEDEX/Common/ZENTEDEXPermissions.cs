// Stand-in for Cyvetro.Modules.Administration.ZENTEDEX.Common.ZENTEDEXPermissions, part of the payroll application's
// CMN administration module (the payroll application hosts this .NET layer and is not in this repository). Only the
// role GUID PrilaDex.Payroll.Application's CreateCompany looks up; it is the one RoleRes declares, so both name the same role.
using System;

namespace Cyvetro.Modules.Administration.ZENTEDEX.Common
{
    public static class ZENTEDEXPermissions
    {
        public static class Roles
        {
            public static Guid ZarządzanieWynagrodzeniamiGUID
            {
                get { return new Guid(RoleRes.ZarządzanieWynagrodzeniamiGUID); }
            }
        }
    }
}
