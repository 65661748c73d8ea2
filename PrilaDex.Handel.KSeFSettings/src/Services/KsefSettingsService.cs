/*
 * Reads and saves KSeF auto-send settings in the trade database. Each method opens its own context
 * from the factory and disposes it before returning, so calls share only the injected
 * dependencies. Departments and document types are loaded from their sources and left-joined in
 * memory to their settings rows, with Default where no row exists. The global setting is one
 * generic row, read with raw SQL and written through stored procedures. It holds the auto-send
 * mode and a four-bit recipient mask built by the mapping methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Handel.BusinessLayer.Entities;
using PrilaDex.Handel.Dal;
using PrilaDex.Handel.Interfaces.Repositories.Departments;
using PrilaDex.Handel.KSeFSettings.Interfaces;
using PrilaDex.Handel.KSeFSettings.Models;
using PrilaDex.Handel.ApplicationLayer.Services.EArchive;
using PrilaDex.HandelBusinessLayer.Entities;
using PrilaDex.HandelBusinessLayer.Enums;
using Department = PrilaDex.Handel.KSeFSettings.Models.Department;
using DocumentType = PrilaDex.Handel.KSeFSettings.Models.DocumentType;

namespace PrilaDex.Handel.KSeFSettings.Services
{
    public class KsefSettingsService : IKsefSettingsService
    {
        private readonly ITradeDbContextFactory tradeDbContextFactory;
        private readonly IDepartmentRepository departmentRepository;
        /// <summary>
        /// Supplies the document type keys that GetDocumentTypes accepts.
        /// </summary>
        private readonly HMeArchiveDictionaryMapper eArchiveMapper;

        public KsefSettingsService(ITradeDbContextFactory tradeDbContextFactory, IDepartmentRepository departmentRepository, HMeArchiveDictionaryMapper eArchiveMapper)
        {
            this.tradeDbContextFactory = tradeDbContextFactory;
            this.departmentRepository = departmentRepository;
            this.eArchiveMapper = eArchiveMapper;
        }

        #region Public Methods

        /// <summary>
        /// Returns the stored global mode and recipient mask. If no row matches, it returns
        /// AutoSendToKSeF with every recipient bit set.
        /// </summary>
        public Tuple<KsefAutoSendEnum, int> GetKSeFGlobalAutoSend()
        {
            using (var tradeContext = tradeDbContextFactory.Create())
            {
                // The CASTs turn the stored columns into ints, and the aliases must match the
                // property names of KsefGlobalAutoSendResults for the row mapping to work.
                var sqlQuery = "SELECT CAST(zz.[cena] as int) as GlobalAutoSend, zz.id AS IdZZ, CAST(zz.ilosc AS INT) AS SendInvoicesTo\r\n                            FROM [hm].[zz] zz\r\n                            WHERE zz.[typ] = 32 AND zz.[baza1] = 20 AND zz.[baza2] = 6 AND zz.[id2] = 2470";
                var results = tradeContext.Database.SqlQuery<KsefGlobalAutoSendResults>(sqlQuery);
                if (results.Any())
                {
                    // If several rows match, only the first is used. The stored int is cast
                    // straight to the enum without range checking.
                    return new Tuple<KsefAutoSendEnum, int>((KsefAutoSendEnum)results.First().GlobalAutoSend, results.First().SendInvoicesTo);
                }
            }
            // The fallback mask is SendInvoicesToAll, which is 15.
            return new Tuple<KsefAutoSendEnum, int>(KsefAutoSendEnum.AutoSendToKSeF, SendInvoicesToAll());
        }

        /// <summary>
        /// Keeps the active departments whose Flag has bit 16 clear and left-joins them to their
        /// settings. A department with no settings row gets Default. A department with several rows
        /// appears once per row.
        /// </summary>
        public List<Department> GetDepartments()
        {
            var handelDepartments = departmentRepository.GetAll().Where(x => (x.IsActive && (x.Flag & 16) == 0)).ToList();
            var kSeFDepartmentsSettings = new List<DepartmentKsefSetting>();
            using (var tradeContext = tradeDbContextFactory.Create())
            {
                // The settings are materialized before the context is disposed, so the join below
                // runs over in-memory lists.
                kSeFDepartmentsSettings = tradeContext.DepartmentKsefSettings.ToList();
            }

            // GroupJoin with DefaultIfEmpty forms the left outer join, so y is null for a
            // department without settings, and ?? then supplies Default.
            return handelDepartments.GroupJoin(kSeFDepartmentsSettings, a => a.Id, a => a.DepartmentId, ((x, y) => new
            {
                dep = x,
                dks = y
            })).SelectMany(x => x.dks.DefaultIfEmpty(), ((x, y) => new Department
            {
                Id = x.dep.Id,
                Name = x.dep.Name,
                Shortcut = x.dep.Shortcut,
                AutoSend = y?.AutoSend ?? KsefAutoSendEnum.Default
            })).ToList();
        }

        /// <summary>
        /// Lists the active document types whose Type is among the eArchive mapping keys, each with
        /// its auto-send mode. The join works the same way as in GetDepartments.
        /// </summary>
        public List<DocumentType> GetDocumentTypes()
        {
            int isIssuedByBuyerMask = 0x10;
            var handelDocumentTypes = new List<HandelBusinessLayer.Entities.DocumentType>();
            var ksefDoumentTypesSettings = new List<DocumentTypeKsefSetting>();
            using (var tradeContext = tradeDbContextFactory.Create())
            {
                var documentTypesAlowed = eArchiveMapper.GetDocumentTypeMappingKeys();
                // A type passes if it is an invoice, or a purchase order whose Flag has the
                // isIssuedByBuyerMask bit set.
                handelDocumentTypes = tradeContext.DocumentTypes.Where(x => documentTypesAlowed.Contains((int)x.Type) && x.Active && (x.BaseType == DocumentTypeBase.Invoice || (x.BaseType == DocumentTypeBase.PurchaceOrder && (x.Flag & isIssuedByBuyerMask) != 0))).ToList();
                ksefDoumentTypesSettings = tradeContext.DocumentTypeKsefSettings.ToList();
            }

            return handelDocumentTypes.GroupJoin(ksefDoumentTypesSettings, a => a.Id, a => a.DocumentTypeId, ((x, y) => new
            {
                dep = x,
                dks = y
            })).SelectMany(x => x.dks.DefaultIfEmpty(), ((x, y) => new DocumentType
            {
                Id = x.dep.Id,
                Name = x.dep.Name,
                Code = x.dep.Code,
                AutoSend = y?.AutoSend ?? KsefAutoSendEnum.Default
            })).ToList();
        }
        /// <summary>
        /// Packs the four flags into bits 0 to 3. For example, companies plus natural persons gives
        /// 1 | 2 = 3, and all four give 15.
        /// </summary>
        public int SendInvoicesTo_MapBoolsToInt(bool sendInvoicesToCompanies, bool sendInvoicesToNaturalPersons, bool sendInvoicesToPersonsCompanies, bool sendInvoicesToUnregisteredContractors)
        {
            return 0 |
            (sendInvoicesToCompanies != false ? (0x1 << 0) : 0) |
                   (sendInvoicesToNaturalPersons ? (0x1 << 1) : 0) |
                   (sendInvoicesToPersonsCompanies ? (0x1 << 2) : 0) |
                   (sendInvoicesToUnregisteredContractors ? (0x1 << 3) : 0);
        }

        /// <summary>
        /// Reverses SendInvoicesTo_MapBoolsToInt and ignores bits above 3. For example, 5 sets the
        /// companies and persons-companies flags and clears the other two.
        /// </summary>
        public void SendInvoicesTo_MapIntToBools(int sendInvoicesTo, ref bool sendInvoicesToCompanies, ref bool sendInvoicesToNaturalPersons, ref bool sendInvoicesToPersonsCompanies, ref bool sendInvoicesToUnregisteredContractors)
        {
            sendInvoicesToCompanies = ((sendInvoicesTo & 1) != 0);
            sendInvoicesToNaturalPersons = ((sendInvoicesTo & 2) != 0);
            sendInvoicesToPersonsCompanies = ((sendInvoicesTo & 4) != 0);
            sendInvoicesToUnregisteredContractors = ((sendInvoicesTo & 8) != 0);
        }

        public int SendInvoicesToAll()
        {
            return SendInvoicesTo_MapBoolsToInt(true, true, true, true);
        }
        /// <summary>
        /// Writes the global mode and mask only when they differ from the stored row. It updates
        /// the row if one exists and inserts one otherwise.
        /// </summary>
        public void SaveKSeFGlobalAutoSend(KsefAutoSendEnum globalAutoSend, int sendInvoicesTo)
        {
            using (var tradeContext = tradeDbContextFactory.Create())
            {
                // These zero defaults remain when no row exists, and the comparison below then
                // runs against them.
                var idZZ = 0;
                var tempGlobalAutoSend = 0;
                var tempSendInvoicesTo = 0;
                var sqlQuery = "SELECT CAST(zz.[cena] as int) as GlobalAutoSend, zz.[id] as IdZZ, CAST(zz.ilosc AS INT) AS SendInvoicesTo\r\n                            FROM [hm].[zz] zz\r\n                            WHERE zz.[typ] = 32 AND zz.[baza1] = 20 AND zz.[baza2] = 6 AND zz.[id2] = 2470";
                var results = tradeContext.Database.SqlQuery<KsefGlobalAutoSendResults>(sqlQuery);
                if (results.Any())
                {
                    tempGlobalAutoSend = results.First().GlobalAutoSend;
                    idZZ = results.First().IdZZ;
                    tempSendInvoicesTo = results.First().SendInvoicesTo;
                }

                // An unchanged pair returns early, so no stored procedure runs.
                if (globalAutoSend == (KsefAutoSendEnum)tempGlobalAutoSend && sendInvoicesTo == tempSendInvoicesTo)
                {
                    return;
                }
                // An id above zero means the SELECT found a row to update by its id.
                if (idZZ > 0)
                {
                    sqlQuery = "exec [hm].[stdhm_update_zz] @id=@idzz, @cena=@cenaValue, @typ=32, @baza1=20, @baza2= 6, @id2=2470, @id1=1, \r\n                                @flag=0, @subtyp=0, @kod1='', @kod2='', @ilosc=@quantityValue, @waluta='', @opis='', @baza3=0, @ilosc2=0, @magazyn=0, \r\n                                @data=null, @termin=null, @id3=null, @iddkreal=null, @id3pos=null";
                    var idzzParameter = new System.Data.SqlClient.SqlParameter("@idzz", idZZ);
                    var cenaParameter = new System.Data.SqlClient.SqlParameter("@cenaValue", globalAutoSend);
                    // The mask goes into the ilosc column and the mode into the cena column, which
                    // are the same columns the read query casts back.
                    var ilparameter = new System.Data.SqlClient.SqlParameter("@quantityValue", sendInvoicesTo);
                    tradeContext.Database.ExecuteSqlCommand(sqlQuery, idzzParameter, cenaParameter, ilparameter);
                }
                else
                {
                    // @id=0 is passed on insert; the other fixed arguments match the update call,
                    // so the row stays findable by the read query's filter.
                    sqlQuery = "exec [hm].[stdhm_insert_zz] @id=0, @cena=@cenaValue, @typ=32, @baza1=20, @baza2= 6, @id2=2470, @id1=1, \r\n                                @flag=0, @subtyp=0, @kod1='', @kod2='', @ilosc=@quantityValue, @waluta='', @opis='', @baza3=0, @ilosc2=0, @magazyn=0, \r\n                                @data=null, @termin=null, @id3=null, @iddkreal=null, @id3pos=null";
                    var cenaParameter = new System.Data.SqlClient.SqlParameter("@cenaValue", globalAutoSend);
                    var ilparameter = new System.Data.SqlClient.SqlParameter("@quantityValue", sendInvoicesTo);
                    tradeContext.Database.ExecuteSqlCommand(sqlQuery, cenaParameter, ilparameter);
                }
            }
        }

        /// <summary>
        /// Reconciles each given setting with the stored row for the same DepartmentId. Default
        /// deletes an existing row, a changed value updates it, and a new non-Default value is
        /// inserted. Default with no row, or an unchanged value, does nothing.
        /// </summary>
        public void SaveDepartmentsKsefSettings(List<DepartmentKsefSetting> departmentsKsefSettings)
        {
            using (var tradeContext = tradeDbContextFactory.Create())
            {
                foreach (DepartmentKsefSetting dks in departmentsKsefSettings)
                {
                    var dksFromDB = tradeContext.DepartmentKsefSettings.FirstOrDefault(x => x.DepartmentId == dks.DepartmentId);
                    if (dksFromDB != null)
                    {
                        if (dks.AutoSend == KsefAutoSendEnum.Default)
                        {
                            tradeContext.Entry(dksFromDB).State = System.Data.Entity.EntityState.Deleted;
                        }
                        else if (dksFromDB.AutoSend != dks.AutoSend)
                        {
                            dksFromDB.AutoSend = dks.AutoSend;
                            tradeContext.Entry(dksFromDB).State = System.Data.Entity.EntityState.Modified;
                        }
                    }
                    else if (dks.AutoSend != KsefAutoSendEnum.Default)
                    {
                        // Attach followed by Added makes the caller's object tracked by this
                        // context, so SaveChanges inserts it.
                        tradeContext.DepartmentKsefSettings.Attach(dks);
                        tradeContext.Entry(dks).State = System.Data.Entity.EntityState.Added;
                    }
                }
                // All deletes, updates and inserts go to the database in this one SaveChanges
                // call.
                tradeContext.SaveChanges();
            }
        }

        /// <summary>
        /// Applies the same reconcile rules as SaveDepartmentsKsefSettings, keyed by DocumentTypeId
        /// and written to DocumentTypeKsefSettings.
        /// </summary>
        public void SaveDocumentTypesKsefSettings(List<DocumentTypeKsefSetting> documentTypesKsefSettings)
        {
            using (var tradeContext = tradeDbContextFactory.Create())
            {
                foreach (var dtks in documentTypesKsefSettings)
                {
                    var dtksFromDB = tradeContext.DocumentTypeKsefSettings.FirstOrDefault(x => x.DocumentTypeId == dtks.DocumentTypeId);
                    if (dtksFromDB != null)
                    {
                        if (dtks.AutoSend == KsefAutoSendEnum.Default)
                        {
                            tradeContext.Entry(dtksFromDB).State = System.Data.Entity.EntityState.Deleted;
                        }
                        else if (dtksFromDB.AutoSend != dtks.AutoSend)
                        {
                            dtksFromDB.AutoSend = dtks.AutoSend;
                            tradeContext.Entry(dtksFromDB).State = System.Data.Entity.EntityState.Modified;
                        }
                    }
                    else if (dtks.AutoSend != KsefAutoSendEnum.Default)
                    {
                        tradeContext.DocumentTypeKsefSettings.Attach(dtks);
                        tradeContext.Entry(dtks).State = System.Data.Entity.EntityState.Added;
                    }
                }
                // All changes are committed in this single SaveChanges call.
                tradeContext.SaveChanges();
            }
        }
        #endregion

        #region inner classes for returned data int raw mssql 
        /// <summary>
        /// Holds one row of the raw global-settings query, whose column aliases map to these
        /// properties by name.
        /// </summary>
        private class KsefGlobalAutoSendResults
        {
            public int IdZZ { get; set; }
            public int GlobalAutoSend { get; set; }
            public int SendInvoicesTo { get; set; }
        }
        #endregion
    }
}
