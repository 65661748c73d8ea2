// Stand-in for Cyvetro.Modules.Administration.ZENTEDEX.Common.ZENTEDEXConstants, part of the payroll application's CMN
// administration module (the payroll application hosts this .NET layer and is not in this repository). Only the
// operation GUID of the ZUS documents that PrilaDex.Payroll.Application's CreateCompany grants.
namespace Cyvetro.Modules.Administration.ZENTEDEX.Common
{
    public static class ZENTEDEXConstants
    {
        public const string DokumentZUSGuidOperation = "{17A5F1EC-0D03-4575-B0D6-BFF9BBAF8416}";
    }
}
