/*
 * Stores named objects in the ConfigData table as binary-serialized blobs and lets callers read,
 * save or delete them by name. The static constructor subscribes to session opening, and each
 * opened session then hooks entity registration so that the DSConfigData dataset is registered
 * through the default registration. LoadData queries by name and deserializes the first matching
 * row. SaveData serializes the object into a new row and sends it with a save command. RemoveData
 * sends a delete command filtered by name inside a transaction scope.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL.Validation;

namespace Lorvomex.Common.DAL {
    /// <summary>
    /// Zapis/odczyt informacji z bazy danych firmy w tabenie ConfigData, wyjętej z bazy
    /// table DAL
    /// </summary>
    public static class FConfigDB {
        /// <summary>
        /// Empty on purpose: calling it makes the runtime run the static constructor, which
        /// installs the session handler.
        /// </summary>
        public static void StaticConstruct () {
        }

        static FConfigDB () {
            FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
        }

        private static void FCommonServer_SessionOpened (object sender, SessionArgs e) {
            // A handler is added here each time a session opens, so registration of DSConfigData
            // is tied to sessions, not to class load.
            DALFRegistration.RegisterEntitiesEvent += new DALFRegistration.RegisterEntitiesEventHandler(DALFRegistration_RegisterEntitiesEvent);
        }

        private static IResult DALFRegistration_RegisterEntitiesEvent (DALFRegistration.RegisterEntitiesEventArgs e) {
            return DALFRegistration.RegisterEntitiesDefault(new DSConfigData());
        }

        /// <summary>
        /// Czyta informacje z tabeli ConfigData w bazie danych
        /// </summary>
        /// <param name="name">Nazwa informacji do odczytania</param>
        /// <param name="data">Obiekt z danymi</param>
        /// <returns>Rezultat operacji</returns>
        public static IResult LoadData<T> (string name, out T data)
            where T : class
        {
            CResult result = EVRIVIKParamsValidator.Validate("LoadData", new CParamValidator("name", name));
            // Assigned before validation so the out parameter is set on every return path; it
            // stays null unless deserialization succeeds.
            data = null;
            if (!result) {
                return result;
            }
            try {
                DSConfigData.ConfigDataDataTable dtConfigData = new DSConfigData.ConfigDataDataTable();
                // The empty typed table supplies the schema and the Name column for the condition,
                // and the command fills it with matching rows.
                if (!result.Check(DALFExec.ExecuteCmd(new CDALRequest(dtConfigData, new CCondition(dtConfigData.NameColumn, name))))) {
                    return result;
                }
                // A missing entry is not an error: the result is returned unchanged and data stays
                // null.
                if (dtConfigData.Count <= 0) {
                    return result;
                }
                // If several rows share the name, only the first one returned is used.
                DSConfigData.ConfigDataRow configDataRow = dtConfigData[0];
                using (MemoryStream memStream = new MemoryStream(configDataRow.BinaryData)) {
                    memStream.Seek(0, SeekOrigin.Begin);
                    IFormatter formatter;
                    result.CheckAndVerify(FFormatter.GetBinaryFormatter(out formatter, true, false));
                    // The as cast yields null rather than throwing when the stored object is not a
                    // T.
                    data = formatter.Deserialize(memStream) as T;
                }
            }
            catch (Exception e) {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Zapisuje informację w tabeli ConfigData w bazie danych
        /// </summary>
        /// <param name="name">Nazwa informacji</param>
        /// <param name="data">Obiekt z danymi do zapisania do tabeli</param>
        /// <param name="insert">True jeżeli informacja nowa, False jeżeli istniejąca i edytowana</param>
        /// <returns>Rezultat operacji</returns>
        public static IResult SaveData (string name, object data, bool insert) {
            CResult result = EVRIVIKParamsValidator.Validate("SaveData",
                new CParamValidator("name", name),
                new CParamValidator("data", data)
            );
            try {
                DSConfigData.ConfigDataDataTable dtConfigData = new DSConfigData.ConfigDataDataTable();
                DSConfigData.ConfigDataRow configDataRow = dtConfigData.NewConfigDataRow();
                // A fresh Guid is assigned even when insert is false.
                configDataRow.Guid = Guid.NewGuid();
                configDataRow.Name = name;
                IFormatter formatter;
                result.Check(FFormatter.GetBinaryFormatter(out formatter));
                // Success reflects both parameter validation and formatter lookup, so nothing is
                // serialized or saved if either failed.
                if (result.Success) {
                    using (MemoryStream memStream = new MemoryStream()) {
                        formatter.Serialize(memStream, data);
                        configDataRow.BinaryData = memStream.ToArray();
                    }
                    dtConfigData.AddConfigDataRow(configDataRow);
                    if (!insert) {
                        // AcceptChanges turns the Added row into Unchanged, and SetModified then
                        // marks it Modified, so the save command treats it as an update of an
                        // existing entry instead of an insert.
                        configDataRow.AcceptChanges();
                        configDataRow.SetModified();
                    }
                    result.Add(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", dtConfigData)));
                }
            }
            catch (Exception e) {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Usuwa informację z tabeli ConfigData w bazie danych
        /// </summary>
        /// <param name="name">Nazwa informacji do usunięcia</param>
        /// <returns>Rezultat operacji</returns>
        public static IResult RemoveData (string name) {
            CResult result = EVRIVIKParamsValidator.Validate("Usunięcie informacji z konfiguracji", new CParamValidator("name", name));
            try {
                using (TransScope scope = new TransScope(System.Transactions.TransactionScopeOption.Required)) {
                    DSConfigData.ConfigDataDataTable dtConfigData = new DSConfigData.ConfigDataDataTable();
                    // The table only provides the schema and Name column; the condition limits the
                    // delete to entries with this name.
                    CDALRequest request = new CDALRequest("EVRIVIKReservedCommandDelete", dtConfigData, new ICondition[] { new CCondition(dtConfigData.NameColumn, name) });
                    result.AddAndVerify(DALFExec.ExecuteCmd(request));
                    // Complete is skipped when an exception is thrown, so the scope is disposed
                    // without being completed.
                    scope.Complete();
                }
            }
            catch (Exception e) {
                result.Add(e);
            }
            return result;
        }
    }
}
