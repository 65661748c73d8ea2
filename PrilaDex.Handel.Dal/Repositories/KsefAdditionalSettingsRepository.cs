using System.Linq;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.Dal.Repositories
{
    /// <summary>
    /// Keeps the KSeF additional settings in the sales database, one row a setting
    /// ([HM].[KsefAdditionalSettings]: Setting = the KsefAdditionalSettingsEnum number, Value = the
    /// setting's value). The checkout gives no table for these settings; this one is named after them.
    /// </summary>
    public class KsefAdditionalSettingsRepository : IKsefAdditionalSettingsRepository
    {
        private readonly ITradeDbContextFactory tradeDbContextFactory;

        public KsefAdditionalSettingsRepository(ITradeDbContextFactory tradeDbContextFactory)
        {
            this.tradeDbContextFactory = tradeDbContextFactory;
        }

        public short? GetValue(KsefAdditionalSettingsEnum setting)
        {
            using (var tradeContext = tradeDbContextFactory.Create())
            {
                return tradeContext.Database.SqlQuery<short?>(
                    "SELECT s.[Value] FROM [HM].[KsefAdditionalSettings] s WHERE s.[Setting] = {0}", (short)setting).FirstOrDefault();
            }
        }

        public void SaveValue(KsefAdditionalSettingsEnum setting, short value)
        {
            using (var tradeContext = tradeDbContextFactory.Create())
            {
                tradeContext.Database.ExecuteSqlCommand(
                    @"MERGE [HM].[KsefAdditionalSettings] AS dst
                      USING (SELECT {0} AS Setting, {1} AS Value) AS src (Setting, Value)
                      ON (dst.[Setting] = src.Setting)
                      WHEN MATCHED THEN UPDATE SET [Value] = src.Value
                      WHEN NOT MATCHED THEN INSERT ([Setting], [Value]) VALUES (src.Setting, src.Value);", (short)setting, value);
            }
        }
    }
}
