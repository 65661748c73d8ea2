/*
 * Exposes business-structure operations to COM clients: creating, reading, saving and deleting
 * structures, managing their relations and starting points, and listing their elements. Each
 * method switches the shared server to the session id given at construction, calls FStructures,
 * converts the data-layer result into COM-visible objects or identifier arrays, and maps the
 * IResult to an HResult. In finally, a result that reports Error is stored in LastError and the
 * previous session is switched back in. Because of that, the early S_ERROR returns inside try
 * still record the error and restore the session. A null or empty previous session ends any call
 * with S_SESSION_CHANGE before data access.
 */
using Lorvomex.Common.Defs;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// Operacje na słownikach struktury biznesowej.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    // XPRReviewed: klasa widziana w aplikacji klienckiej
    [ProgId("LorvomexCOM.Structures.20.0")]
    public class Structures : SCOMPublicObject, IStructures
    {
        /// <summary>
        /// Session every method switches into; written once in the constructor and only read
        /// afterwards.
        /// </summary>
        private string sessionId;

        internal Structures(string sessionId)
        {
            this.sessionId = sessionId;
        }

        public HResult NewStructure(out ISComStructure Structure)
        {
            IResult result = null;
            string prevsession = "";
            Structure = null;
            try
            {
                // Nothing can be restored when the previous session is null or empty. The method
                // returns S_SESSION_CHANGE, and since result is still null and prevsession empty,
                // finally neither sets LastError nor switches sessions.
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                IStructure struc = null;
                result = FStructures.NewStructure(out struc);
                // This method tests Success, while the other methods in this class test Error.
                if (!result.Success)
                {
                    return HResult.S_ERROR;
                }
                // The new structure is wrapped even when struc is null; in that case the caller
                // gets an SComStructure holding an empty identifier and empty strings.
                Structure = new SComStructure(struc);
            }
            catch (Exception ex) { result = new CResult("NewStructure", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                // Runs for every exit path, including the catch, whose CResult is stored here when
                // it reports Error, and the early returns inside try.
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }
        /// <summary>
        /// The attribute message directs callers to a Save method taking a structure;
        /// ModifyStructure below goes through FStructures.Save in that way.
        /// </summary>
        [Obsolete("Używaj metody Save(IStructure structure)")]
        [ObsoleteFrom("11.0.0.0")]
        public HResult AddStructure(string name, string description, out ISComStructure structure)
        {
            structure = null;
            IResult result = null;
            string prevsession = string.Empty;
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                IIdentifier id = null;
                result = FStructures.AddStructure(name, description, out id);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
                // The returned object is assembled from the arguments plus the identifier
                // FStructures produced, without reading the stored structure back, so it shows
                // exactly the name and description passed in.
                structure = new SComStructure(new CStructure(name, description, id));
            }
            catch (Exception ex) { result = new CResult("AddStructure", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult GetStructureById(IIdentifier id, out ISComStructure Structure)
        {
            Structure = null;
            IResult result = null;
            string prevsession = string.Empty;
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                IStructure structure = null;
                result = FStructures.GetStructure(id, out structure);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
                // When there is no error but the lookup yields a null structure, the method still
                // returns S_OK with an SComStructure holding empty values, so callers cannot
                // detect a missing structure by a null out value.
                Structure = new SComStructure(structure);
            }
            catch (Exception ex) { result = new CResult("GetStructureById", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult GetStructureByName(string name, out ISComStructure Structure)
        {
            Structure = null;
            IResult result = null;
            string prevsession = string.Empty;
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                IStructure structure = null;
                result = FStructures.GetStructure(name, out structure);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
                // Same as GetStructureById: no error but no structure gives S_OK and an
                // empty-valued SComStructure rather than null.
                Structure = new SComStructure(structure);
            }
            catch (Exception ex) { result = new CResult("GetStructureByName", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult GetAllStructures(out ISComStructure[] structures)
        {
            // Stays null on every return other than S_OK.
            structures = null;
            IResult result = null;
            string prevsession = string.Empty;
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                List<IStructure> structsList;
                result = FStructures.GetStructures(out structsList);
                // A null list is treated as failure as well. When result.Error is false in that
                // case, LastError is not updated, so the caller sees S_ERROR without a new error
                // record.
                if (result.Error || structsList == null)
                {
                    return HResult.S_ERROR;
                }
                structures = new ISComStructure[structsList.Count];
                for (int i = 0; i < structsList.Count; i++)
                {
                    // Each item passes through CStructure before being wrapped, and the array
                    // keeps the list's order and length.
                    structures[i] = new SComStructure(new CStructure(structsList[i]));
                }
            }
            catch (Exception ex) { result = new CResult("GetAllStructures", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult ModifyStructure(IIdentifier id, string name, string description)
        {
            IResult result = null;
            string prevsession = string.Empty;
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                IStructure structure;
                // A blank structure from NewStructure carries the save: its id, name and
                // description are overwritten with the arguments and the object is handed to Save.
                // The result of NewStructure is not kept; only the result of Save is checked
                // below.
                FStructures.NewStructure(out structure);
                if (structure != null)
                {
                    structure.Id = id;
                    structure.Name = name;
                    structure.Description = description;
                    // Properties other than id, name and description keep whatever values
                    // NewStructure gave the blank object when it reaches Save.
                    result = FStructures.Save(structure);
                }
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
            }
            catch (Exception ex) { result = new CResult("ModifyStructure", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult DeleteStructure(IIdentifier structureId)
        {
            IResult result = null;
            string prevsession = string.Empty;
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // The identifier goes to FStructures.Delete as given, and the caller learns the
                // outcome only through the HResult and LastError.
                result = FStructures.Delete(structureId);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
            }
            catch (Exception ex) { result = new CResult("DeleteStructure", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult AddRelation(IIdentifier structureId, IIdentifier relationId)
        {
            IResult result = null;
            string prevsession = string.Empty;
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // This and the relation and starting point methods below return only an HResult,
                // so the details of a failure are available to the client only through LastError.
                result = FStructures.AddRelation(structureId, relationId);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
            }
            catch (Exception ex) { result = new CResult("AddRelation", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult GetRelations(IIdentifier structureId, out ISComElementRelation[] structureRelations)
        {
            structureRelations = null;
            IResult result = null;
            string prevsession = string.Empty;
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                DataSetStruct.ElementRelationsDataTable dataTable = null;
                result = FStructures.GetRelations(structureId, out dataTable);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
                // Reached only without error, so the table is used as returned. The array gets one
                // entry per row, each row wrapped first in CElementRelations and then in
                // SComElementRelation.
                structureRelations = new ISComElementRelation[dataTable.Count];
                for (int i = 0; i < dataTable.Count; i++)
                {
                    structureRelations[i] = new SComElementRelation(new CElementRelations(dataTable[i]));
                }
            }
            catch (Exception ex) { result = new CResult("GetRelations", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult RemoveRelation(IIdentifier structureId, IIdentifier relationId)
        {
            IResult result = null;
            string prevsession = string.Empty;
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                result = FStructures.RemoveRelation(structureId, relationId);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
            }
            catch (Exception ex) { result = new CResult("RemoveRelation", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult RemoveAllRelations(IIdentifier structureId)
        {
            IResult result = null;
            string prevsession = string.Empty;
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // Only the structure id is passed, unlike RemoveRelation, which also takes a
                // relation id.
                result = FStructures.RemoveAllRelations(structureId);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
            }
            catch (Exception ex) { result = new CResult("RemoveAllRelations", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult GetElements(IIdentifier structureId, out IIdentifier[] elements)
        {
            elements = null;
            IResult result = null;
            string prevsession = string.Empty;
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                DataSetStruct.ElementsDataTable elementsDataTable = null;
                result = FStructures.GetElements(structureId, out elementsDataTable);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
                // Each row yields an identifier built from its ElementId and Guid columns, so a
                // table of three rows gives a three-element array in row order.
                elements = new IIdentifier[elementsDataTable.Count];
                for (int i = 0; i < elementsDataTable.Count; i++)
                {
                    elements[i] = new CIdentifier(elementsDataTable[i].ElementId, elementsDataTable[i].Guid);
                }
            }
            catch (Exception ex) { result = new CResult("GetElements", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult GetAllStartingPoints(IIdentifier structureId, out IIdentifier[] elements)
        {
            elements = null;
            IResult result = null;
            string prevsession = string.Empty;
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                DataSetStruct.ElementsDataTable elementsDataTable = null;
                result = FStructures.GetAllStartingPoints(structureId, out elementsDataTable);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
                // Same row-to-identifier conversion as GetElements, applied to the table
                // FStructures.GetAllStartingPoints fills.
                elements = new IIdentifier[elementsDataTable.Count];
                for (int i = 0; i < elementsDataTable.Count; i++)
                {
                    elements[i] = new CIdentifier(elementsDataTable[i].ElementId, elementsDataTable[i].Guid);
                }
            }
            catch (Exception ex) { result = new CResult("GetAllStartingPoints", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult AddStartingPoint(IIdentifier structureId, IIdentifier elementId, string name)
        {
            IResult result = null;
            string prevsession = string.Empty;
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                // The name travels to FStructures together with both ids; ModifyStartingPoint
                // takes the same three arguments, while RemoveStartingPoint takes only the two
                // ids.
                result = FStructures.AddStartingPoint(structureId, elementId, name);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
            }
            catch (Exception ex) { result = new CResult("AddStartingPoint", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult RemoveStartingPoint(IIdentifier structureId, IIdentifier elementId)
        {
            IResult result = null;
            string prevsession = string.Empty;
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                result = FStructures.RemoveStartingPoint(structureId, elementId);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
            }
            catch (Exception ex) { result = new CResult("RemoveStartingPoint", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult ModifyStartingPoint(IIdentifier structureId, IIdentifier elementId, string name)
        {
            IResult result = null;
            string prevsession = string.Empty;
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                result = FStructures.ModifyStartingPoint(structureId, elementId, name);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
            }
            catch (Exception ex) { result = new CResult("ModifyStartingPoint", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }
    }
}
