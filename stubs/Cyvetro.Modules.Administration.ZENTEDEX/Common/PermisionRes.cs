// Stand-in for Cyvetro.Modules.Administration.ZENTEDEX.Common.PermisionRes, the permission identifiers of the payroll
// application's CMN administration module (the payroll application hosts this .NET layer and is not in this
// repository). Only the operation GUIDs that PrilaDex.Payroll.Application's CreateCompany grants to the payroll-management role.
namespace Cyvetro.Modules.Administration.ZENTEDEX.Common
{
    public static class PermisionRes
    {
        public const string ZarzadzanieKopiamiZapasowymiGuid = "{C549866F-122A-4095-95F3-1B8EDCB45446}";

        public const string ZarzadzanieWyslkaMailemGuid = "{FC2901A5-91C1-4332-AA38-B99FBC0C940B}";

        public const string PulpitNieobecnosciGUID = "{3D4B3791-C897-4E27-BCEB-F58DFAB46AC6}";

        public const string DostepDoETeczkiGuid = "{B3D7A51B-4B0E-4994-AC18-27D2C1A286FA}";
    }
}
