// Stand-in for PrilaDex.Payroll.BusinessLayer.DefinitionDal.GrupyDal of the payroll application's business layer (the
// payroll application hosts this .NET layer and is not in this repository): a row of the payroll's KD.GRUPY table
// (groups), with the columns PrilaDex.Payroll.Application's ReportsMgr reads.
using PrilaDex.Payroll.Interfaces.Attributes;

namespace PrilaDex.Payroll.BusinessLayer.DefinitionDal
{
    public class GrupyDal
    {
        [StoredProcedureName("id")]
        public int Id { get; set; }

        [StoredProcedureName("id_parent")]
        public int Id_parent { get; set; }

        [StoredProcedureName("name")]
        public string Name { get; set; }
    }
}
