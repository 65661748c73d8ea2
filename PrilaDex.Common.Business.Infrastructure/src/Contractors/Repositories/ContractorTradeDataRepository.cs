/*
 * Reads and saves a contractor's discount and finance figures, and asks stored procedures whether
 * a contractor is used in documents or whether its NIP, FK id or shortcut clashes with another
 * contractor. Each method opens and disposes its own context, so the methods share no state and
 * can be called in any order. The trade data comes from two tables in TradeDbContext, but only the
 * discount is written back. Every check runs "exec @ReturnCode = procedure args" through
 * BaseDbContext and reports true when the procedure's integer return value is non-zero.
 */
namespace PrilaDex.Common.Business.Infrastructure.Contractors.Repositories
{
    using System.Data;
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.SqlClient;
    using System.Linq;
    using Common.Business.Interfaces.Contractors.DTO;
    using Common.Metadata.API.DTO;
    using Common.Metadata.API.Repositories;
    using Common.SQL.DAL;
    using DAL;

    public class ContractorTradeDataRepository : IContractorTradeDataRepository
    {
        public ContractorTradeData GetContractorTradeData(int contractorId)
        {
            // Id 0 returns defaults (discount 0, null receivables and liabilities) without opening
            // a database context.
            if (contractorId == 0)
            {
                return new ContractorTradeData();
            }

            using (var context = new TradeDbContext())
            {
                // FirstOrDefault takes one row even if several match. A missing row falls back to
                // discount 0 and null finance values.
                var discount = context.Set<ContractorDiscount>().Where(e => e.ContractorId.Equals(contractorId)).FirstOrDefault();
                var financing = context.Set<ContractorLiabilitiesAndReceivables>().Where(e => e.ContractorId.Equals(contractorId)).FirstOrDefault();

                return new ContractorTradeData
                {
                    DiscountPercent = discount?.Discount ?? 0,
                    Receivables = financing?.Receivables,
                    Liabilities = financing?.Liabilities
                };
            }
        }

        /// <summary>
        /// There is no guard for id 0 here, so a call with id 0 still queries and may insert a row
        /// for contractor 0.
        /// </summary>
        public void SaveContractorTradeData(int contractorId, ContractorTradeData contractorTradeData)
        {
            using (var context = new TradeDbContext())
            {
                var discount = context.Set<ContractorDiscount>().Where(e => e.ContractorId.Equals(contractorId)).FirstOrDefault();

                // An existing row is always overwritten, even with 0. A row is added only for a
                // non-zero discount, so saving 0 for a contractor with no row leaves nothing to
                // commit.
                if (discount != null)
                {
                    discount.Discount = contractorTradeData.DiscountPercent;
                }
                else if (contractorTradeData.DiscountPercent != 0)
                {
                    context.Set<ContractorDiscount>().Add(new ContractorDiscount
                    {
                        ContractorId = contractorId,
                        Discount = contractorTradeData.DiscountPercent
                    });
                }

                context.SaveChanges();
            }
        }

        public bool IsContractorReferencedInDocuments(int contractorId)
        {
            if (contractorId == 0)
            {
                return false;
            }

            // The same name is used in the exec text and in the SqlParameter, which is how the
            // value is bound.
            const string contractorIdParamName = "@id";
            const string sqlQueryName = "HM.hm_Validate_KH_Delete";

            using (var db = new BaseDbContext())
            {
                var returnCodeParam = new SqlParameter
                {
                    ParameterName = "@ReturnCode",
                    SqlDbType = SqlDbType.Int,
                    Direction = ParameterDirection.Output
                };

                // ToList forces the command to run. The output parameter gets its value only once
                // the procedure has executed, so this must come before reading it.
                db.Database.SqlQuery<object>($@"exec @ReturnCode = {sqlQueryName} {contractorIdParamName}", returnCodeParam, new SqlParameter(contractorIdParamName, contractorId)).ToList();

                // The return code is read via its string form, so any non-zero value (for example
                // 1) means the contractor is referenced.
                return int.Parse(returnCodeParam.Value.ToString()) != 0;
            }
        }

        public bool IsContractorNipDuplicated(string contractorNip, int contractorId)
        {
            // Unlike the delete check, there is no id-0 shortcut, so every call reaches the
            // database.
            const string contractorIdParamName = "@id";
            const string contractorNipParamName = "@nip";
            const string sqlQueryName = "Common.CheckDuplicateContractorNip";

            using (var db = new BaseDbContext())
            {
                var returnCodeParam = new SqlParameter
                {
                    ParameterName = "@ReturnCode",
                    SqlDbType = SqlDbType.Int,
                    Direction = ParameterDirection.Output
                };

                // Arguments are passed by position, so their order in the text (NIP first, then
                // id) must match the procedure's parameter order. The order of the SqlParameter
                // objects does not matter.
                db.Database.SqlQuery<object>($@"exec @ReturnCode = {sqlQueryName} {contractorNipParamName}, {contractorIdParamName}", returnCodeParam, new SqlParameter(contractorNipParamName, contractorNip), new SqlParameter(contractorIdParamName, contractorId)).ToList();

                return int.Parse(returnCodeParam.Value.ToString()) != 0;
            }
        }

        public bool IsContractorIdFkDuplicated(string contractorFkId, int contractorId, int contractorType)
        {
            const string contractorFkIdParamName = "@FKid";
            const string contractorIdParamName = "@id";
            const string contractorTypeParamName = "@typ";
            const string sqlQueryName = "HM.hm_CheckDuplicatevKh_fkid";

            using (var db = new BaseDbContext())
            {
                var returnCodeParam = new SqlParameter
                {
                    ParameterName = "@ReturnCode",
                    SqlDbType = SqlDbType.Int,
                    Direction = ParameterDirection.Output
                };

                // Three positional arguments: FK id, contractor id, then type. Reordering the text
                // would hand values to the wrong procedure parameters.
                db.Database.SqlQuery<object>(
                    $@"exec @ReturnCode = {sqlQueryName} {contractorFkIdParamName}, {contractorIdParamName}, {contractorTypeParamName}",
                    returnCodeParam, new SqlParameter(contractorFkIdParamName, contractorFkId), new SqlParameter(contractorIdParamName, contractorId), new SqlParameter(contractorTypeParamName, contractorType)).ToList();

                return int.Parse(returnCodeParam.Value.ToString()) != 0;
            }
        }

        public bool IsContractorShortcutDuplicated(int contractorId, string contractorShortcut)
        {
            const string contractorIdParamName = "@id";
            const string contractorShortcutParamName = "@kod";
            const string sqlQueryName = "HM.hm_CheckDuplicatevKh_kod";

            using (var db = new BaseDbContext())
            {
                var returnCodeParam = new SqlParameter
                {
                    ParameterName = "@ReturnCode",
                    SqlDbType = SqlDbType.Int,
                    Direction = ParameterDirection.Output
                };

                // Here the id comes before the shortcut, which is the reverse of the NIP check.
                // Each text must follow its own procedure's parameter order.
                db.Database.SqlQuery<object>(
                    $@"exec @ReturnCode = {sqlQueryName} {contractorIdParamName}, {contractorShortcutParamName}",
                    returnCodeParam, new SqlParameter(contractorIdParamName, contractorId), new SqlParameter(contractorShortcutParamName, contractorShortcut)).ToList();

                return int.Parse(returnCodeParam.Value.ToString()) != 0;
            }
        }
    }
}
