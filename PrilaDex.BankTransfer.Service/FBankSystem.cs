/*
 * Bank systems are kept as one list of records under a single configuration entry. Each call reads
 * the whole list through LoadRecords, which also reports whether the entry exists yet, and each
 * change writes the whole list back. Reads wrap the records in CBankSystem, and GetAllBankSystems
 * sorts them by name. Saving checks the name and its uniqueness and accepts only CBankSystem
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// Bank systems of the company: kept as one list in the company database's configuration store (FConfigDB,
    /// entry <see cref="ConfigName"/>).
    /// </summary>
    public static class FBankSystem
    {
        /// <summary>
        /// Name of the configuration entry holding the bank systems.
        /// </summary>
        public const string ConfigName = "PrilaDex.BankTransfer.BankSystems";

        /// <summary>
        /// All bank systems, ordered by name.
        /// </summary>
        public static IResult GetAllBankSystems(out IList<IBankSystem> bankSystems)
        {
            CResult result = new CResult("FBankSystem.GetAllBankSystems");
            bankSystems = new List<IBankSystem>();
            try
            {
                List<BankSystemRecord> records;
                if (result.Check(LoadRecords(out records)).Success)
                    bankSystems = records
                        .Select(r => (IBankSystem)new CBankSystem(r))
                        .OrderBy(b => b.Name, StringComparer.CurrentCultureIgnoreCase)
                        .ToList();
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// The bank system of the identifier (read anew); null when there is none.
        /// </summary>
        public static IResult GetBankSystem(IIdentifier id, out IBankSystem bankSystem)
        {
            CResult result = new CResult("FBankSystem.GetBankSystem");
            bankSystem = null;
            try
            {
                List<BankSystemRecord> records;
                // A null or empty identifier skips the load and returns null without an error;
                // records are matched by GUID alone, so an identifier holding only an integer id
                // finds nothing.
                if (!CIdentifier.IsNullOrEmpty(id) && result.Check(LoadRecords(out records)).Success)
                {
                    BankSystemRecord record = records.FirstOrDefault(r => r.Guid == id.GuidId);
                    if (record != null)
                        bankSystem = new CBankSystem(record);
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Saves a bank system: a new one (empty identifier) gets an identifier and is added, a stored one is
        /// replaced. The name is required and must not be another bank system's name.
        /// </summary>
        public static IResult SaveBankSystem(IBankSystem bankSystem)
        {
            CResult result = EVRIVIKParamsValidator.Validate("FBankSystem.SaveBankSystem", new CParamValidator("bankSystem", bankSystem));
            if (result.Error)
                return result;
            try
            {
                if (String.IsNullOrWhiteSpace(bankSystem.Name))
                {
                    result.Add(new BankTransferException("Nazwa systemu bankowego nie może być pusta."));
                    return result;
                }

                List<BankSystemRecord> records;
                bool stored;
                if (!result.Check(LoadRecords(out records, out stored)).Success)
                    return result;

                // Guid.Empty marks a new bank system; the same value keeps the system's own record
                // out of the name check and later selects the record to replace.
                Guid guid = CIdentifier.IsNullOrEmpty(bankSystem.Id) ? Guid.Empty : bankSystem.Id.GuidId;
                if (records.Any(r => r.Guid != guid && String.Equals(r.Name, bankSystem.Name.Trim(), StringComparison.CurrentCultureIgnoreCase)))
                {
                    result.Add(new BankTransferException(String.Format("System bankowy o nazwie '{0}' już istnieje.", bankSystem.Name.Trim())));
                    return result;
                }

                // A record can be built only from a CBankSystem through ToRecord, and the new
                // identifier must be set on that object.
                CBankSystem cBankSystem = bankSystem as CBankSystem;
                if (cBankSystem == null)
                {
                    result.Add(new BankTransferException("Nieznany rodzaj systemu bankowego."));
                    return result;
                }
                // The new identifier is written to the caller's object, so after a successful save
                // it carries the identifier it was stored under.
                if (guid == Guid.Empty)
                {
                    guid = Guid.NewGuid();
                    cBankSystem.Id = new CIdentifier(guid);
                }
                cBankSystem.Name = cBankSystem.Name.Trim();

                BankSystemRecord record = cBankSystem.ToRecord();
                // Removing by GUID and then adding replaces a stored record and simply appends a
                // new one; list order is not kept, since readers sort by name.
                records.RemoveAll(r => r.Guid == guid);
                records.Add(record);
                // The flag passed is true when the configuration entry did not exist before this
                // save.
                result.Check(FConfigDB.SaveData(ConfigName, records, !stored));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Removes the bank system of the identifier; accounts that used it are left without a bank system.
        /// </summary>
        public static IResult RemoveBankSystem(IIdentifier id)
        {
            CResult result = EVRIVIKParamsValidator.Validate("FBankSystem.RemoveBankSystem", new CParamValidator("id", id));
            if (result.Error)
                return result;
            try
            {
                List<BankSystemRecord> records;
                bool stored;
                // Nothing is written when the entry was never stored or no record has the GUID;
                // both cases end without an error.
                if (result.Check(LoadRecords(out records, out stored)).Success && stored
                    && records.RemoveAll(r => r.Guid == id.GuidId) > 0)
                    result.Check(FConfigDB.SaveData(ConfigName, records, false));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        private static IResult LoadRecords(out List<BankSystemRecord> records)
        {
            bool stored;
            return LoadRecords(out records, out stored);
        }

        /// <summary>
        /// The stored flag tells a missing entry apart from an empty list, and the records list is
        /// never null, even after a failed load.
        /// </summary>
        private static IResult LoadRecords(out List<BankSystemRecord> records, out bool stored)
        {
            CResult result = new CResult("FBankSystem.LoadRecords");
            List<BankSystemRecord> data;
            result.Check(FConfigDB.LoadData(ConfigName, out data));
            stored = data != null;
            records = data ?? new List<BankSystemRecord>();
            return result;
        }
    }
}
