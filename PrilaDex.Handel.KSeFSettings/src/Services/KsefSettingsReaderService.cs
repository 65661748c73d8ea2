/*
 * Works out the KSeF auto-send mode for a department and document type. It looks at the
 * document-type setting first, then the department setting, then a single global value in hm.zz,
 * and finally defaults to AutoSendToKSeF. Each lookup opens and disposes its own context, so one
 * ReadAutoSend call can make up to three queries.
 */
using PrilaDex.Handel.Dal;
using PrilaDex.Handel.KSeFSettings.Interfaces;
using PrilaDex.HandelBusinessLayer.Enums;
using System.Data.Entity;
using System.Linq;

namespace PrilaDex.Handel.KSeFSettings.Services
{
    public class KsefSettingsReaderService : IKsefSettingsReaderService
    {
        private readonly ITradeDbContextFactory tradeDbContextFactory;

        public KsefSettingsReaderService(ITradeDbContextFactory tradeDbContextFactory)
        {
            this.tradeDbContextFactory = tradeDbContextFactory;
        }

        /// <summary>
        /// The order sets precedence, and the first level that has a value wins. Example: with no
        /// document-type row, a department row wins even when a global value also exists. With no
        /// value at any level, the result is AutoSendToKSeF.
        /// </summary>
        public KsefAutoSendEnum ReadAutoSend(int departmentId, int documentTypeId)
        {
            var docTypeSetting = ReadAutoSendFromDocumentType(documentTypeId);
            if (docTypeSetting != null)
                return docTypeSetting.Value;

            var departmentSetting = ReadAutoSendFromDepartment(departmentId);
            if (departmentSetting != null)
                return departmentSetting.Value;

            var globalSetting = ReadAutoSendFromGlobal();
            if (globalSetting != null)
                return globalSetting.Value;

            return KsefAutoSendEnum.AutoSendToKSeF;
        }

        protected KsefAutoSendEnum? ReadAutoSendFromDepartment(int departmentId)
        {
            using (var context = tradeDbContextFactory.Create())
            {
                // FirstOrDefault yields null when the department has no row. The null-conditional
                // then returns null, which tells ReadAutoSend to fall through to the next level.
                var departmentSetting = context.DepartmentKsefSettings.Where(d => d.DepartmentId == departmentId).FirstOrDefault();
                return departmentSetting?.AutoSend;
            }
        }
        protected KsefAutoSendEnum? ReadAutoSendFromDocumentType(int documentTypeId)
        {
            using (var context = tradeDbContextFactory.Create())
            {
                var departmentSetting = context.DocumentTypeKsefSettings.Where(d => d.DocumentTypeId == documentTypeId).FirstOrDefault();
                return departmentSetting?.AutoSend;
            }
        }
        protected KsefAutoSendEnum? ReadAutoSendFromGlobal()
        {
            using (var context = tradeDbContextFactory.Create())
            {
                // Reads one value from hm.zz selected by fixed keys and casts it to int, so it can
                // be mapped onto the enum.
                string sql = @"SELECT CAST(zz.[cena] as int) as [cena]
                            FROM [hm].[zz] zz
                            WHERE zz.[typ] = 32 AND zz.[baza1] = 20 AND zz.[baza2] = 6 AND zz.[id2] = 2470";

                // FirstOrDefault gives 0 when no row matches. That 0, like any non-positive value,
                // counts as "not set". A positive number is cast to the enum without checking that
                // it is a defined member.
                int autoSendId = context.Database.SqlQuery<int>(sql).FirstOrDefault();
                if (autoSendId > 0)
                    return (KsefAutoSendEnum)autoSendId;
                return null;
            }
        }
    }
}
