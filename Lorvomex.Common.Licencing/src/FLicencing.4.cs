/*
 * Manages stored licences: it loads, decodes, filters and re-saves them, keeps an integrity hash
 * of them, and enforces licence limits when permissions change. Public entry points first validate
 * their arguments and check Initialized(), then read licence rows through _GetLicences and turn
 * them into ILicence objects through _MakeFromRow. Exceptions are caught and added to the returned
 * result rather than rethrown. Shared session state, meaning the registered modules and the
 * decorator map, is guarded by locks, always taking the global registration lock before any
 * per-module lock. The stored hash, called the shadow, is written by _CreateLicencesShadow during
 * Create and compared with a fresh one by _CheckLicencesShadow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Threading;

using SSD = Lorvomex.Common.Defs;
using PrilaDex.OnlineLicencing.Interfaces;
using Lorvomex.Common.Resources;
using Lorvomex.Common.DAL;
using Lorvomex.Common.DAL.Validation;
using Lorvomex.Common.Users;
using Lorvomex.Common.Application;
using System.Linq;


namespace Lorvomex.Common.Licencing
{
    public static partial class FLicencing
    {
        /// <summary>
        /// Validates hkConfig, requires initialization, then passes the configuration to
        /// FSecure.CheckHKConfiguration and returns its outcome merged into one result.
        /// </summary>
        public static SSD.IResult TestConnection(IHardKeyConfiguration hkConfig)
        {
            // The validator creates the result object that every later step adds to, so a failed
            // parameter check returns before the initialization test runs.
            SSD.CResult res = SSD.EVRIVIKParamsValidator.Validate(LResources.TestConnection,
                new SSD.CParamValidator("hkConfig", hkConfig)
                );

            if (!res.Success) return res;
            // Initialized() is merged into the same result, and the Success test after it stops
            // the call when licencing hasn't been set up.
            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                res.Add(FSecure.CheckHKConfiguration(hkConfig));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }
        /// <summary>
        /// Reads the stored shadow bytes from the config-data table row named by LicencesShadowKey.
        /// When no such row exists, shadow stays null and the result is still successful.
        /// _CheckLicencesShadow treats that null as "nothing to compare".
        /// </summary>
        private static SSD.IResult _GetLicencesShadowFromConfig(out byte[] shadow)
        {
            shadow = null;

            SSD.CResult res = new SSD.CResult("_GetLicencesShadowFromConfig");

            try
            {
                DSConfigData.ConfigDataDataTable cache = new DSConfigData.ConfigDataDataTable();

                CDALRequest req = new CDALRequest(cache, new CCondition(cache.NameColumn, LResources.LicencesShadowKey));
                // Only one row is fetched, and the Count == 1 test below depends on that limit.
                req.RowsToRetrieve = 1;
                res.Check(DALFExec.ExecuteCmd(req));
                if (!res.Success) return res;

                // If no row exists, shadow keeps the null set at the top of the method.
                if (cache.Count == 1)
                {
                    shadow = cache[0].BinaryData;
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }
        /// <summary>
        /// Returns the 16-byte MD5 hash of the 16 bytes of the database Guid. In online mode
        /// _CreateLicencesShadow stores this value in place of a hash of the licences.
        /// </summary>
        private static byte[] _GetShadowPrefix()
        {
            return System.Security.Cryptography.MD5.Create().ComputeHash(DALFInitialization.DatabaseGuid.ToByteArray());
        }
        /// <summary>
        /// Builds one byte sequence and hashes it with MD5 into a 16-byte shadow. The sequence
        /// holds the database Guid, followed for each licence by its Guid, its activation code and
        /// licence number as UTF-16, and one byte each for HardKey and Activated. For example, one
        /// licence with code "AB" and number "X1" adds 16+4+4+1+1 = 26 bytes after the 16-byte
        /// prefix, so 42 bytes are hashed. Licences are taken in the order GetAllLicences returns
        /// them, so a change in that order changes the hash.
        /// </summary>
        private static SSD.IResult _GetLicencesShadowFromLicences(out byte[] shadow)
        {
            shadow = null;

            SSD.CResult res = new SSD.CResult("_GetLicencesShadowFromConfig");

            List<ILicence> list = null;

            try
            {
                // fullDecode is false, so only the fields read below need to be available from the
                // rows.
                res.Check(GetAllLicences(false, out list));
                if (!res.Success) return res;

                List<byte> bytes = new List<byte>();

                // Putting the database Guid first ties the hash to this database, so the same
                // licence rows under another database Guid produce a different shadow.
                bytes.AddRange(DALFInitialization.DatabaseGuid.ToByteArray());

                foreach (ILicence licence in list)
                {
                    bytes.AddRange(licence.ID.GuidId.ToByteArray());
                    // A null ActivationCode or LicenceNumber makes GetBytes throw, and the catch
                    // below turns that into an error with shadow left null.
                    bytes.AddRange(System.Text.Encoding.Unicode.GetBytes(licence.ActivationCode));
                    bytes.AddRange(System.Text.Encoding.Unicode.GetBytes(licence.LicenceNumber));
                    // Each flag is written as a single 1 or 0 byte, so toggling hard-key or
                    // activation state alone changes the hash.
                    bytes.Add(licence.HardKey ? (byte)1 : (byte)0);
                    bytes.Add(licence.Activated ? (byte)1 : (byte)0);
                }

                System.Security.Cryptography.MD5 MD5 = MD5.Create();

                shadow = MD5.ComputeHash(bytes.ToArray());
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Computes the current shadow and upserts it into the config-data row keyed by
        /// LicencesShadowKey, then saves that table. Create calls it after defining the
        /// configuration entity.
        /// </summary>
        private static SSD.IResult _CreateLicencesShadow()
        {
            SSD.CResult res = new SSD.CResult("_CreateLicencesShadow");

            byte[] shadow = null;

            // When online licencing is on, only the database-Guid hash is stored, and the licences
            // are not read.
            if (FTemporaryOnlineLicencing.Settings.Online)
            {
                shadow = _GetShadowPrefix();
            }
            else
            {
                // Offline, the hash covers every licence, so any failure to load them aborts
                // before anything is written.
                res.Check(_GetLicencesShadowFromLicences(out shadow));

                if (!res.Success) return res;
            }

            DSConfigData.ConfigDataDataTable cache = new DSConfigData.ConfigDataDataTable();

            DSConfigData.ConfigDataRow row;

            // The existing shadow row is looked up by name so that it is overwritten rather than
            // duplicated.
            CDALRequest req = new CDALRequest(cache, new CCondition(cache.NameColumn, LResources.LicencesShadowKey));
            req.RowsToRetrieve = 1;
            res.Check(DALFExec.ExecuteCmd(req));
            if (!res.Success) return res;

            // With no existing row, a new one gets a fresh Guid and the key name. Otherwise only
            // BinaryData of the single fetched row is replaced.
            if (cache.Count == 0)
            {
                row = cache.NewConfigDataRow();
                row.Guid = Guid.NewGuid();
                row.Name = LResources.LicencesShadowKey;
                row.BinaryData = shadow;
                cache.Rows.Add(row);
            }
            else
            {
                cache[0].BinaryData = shadow;
            }

            // The reserved save command receives the table, holding either the added row or the
            // modified one.
            res.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", (DataTable[])new DataTable[] { cache }));

            return res;
        }

        /// <summary>
        /// Recomputes the shadow from the current licences and compares it byte for byte with the
        /// stored one, adding LicencingShadowDamagedException on any difference.
        /// </summary>
        private static SSD.IResult _CheckLicencesShadow()
        {
            SSD.CResult res = new SSD.CResult("_CreateLicencesShadow");

            byte[] calcShadow = null;

            res.Check(_GetLicencesShadowFromLicences(out calcShadow));
            if (!res.Success) return res;

            byte[] checkShadow = null;
            res.Check(_GetLicencesShadowFromConfig(out checkShadow));
            if (!res.Success) return res;

            // If either side is null, for example because no shadow row has been stored yet, no
            // comparison is made and the check passes.
            if (calcShadow != null && checkShadow != null)
            {
                // The length test is a quick exit. SequenceEqual alone would also report sequences
                // of different length as unequal.
                if (calcShadow.Length != checkShadow.Length ||
                    !calcShadow.SequenceEqual(checkShadow))
                {
                    res.Add(new LicencingShadowDamagedException());
                }
            }

            return res;
        }

        /// <summary>
        /// Adds a delegate to the shared decorator map under the given prefix. DecorateLicence
        /// looks up only the first three characters of a licence number, so only three-character
        /// prefixes can ever be matched.
        /// </summary>
        public static SSD.IResult RegisterLicenceDecorator(string prefiks, LicenceDecoratorDelegate descriptor)
        {
            // prefiks is validated against string.Empty, and descriptor is validated for presence.
            SSD.CResult res = SSD.EVRIVIKParamsValidator.Validate("Rejestracja delegata opisującego licencję",
                 new SSD.CParamValidator("prefiks", prefiks, string.Empty),
                 new SSD.CParamValidator("descriptor", descriptor)
                 );

            if (!res.Success) return res;
            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                // Locking the dictionary itself serializes this method with
                // UnregisterLicenceDecorator and DecorateLicence, which lock the same instance.
                lock (SessionData.LicenceDecorators)
                {
                    // A duplicate prefix is reported as a LicenceException, and the delegate
                    // already registered stays in place.
                    if (SessionData.LicenceDecorators.ContainsKey(prefiks)) // sprawdzenie, czy juz nie zarejestrowany
                        res.Add(new LicenceException("Delegat opisujący licencję o prefiksie {0} został już zarejestrowany", prefiks));
                    else
                        SessionData.LicenceDecorators.Add(prefiks, descriptor);
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }
        /// <summary>
        /// Removes the delegate registered under the prefix. An unknown prefix is a no-op that
        /// still returns success.
        /// </summary>
        public static SSD.IResult UnregisterLicenceDecorator(string prefiks)
        {
            SSD.CResult res = SSD.EVRIVIKParamsValidator.Validate("Wyrejestrowanie delegata opisującego licencję",
                 new SSD.CParamValidator("prefiks", prefiks, string.Empty)
                 );

            if (!res.Success) return res;
            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                lock (SessionData.LicenceDecorators)
                {
                    if (SessionData.LicenceDecorators.ContainsKey(prefiks)) // sprawdzenie, czy zarejestrowany
                        SessionData.LicenceDecorators.Remove(prefiks);
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;

        }
        /// <summary>
        /// Finds the decorator whose key equals the first three characters of the licence number
        /// and returns what it produces. For example, number "ABC-0042" uses key "ABC". When no
        /// decorator matches, or the number is too short, decorate keeps the empty CLicenceDecorate
        /// created on entry.
        /// </summary>
        public static SSD.IResult DecorateLicence(ILicence licence, out CLicenceDecorate decorate)
        {
            decorate = new CLicenceDecorate();

            SSD.CResult res = SSD.EVRIVIKParamsValidator.Validate("Opis komponentów licencji",
                 new SSD.CParamValidator("licence", licence)
                 );

            if (!res.Success) return res;
            res.Check(Initialized());
            if (!res.Success) return res;


            try
            {
                lock (SessionData.LicenceDecorators)
                {
                    // A null, empty, or shorter-than-three number returns success without a
                    // lookup, because Substring(0, 3) would throw on it.
                    if (string.IsNullOrEmpty(licence.LicenceNumber) || licence.LicenceNumber.Length < 3) return res;

                    if (SessionData.LicenceDecorators.ContainsKey(licence.LicenceNumber.Substring(0, 3)))
                    {
                        try
                        {
                            // The delegate runs while the dictionary lock is held, so other
                            // threads registering or decorating wait until it returns. An
                            // exception from it becomes an error in the result, and decorate keeps
                            // its default.
                            decorate = SessionData.LicenceDecorators[licence.LicenceNumber.Substring(0, 3)].Invoke(licence);
                        }
                        catch (Exception ex)
                        {
                            res.Add(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }
        /// <summary>
        /// firmName and infos start as an empty string and an empty list, so callers get usable
        /// values even when validation or the FSecure call fails.
        /// </summary>
        public static SSD.IResult GetActivationInfos(CLicence lic, out String firmName, out List<String> infos)
        {
            firmName = String.Empty;
            infos = new List<String>();
            SSD.CResult res = SSD.EVRIVIKParamsValidator.Validate(LResources.GetActivationInfos,
                new SSD.CParamValidator("lic", lic)
                );

            if (!res.Success) return res;
            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                // Any exception raised inside EVRIVIKUtility.Verify or FSecure is caught below and
                // added to the result.
                SSD.EVRIVIKUtility.Verify(FSecure.GetActivationInfos(lic, out firmName, out infos));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }
        /// <summary>
        /// Handles a pending permission change and cancels it when it would grant a licensed
        /// operation without a usable licence, or beyond the licence's user limit. The first
        /// cancelling condition found returns immediately, so at most one message is set. Nothing
        /// is checked in online mode, for deletions, or when no modules are registered.
        /// </summary>
        private static void PermissionsChanging(object sender, CancelPermissionsChangingEventArgs args)
        {
            if (FTemporaryOnlineLicencing.Settings.Online || args.ChangeType == SSD.DataChangeType.Delete || SessionData.RegisteredLMs.Count == 0)
                return;

                foreach (String moduleName in SessionData.RegisteredLMs.Keys)
                {
                    // Only modules that verify named users and are tied to an operation are
                    // checked.
                    if (SessionData.RegisteredLMs[moduleName].Registration.UserVerification == UserVerificationType.NamedUser &&
                        SessionData.RegisteredLMs[moduleName].Registration.Operation != null)
                    {
                        Int32 GrantedPermissions = 0;

                        // Only newly added rows with both a user and an operation that equal this
                        // module's operation id are counted. Modified rows are ignored.
                        foreach (DSEffPermissions.EffPermRow Row in args.ChangesTable.Rows)
                        {
                            if (Row.RowState == DataRowState.Added &&
                                !Row.IsUserIdNull() &&
                                !Row.IsOperIdNull() &&
                                Row.OperId == SessionData.RegisteredLMs[moduleName].Registration.Operation.Id.IntId)
                                GrantedPermissions++;
                        }

                        // If no grant in this change touches the module's operation, its licence
                        // status doesn't matter.
                        if (GrantedPermissions > 0)
                        {
                            switch (SessionData.RegisteredLMs[moduleName].Registration.Status)
                            {
                                // Not-found, read-error and expired statuses each cancel the
                                // change with a message naming the operation's shortcut.
                                case LicenceEventType.LicenceNotFound:
                                    args.CancelEvent(String.Format("Licencja związana z uprawnieniem {0} nie została zdefiniwana. Nadawanie tego uprawnienia będzie mozliwe po wprowadzeniu licencji.",
                                        SessionData.RegisteredLMs[moduleName].Registration.Operation.Shortcut));
                                    return;

                                case LicenceEventType.FindingLicenceError:
                                    args.CancelEvent(String.Format("Odczyt licencji związanej z uprawnieniem {0} nie powiódł się. Nadawanie tego uprawnienia będzie mozliwe po naprawieniu licencji.",
                                        SessionData.RegisteredLMs[moduleName].Registration.Operation.Shortcut));
                                    return;

                                case LicenceEventType.ExpiredLicence:
                                    args.CancelEvent(String.Format("Licencja związana z uprawnieniem {0} wygasła. Nadawanie tego uprawnienia będzie mozliwe po aktualizacji licencji.",
                                        SessionData.RegisteredLMs[moduleName].Registration.Operation.Shortcut));
                                    return;

                                default:
                                    // Any other status still needs a licence object. Without one,
                                    // the change is cancelled.
                                    if (SessionData.RegisteredLMs[moduleName].Registration.Licence == null)
                                    {
                                        args.CancelEvent(String.Format("Licencja związana z uprawnieniem {0} nie jest okreslona. Nadawanie tego uprawnienia będzie mozliwe po naprawieniu licencji.",
                                            SessionData.RegisteredLMs[moduleName].Registration.Operation.Shortcut));
                                        return;
                                    }
                                    else
                                    {
                                        // A UsersLimit of zero or less disables both limit tests.
                                        // When the new grants are below the limit, the count of
                                        // users already granted the operation is added to them.
                                        if(GrantedPermissions < SessionData.RegisteredLMs[moduleName].Registration.Licence.UsersLimit &&
                                            SessionData.RegisteredLMs[moduleName].Registration.Licence.UsersLimit > 0)
                                        {
                                            Int32 DoubledCount = 0;

                                            SSD.EVRIVIKUtility.Verify(Users.FOPermissions.GrantedUsersCount(SessionData.RegisteredLMs[moduleName].Registration.Operation.Id,
                                                new TimeSpan(-1,0,0,0), out DoubledCount));

                                            GrantedPermissions += DoubledCount;
                                        }

                                        // Example: limit 5, with 2 new grants and 4 existing
                                        // users, gives 6 > 5, so the change is cancelled. With 6
                                        // new grants, the query is skipped and 6 > 5 cancels at
                                        // once.
                                        if (GrantedPermissions > SessionData.RegisteredLMs[moduleName].Registration.Licence.UsersLimit &&
                                            SessionData.RegisteredLMs[moduleName].Registration.Licence.UsersLimit > 0)
                                        {
                                            args.CancelEvent(String.Format("Próba przekroczenia limitu użytkowników dla licencji {0}",
                                                SessionData.RegisteredLMs[moduleName].Registration.Licence.LicenceNumber));
                                            return;
                                        }
                                    }
                                    // This module passes, so the loop goes on to check the
                                    // remaining registered modules.
                                    break;
                            }  
                        }
                    }
                }
        }
        /// <summary>
        /// Defines the SKey configuration entry with a random integer value, the hash code of a new
        /// Guid, in workstation-common scope. It saves the database configuration only if that
        /// succeeds, then writes the licence shadow.
        /// </summary>
        internal static SSD.IResult Create()
        {
            SSD.CResult res = new SSD.CResult(LResources.Create);

            try
            {
                res.Add(SSD.FConfig.DefineEntity(SKey, Guid.NewGuid().GetHashCode(), SSD.ConfigEntryScope.WorkstationCommon));

                if (res.Success)
                {
                    res.Add(DALFInitialization.SaveDatabaseConfig());
                }

                // Shadow creation runs whether or not the steps above reported errors, and its
                // result is merged into the same result.
                res.Check(_CreateLicencesShadow());

                return res;
            }
            catch (Exception cause)
            {
                res.Add(cause);
            }
            return res;
        }


        /// <summary>
        /// Moves licencing to new company data. It stores the new name, NIP and Guid, and if
        /// existing licences report a name/NIP mismatch, rebinds every licence to the new firm,
        /// saves them and re-verifies the registered modules. If the final result is unsuccessful,
        /// the finally block writes back the firm data read at the start.
        /// </summary>
        internal static SSD.IResult SynchronizeLicencesWithCompany(string companyName, string NIP, Guid companyGuid)
        {
            SSD.CResult res = new SSD.CResult("SynchronizeLicencesWithCompany");

            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                // The global registration lock is taken first and the per-module locks after it,
                // in the same order GetAllRegisteredLicences uses.
                lock (SessionData.RegisteredLicencesLockObject)
                {
                    string currentFirm = string.Empty;
                    string currentNIP = string.Empty;
                    Guid currentGuid = Guid.Empty;

                    // Records exactly which module objects were entered, so the finally block
                    // releases only those, even after an early return.
                    var monitors = new List<object>();

                    try
                    {
                        foreach (string moduleName in SessionData.RegisteredLMs.Keys)
                        {
                            if (SessionData.RegisteredLMs[moduleName] != null)
                            {
                                Monitor.Enter(SessionData.RegisteredLMs[moduleName]);
                                monitors.Add(SessionData.RegisteredLMs[moduleName]);
                            }
                        }

                        // Flags the session as synchronizing for the duration. The flag is cleared
                        // in finally on every exit path.
                        SessionData.SynchroWithCompany = true;

                        // The current firm data is kept in locals so the finally block can restore
                        // it if a later step fails.
                        if (!res.Check(FSecure.GetCurrentFirmData(out currentFirm, out currentNIP, out currentGuid)).Success)
                            return res;

                        if (!res.Check(FSecure.UpdateFirmData(companyName, NIP, companyGuid)).Success)
                            return res;

                        List<ILicence> lics = null;
                        // Uses Add instead of Check, so licence errors stay in the result and can
                        // be inspected for the mismatch type below.
                        res.Add(GetAllLicences(out lics));

                        // Mismatch errors are the signal that stored licences still carry the old
                        // firm data. Without them the licences are left untouched.
                        var errors = res.GetErrors(true, typeof(LicencingDifferentNameOrNIPException));

                        if (errors != null && errors.Length > 0)
                        {
                            // Once the mismatch errors are removed, any error still left is a real
                            // failure and ends the synchronization.
                            res.RemoveError(errors);
                            if (!res.Success) return res;

                            foreach (string moduleName in SessionData.RegisteredLMs.Keys)
                            {
                                // Registered modules drop their licence references because the
                                // licences are about to be rewritten.
                                if (SessionData.RegisteredLMs[moduleName] != null)
                                    SessionData.RegisteredLMs[moduleName].Registration.Licence = null;
                            }

                            foreach (ILicence lic in lics)
                            {
                                // Each licence is cast to CLicence for the FSecure update. The
                                // first failure returns, which triggers the rollback in finally.
                                if (res.Check(FSecure.UpdateLicenceFirm((CLicence)lic)).Error)
                                    return res;
                            }

                            // Saving inside this scope marks the save as part of company
                            // synchronization.
                            using (new InternalOperationScope(InternalOperationScope.SynchroLicencesWithCompany))
                            {
                                res.Add(SaveLicences(lics, null));
                            }

                            if (res)
                            {
                               // The background verifier is stopped around the re-verification of
                               // registered modules and then started again.
                               _ShutdownLicencesVerifierThread();
                               res.Check(_VerifyRegisteredModules(false));
                               _SpawnLicencesVerifierThread();
                            }
                        }                      
                    }
                    finally
                    {
                        SessionData.SynchroWithCompany = false;

                        // Monitors are exited before the rollback call, so the rollback runs
                        // without holding the module locks.
                        foreach (object obj in monitors)
                            Monitor.Exit(obj);


                        // On failure, the previous firm name, NIP and Guid captured earlier are
                        // written back.
                        if (!res.Success)
                            res.Check(FSecure.UpdateFirmData(currentFirm, currentNIP, currentGuid, true));
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        
        }

        /// <summary>
        /// Strips LicenceException errors from an existing result. A null result is ignored, and a
        /// result without such errors is left unchanged.
        /// </summary>
        public static void RemoveLicencesErrors(SSD.IResult res)
        {
           if(res == null)    
            return;

           Exception[] exceptions = res.GetErrors(true, typeof(LicenceException));

           if(exceptions != null && exceptions.Length > 0)
               res.RemoveError(exceptions);
        }

        /// <summary>
        /// Loads the licence whose row Guid equals id and fully decodes it. Guid.Empty is rejected
        /// by validation. When no row matches, lic stays null and the result is still successful.
        /// </summary>
        public static SSD.IResult GetLicence(Guid id, out ILicence lic)
        {
            lic = null;

            SSD.CResult res = SSD.EVRIVIKParamsValidator.Validate(LResources.GetLicence,
                new SSD.CParamValidator("id", id, Guid.Empty)
                );

            if (!res.Success) return res;
            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                var cache = new DSLicencing.LicencesDataTable();
                res.Add(_GetLicences(cache, new CCondition(cache.GuidColumn, id)));
                if (res.Success && cache.Count > 0)
                { 
                    res.Check(_MakeFromRow(cache[0], true, out lic));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Matches the number with a Like condition and decodes only the first row returned. If
        /// several rows match, the others are ignored.
        /// </summary>
        public static SSD.IResult GetLicence(string number, out ILicence lic)
        {
            lic = null;

            SSD.CResult res = SSD.EVRIVIKParamsValidator.Validate(LResources.GetLicence,
                new SSD.CParamValidator("number", number, !String.IsNullOrEmpty(number))
                );

            if (!res.Success) return res;
            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                var cache = new DSLicencing.LicencesDataTable();
                res.Add(_GetLicences(cache, new CCondition(cache.LicenceNumberColumn, SSD.SSOperationType.Like, number)));
                if (res.Success && cache.Count > 0)
                {
                    res.Check(_MakeFromRow(cache[0], true, out lic));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Returns the visible licences, fully decoded. If any row fails to decode, lics stays
        /// null, because the list is assigned only after the decode succeeds.
        /// </summary>
        public static SSD.IResult GetActiveLicences(out List<ILicence> lics)
        {
            lics = null;

            SSD.CResult res = new SSD.CResult(LResources.GetActiveLicences);
            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                var cache = new DSLicencing.LicencesDataTable();
                // "Active" is selected by the same Visible = true condition that
                // GetVisibleLicences uses.
                res.Add(_GetLicences(cache, new CCondition(cache.VisibleColumn, true)));
                if (res.Success)
                {
                    List<ILicence> tmp = new List<ILicence>();
                    res.Check(_DecodeLicences(cache, true, out tmp));
                    if (!res.Success) return res;
                    lics = new List<ILicence>();
                    foreach (ILicence lic in tmp)
                        lics.Add(lic);                        
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }
        /// <summary>
        /// Returns fully decoded licences whose Visible column is true. Unlike GetActiveLicences,
        /// lics still receives the decoded list when some rows fail, alongside the errors.
        /// </summary>
        public static SSD.IResult GetVisibleLicences(out List<ILicence> lics)
        {
            lics = null;

            SSD.CResult res = new SSD.CResult(LResources.GetVisibleLicences);
            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                var cache = new DSLicencing.LicencesDataTable();
                res.Add(_GetLicences(cache, new CCondition(cache.VisibleColumn, true)));
                if (res.Success)
                {
                    res.Check(_DecodeLicences(cache, true, out lics));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }
        /// <summary>
        /// Same as GetVisibleLicences but selects rows whose Visible column is false.
        /// </summary>
        public static SSD.IResult GetInvisibleLicences(out List<ILicence> lics)
        {
            lics = null;

            SSD.CResult res = new SSD.CResult(LResources.GetVisibleLicences);
            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                var cache = new DSLicencing.LicencesDataTable();
                res.Add(_GetLicences(cache, new CCondition(cache.VisibleColumn, false)));
                if (res.Success)
                {
                    res.Check(_DecodeLicences(cache, true, out lics));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }
        /// <summary>
        /// Sets theyAre when loading licence rows yields at least one row, using the _GetLicences
        /// overload that takes an integer.
        /// </summary>
        public static SSD.IResult ThereAreAnyLicences(out Boolean theyAre)
        {
            theyAre = false;

            SSD.CResult res = new SSD.CResult(LResources.ThereAreAnyLicences);
            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                var cache = new DSLicencing.LicencesDataTable();
                res.Add(_GetLicences(cache, 1));
                
                if (res.Success && cache != null)
                {
                    theyAre = cache.Count > 0;
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }
        /// <summary>
        /// Shortcut for GetAllLicences with full decoding.
        /// </summary>
        public static SSD.IResult GetAllLicences(out List<ILicence> lics)
        {
            return GetAllLicences(true, out lics);
        }
        /// <summary>
        /// Scans visible licences, decoding each in full, and stops at the first one that is
        /// activated, not on a hard key, and not expired. Rows that fail to decode add their errors
        /// to the result but don't stop the scan, so exists can be true alongside errors.
        /// </summary>
        public static SSD.IResult AnyActivatedLicenceExists(out bool exists)
        {
            exists = false;

            SSD.CResult res = new SSD.CResult("Odczyt wszystkich aktywowanych nie na kluczu licencji");
            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                DSLicencing.LicencesDataTable table = new DSLicencing.LicencesDataTable();

                if (res.Check(_GetLicences(table, new CCondition(table.VisibleColumn, true))).Error)
                    return res;

                SSD.IResult tmp = null;

                foreach (DSLicencing.LicencesRow row in table.Rows)
                {
                    ILicence lic = null;

                    tmp = _MakeFromRow(row, true, out lic);
                    if (tmp.Success)
                    {
                        exists = lic.Activated && !lic.HardKey && !lic.Expired;
                        // A licence that doesn't qualify resets exists to false and the scan
                        // continues with the next row.
                        if (exists == false) continue;

                        break;
                    }
                    else
                        res.Check(tmp);
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Loads every licence row and decodes each one. fullDecode false is the form used when the
        /// shadow hash is computed.
        /// </summary>
        public static SSD.IResult GetAllLicences(bool fullDecode, out List<ILicence> lics)
        {
            lics = null;

            SSD.CResult res = new SSD.CResult(LResources.GetAllLicences);
            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                var cache = new DSLicencing.LicencesDataTable();
                res.Add(_GetLicences(cache));
                if (res.Success)
                {
                    res.Check(_DecodeLicences(cache, fullDecode, out lics));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Collects a CLicence built from the licence held by each registered module. Modules that
        /// are null or have no licence are skipped, and lics starts empty rather than null.
        /// </summary>
        public static SSD.IResult GetAllRegisteredLicences(out List<ILicence> lics)
        {
            lics = new List<ILicence>();

            SSD.CResult res = new SSD.CResult("Odczyt wszystkich zarejestrowanych licencji");
            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                lock (SessionData.RegisteredLicencesLockObject)
                {
                    foreach (string moduleName in SessionData.RegisteredLMs.Keys)
                    {
                        if (SessionData.RegisteredLMs[moduleName] != null)
	                    {
                            // The per-module lock is taken inside the global lock, matching the
                            // order used by SynchronizeLicencesWithCompany.
                            lock (SessionData.RegisteredLMs[moduleName])
                            {
                                ILicence licence = SessionData.RegisteredLMs[moduleName].Registration.Licence;
                                if (licence != null)
                                    lics.Add(new CLicence(licence));
                            }
	                    }  
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Returns the activated licences whose numbers appear in licenceNumbers. A null or empty
        /// list returns an empty result right away. Otherwise the In condition loads the matching
        /// rows, and the Activated filter is applied in memory.
        /// </summary>
        public static SSD.IResult GetActivatedLicences(List<string> licenceNumbers, out List<ILicence> lics)
        {
            var res = new SSD.CResult("Odczyt aktywowanych licencji");
            lics = new List<ILicence>();

            if (licenceNumbers == null || licenceNumbers.Count == 0)
                return res;

            List<ILicence> found = null;

            var cache = new DSLicencing.LicencesDataTable();

            // A failed load or a null list leaves lics as the empty list created above.
            if (res.Check(GetLicences(true, new DAL.ICondition[] { new CCondition(cache.LicenceNumberColumn, SSD.SSOperationType.In, licenceNumbers) }, out found)).Error || found == null)      
                return res;
            
            lics.AddRange(found
                .Where(l => l.Activated)
                .Select(l => l)
                .ToArray()
            );

            return res;
        }

        /// <summary>
        /// Loads licence rows matching the given conditions and decodes them, with fullDecode
        /// choosing the decode depth passed to _MakeFromRow.
        /// </summary>
        public static SSD.IResult GetLicences(bool fullDecode, DAL.ICondition[] conditions, out List<ILicence> lics)
        {
            lics = null;

            SSD.CResult res = new SSD.CResult(LResources.GetAllLicences);

            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                var cache = new DSLicencing.LicencesDataTable();                
                res.Add(_GetLicences(cache, conditions));
                if (res.Success)
                {
                    res.Check(_DecodeLicences(cache, fullDecode, out lics));
                }
            }
            catch (Exception cause)
            {
                res.Add(cause);
            }
            return res;
        }

        /// <summary>
        /// Turns the filter items into DAL conditions, loads the matching licences, and then
        /// applies any "Activated" filter in memory on the decoded objects.
        /// </summary>
        public static SSD.IResult GetLicences(bool fullDecode, SSD.FilterItems filters, out List<ILicence> lics)
        {
            lics = null;

            SSD.CResult res = new SSD.CResult(LResources.GetAllLicences);

            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                var cnds = new List<DAL.ICondition>();
                var rslt = new List<DAL.IResultColumn>();

                var table = new DSLicencing.LicencesDataTable();

                rslt.Add(new CResultColumn(table.VisibleColumn));
                rslt.Add(new CResultColumn(table.LicenceNumberColumn));
                rslt.Add(new CResultColumn(table.HardKeyColumn));

                // The Visible, LicenceNumber and HardKey columns are passed with the filters, and
                // AppendFilterItems fills cnds from them.
                DAL.DALMaker.AppendFilterItems(filters, rslt, cnds);

                if (res.Check(GetLicences(true, cnds.ToArray(), out lics)).Error)
                    return res;

                // Without an "Activated" filter item, the loaded list is returned as is.
                if (filters.Any(f => f.Name == "Activated") == false)
                    return res;

                var fItem = filters.Find(f => f.Name == "Activated");

                if (fItem.Value != null)
                {
                    // The in-memory filter applies only when the item has an operator other than
                    // None and a bool value. Otherwise every loaded licence is kept.
                    if (fItem.Operator != SSD.SSOperationType.None)
                    {
                        if (fItem.Value is bool)
                        {
                            bool activated = (bool)fItem.Value;

                            // NotEqual inverts the wanted value. For example, Value false with
                            // NotEqual keeps only activated licences.
                            if (fItem.Operator == SSD.SSOperationType.NotEqual)
                                activated = !activated;

                            lics.RemoveAll(l => l.Activated != activated);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }
        /// <summary>
        /// Decodes every row in order and appends whatever _MakeFromRow produced, even for rows
        /// that failed. The list therefore has one entry per row in row order, and the errors are
        /// collected in the result.
        /// </summary>
        private static SSD.IResult _DecodeLicences(DSLicencing.LicencesDataTable table, bool fullDecode, out List<ILicence> lics)
        {
            SSD.CResult res = new SSD.CResult(LResources._DecodeLicences);
            lics = new List<ILicence>();

            foreach (DSLicencing.LicencesRow row in table)
            {
                ILicence lic = null;
                res.Check(_MakeFromRow(row, fullDecode, out lic));
                lics.Add(lic);
            }

            return res;
        }
    }
}
