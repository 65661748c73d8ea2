/*
 * Lists the active additional fields of sale documents together with their KSeF send settings, and
 * writes those settings back. The header and position getters differ only in which of two
 * classification guids they pass to GetKsefCustomFieldsList, which runs a raw SQL query.
 * SaveKsefCustomFields works out a symbol for each field and hands it to MergeKsefCustom, which
 * upserts one settings row per field. Every database call creates and disposes its own context
 * from the factory, so the only state shared between calls is the two guids set in the
 * constructor.
 */
using PrilaDex.Handel.Dal;
using PrilaDex.Handel.Interfaces.Consts;
using PrilaDex.Handel.KSeFSettings.Interfaces;
using PrilaDex.Handel.KSeFSettings.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Handel.KSeFSettings.Services
{
    public class KsefCustomFieldsUIService : IKsefCustomFieldsUIService
    {
        private readonly ITradeDbContextFactory tradeDbContextFactory;
        /// <summary>
        /// Both guids are copied from Clasifications in the constructor. GetCustomFields picks one
        /// of them to decide whether header or position fields are read.
        /// </summary>
        protected Guid _SaleDocumentsAdditionalFieldsClasificationGuid;
        protected Guid _SaleDocumentsPositionsAdditionalFieldsClasificationGuid;

        public KsefCustomFieldsUIService(ITradeDbContextFactory tradeDbContextFactory)
        {
            this.tradeDbContextFactory = tradeDbContextFactory;
            _SaleDocumentsAdditionalFieldsClasificationGuid = Clasifications.SaleDocumentsAdditionalFieldsClasificationGuid;
            _SaleDocumentsPositionsAdditionalFieldsClasificationGuid = Clasifications.SaleDocumentsPositionsAdditionalFieldsClasificationGuid;
        }

        public List<KsefCustomField> GetHeaderActiveCustomFields()
        {
            return GetCustomFields(true);
        }

        public List<KsefCustomField> GetPositionActiveCustomFields()
        {
            return GetCustomFields(false);
        }

        private List<KsefCustomField> GetCustomFields(bool isHeader)
        {
            // Here true means the header guid and false means the position guid. Nothing else
            // differs between the two lists.
            var guid = isHeader ? _SaleDocumentsAdditionalFieldsClasificationGuid : _SaleDocumentsPositionsAdditionalFieldsClasificationGuid;
            return GetKsefCustomFieldsList(guid);
        }

        public void SaveKsefCustomFields(List<KsefCustomField> source)
        {
            // A null or empty list returns at once, without opening a context or touching the
            // database.
            if (source == null || !source.Any())
            {
                return;
            }
            foreach (KsefCustomField item in source)
            {
                // A non-blank SymbolToKsef wins, and otherwise Symbol is used. Either is trimmed.
                // Example: SymbolToKsef "  " and Symbol " ABC " give "ABC".
                var symbol = string.IsNullOrWhiteSpace(item.SymbolToKsef) ? item.Symbol.Trim() : item.SymbolToKsef.Trim();

                // Each item is one merge in its own context, and no transaction spans the loop. If
                // an item throws, the items before it stay saved and the ones after it are never
                // written.
                MergeKsefCustom(symbol, item.Id, item.IsSendToKsef);
            }
        }

        public bool MergeKsefCustom(string symbol, Guid keyGuid, bool sendToKsef)
        {
            using (var dbContext = tradeDbContextFactory.Create())
            {
                // The MERGE matches on ClasificationDimsGuid. An existing row gets its symbol and
                // flag updated, and a missing row is inserted. The {0}..{2} placeholders are sent
                // as command parameters by ExecuteSqlCommand, not spliced into the text.
                string sql = @" MERGE [HM].[KSefSettings_STClasificationDims] AS dst
                                USING (
                                        SELECT {0} as Symbol, {1} as keyGuid, {2} as sendToKsef
                                     ) 
                                AS src (Symbol, keyGuid, sendToKsef) 
                                ON (
                                       dst.ClasificationDimsGuid = src.keyGuid
                                   )
                                WHEN MATCHED THEN
                                UPDATE SET SymbolToKsef = src.Symbol, SendToKsef = src.sendToKsef
                                WHEN NOT MATCHED THEN
                                INSERT (
                                        SymbolToKsef,
                                        ClasificationDimsGuid,
                                        SendToKsef
                                       )
                                VALUES (
 		                                src.Symbol,
                                        src.keyGuid,
                                        src.sendToKsef
                                       );";

                // A MERGE affects one row whether it updates or inserts, so the result is true
                // whenever the statement ran.
                return dbContext.Database.ExecuteSqlCommand(sql, symbol, keyGuid, sendToKsef) > 0;
            }
        }

        public List<KsefCustomField> GetKsefCustomFieldsList(Guid key)
        {
            using (var dbContext = tradeDbContextFactory.Create())
            {
                // The left join to the settings table keeps fields that have no saved row. For
                // those, SymbolToKsef falls back to the dimension Symbol, IsSendToKsef is 0 and
                // ExistsInKsefTable is 0. Only dimensions with DimActive = 1 under the
                // classification with guid key are returned, sorted by Symbol. The column aliases
                // match KsefCustomField property names, which SqlQuery maps by name.
                string sql = @"Select cdims.guid as Id,
 								  cdims.DimActive as IsActive,
                                  dims.Symbol as Symbol,
								  dims.Name as Name, 
								  COALESCE(setn.SymbolToKsef, dims.Symbol) as SymbolToKsef,
                                  ISNULL(setn.SendToKsef, 0) as IsSendToKsef,
 								  CASE
								   WHEN setn.ClasificationDimsGuid IS NULL THEN 0
                                   ELSE 1
                                   END as ExistsInKsefTable
                               From SSCommon.STClasifications c
                                   inner join SSCommon.STClasificationsDef cdef on (c.ClasificationsDefId = cdef.Id)
                                   inner join SSCommon.STClasificationDims cdims on (cdims.ClasificationsDefId = cdef.Id)
                                   inner join SSCommon.STDimensions dims on (cdims.DimensionsId = dims.Id)
                                   left outer join SSCommon.STElementKinds ek on (ek.Guid = dims.ElementKindGuid)
                                   left outer join [HM].[AdditionalFieldsConfiguration] fconf 
                                      on (cdims.DimensionsId = fconf.DimensionId and cdims.ClasificationsDefId = fconf.ClasificationDefId)
 								  left outer join [HM].[KSefSettings_STClasificationDims] setn 
                                      on (setn.ClasificationDimsGuid = cdims.guid)
                               where 
                                   c.Guid = {0} and cdims.DimActive = 1
                               order by dims.Symbol asc ";

                // ToList runs the query before the context is disposed. Returning the lazy query
                // instead would fail once enumerated.
                return dbContext.Database.SqlQuery<KsefCustomField>(sql, key).ToList();
            }
        }
    }
}
