// Stand-in for PrilaDex.Payroll.BusinessLayer.SqlResultTypes.SqlResultIntString of the payroll application's business
// layer (the payroll application hosts this .NET layer and is not in this repository): a result row of a number (id)
// and a text (value).
using PrilaDex.Payroll.Interfaces.Attributes;

namespace PrilaDex.Payroll.BusinessLayer.SqlResultTypes
{
    public class SqlResultIntString
    {
        [StoredProcedureName("id")]
        public int Id { get; set; }

        [StoredProcedureName("value")]
        public string Value { get; set; }
    }
}
