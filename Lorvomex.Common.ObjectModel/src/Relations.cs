/*
 * Exposes relation types and element relations to COM callers by wrapping calls to FRelations in
 * one fixed envelope. The envelope switches FCommonServer to the session id captured at
 * construction, runs the backend call, and switches back to the previous session in a finally
 * block. Each method turns the outcome into an HResult: S_SESSION_CHANGE when the switch yields no
 * previous session, S_ERROR when the IResult reports an error, S_ERROR_INTERNAL when an exception
 * is caught, and S_OK otherwise. Error results are stored in LastError. Returned data is wrapped
 * in SComRelationType or SComElementRelation snapshots or copied into arrays before it is handed
 * out.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.StructTree.Struct;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// Obslługa relacji
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("LorvomexCOM.Relations.20.0")]
    [ComVisible(true)]
    public class Relations : SCOMPublicObject, IRelations 
    {
       #region Private Fileds
        /// <summary>
        /// Session id this object works in; each call makes it current for the call's duration. It
        /// is fixed at construction, so one instance keeps targeting the same session for its whole
        /// lifetime.
        /// </summary>
        private String sessionId;
	    #endregion	//Private Fileds	

        #region Constructor

         /// <summary>
         /// Internal, so instances are only created inside this assembly, for example by
         /// StructTree.Relations, which passes its own session id.
         /// </summary>
         internal Relations(String sessionId)
        {
            this.sessionId = sessionId;
        }

        #endregion //Constructor


        #region IRelations Members


        /// <summary>
        /// tworzy nowy typ relacji
        /// </summary>
        /// <param name="relType">Nowy typ relacji</param>
        /// <returns>status</returns>
        public HResult NewRelationType(out ISComRelationType relType)
        {

            // Holds the IResult of the backend call. The finally block inspects it to decide
            // whether to set LastError, so it stays null until a call actually produces a result.
            IResult result = null;
            // Receives the session that was current before the switch. The finally block restores
            // it only when it is non-empty, so if the switch itself throws, oldsid is still empty
            // and no switch back is attempted.
            string oldsid = "";
            // The out parameter is cleared first so that every early return, including
            // S_SESSION_CHANGE and the exception path, leaves the caller holding null.
            relType = null;



            try
            {
                // SwitchSession makes sessionId current and returns the previously current
                // session. For example, with session A active and sessionId set to B, it returns
                // A, and the finally block later calls SwitchSession(A) to restore it.
                oldsid = FCommonServer.SwitchSession(sessionId);
                // A null or empty previous session id is treated as a failed switch. Returning
                // here still runs the finally block, but because oldsid is empty there, no switch
                // back happens.
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                IRelationType outrelType = null;

                // An error result from NewRelationType maps to S_ERROR with relType left null.
                result = FRelations.NewRelationType(out outrelType);

                if (result.Error)
                    return HResult.S_ERROR;
                else
                    relType = new SComRelationType(outrelType);

            }
            catch (Exception e)
            {
                // The exception is wrapped in a CResult tagged with the method name, so the
                // finally block can store it in LastError when that result reports an error.
                result = new CResult("NewRelationType",e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // LastError is only overwritten on failure; a successful call leaves in place
                // whatever an earlier failing call stored.
                if (result != null && result.Error)
                    LastError = result;

                // Runs on every exit path, including the returns inside try and catch, so the
                // caller's session is restored after S_ERROR, S_ERROR_INTERNAL and S_OK alike.
                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }
            // Reached only when FRelations reported success and the SComRelationType wrapper was
            // built.
            return HResult.S_OK;
        }

        /// <summary>
        /// tworzy nowy typ relacji
        /// </summary>        
        /// <param name="name">Nazwa typu relacji</param>
        /// <param name="description">opis typu relacji</param>
        /// <param name="outRelationType">Nowy typ relacji</param>
        /// <returns>status</returns>
        public HResult CreateTypeRelation(string name, string description, out ISComRelationType outRelationType)
        {
            outRelationType = null;
            IResult result = null;
            string oldsid = String.Empty;

            try
            {

                // Same session envelope as NewRelationType: switch in, stop with S_SESSION_CHANGE
                // on an empty previous id, switch back in finally.
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                IRelationType relType;
                // Creation takes two backend calls. NewRelationType supplies a blank type, which
                // is filled with the name and description and then persisted with Save. Only the
                // Save result is kept in result, so the Save result alone decides S_ERROR and
                // LastError.
                if (FRelations.NewRelationType(out relType).Success)
                {
                    relType.Name = name;
                    relType.Description = description;
                    result = FRelations.Save(relType);

                }

                if (result.Error)
                    return HResult.S_ERROR;
                else
                    outRelationType = new SComRelationType(relType);
            }
            catch (Exception e)
            {
                result = new CResult("CreateTypeRelation", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }

            return HResult.S_OK;
        }
        /// <summary>
        /// Pobiera typ po nazwie
        /// </summary>
        /// <param name="name">Nazwa typu relacji</param>
        /// <param name="outRelationType">Typ relacji</param>
        /// <returns>status</returns>
        public HResult GetTypeRelation(string name, out ISComRelationType outRelationType )
        {

            outRelationType = null;
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                IRelationType relType = null;
                // Lookup is by name; the overload below does the same by IIdentifier. Both pass
                // whatever FRelations returns straight into SComRelationType.
                result = FRelations.GetTypeRelation(name, out relType);

                if (result.Error)
                    return HResult.S_ERROR;
                else
                    outRelationType = new SComRelationType(relType);
            }
            catch (Exception e)
            {
                result = new CResult("GetTypeRelation", e );
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }
            return HResult.S_OK;
        }
        /// <summary>
        /// Pobiera typ po identyfikatorze
        /// </summary>
        /// <param name="idTypu">Identyfikator typu relacji</param>
        /// <param name="outRelationType">Typ relacji</param>
        /// <returns>status</returns>
        public HResult GetTypeRelation(IIdentifier idTypu, out ISComRelationType outRelationType)
        {

            outRelationType = null;
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                IRelationType relType = null;
                // Same flow as the name overload, keyed by identifier instead of name.
                result = FRelations.GetTypeRelation(idTypu, out relType);

                if (result.Error)
                    return HResult.S_ERROR;
                else
                    outRelationType = new SComRelationType(relType);
            }
            catch (Exception e)
            {
                result = new CResult("GetTypeRelation", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }
            return HResult.S_OK;
        }
        /// <summary>
        /// Edytuje istniejący typ relacji
        /// </summary>
        /// <param name="idTypu">Identyfikator tyu relacji</param>
        /// <param name="name">Nazwa typu relacji</param>
        /// <param name="description">Opis typu relacji</param>
        /// <param name="outRelationType">Zmodyfikowany typ relacji</param>
        /// <returns>status</returns>
        public HResult ModifyTypeRelation(IIdentifier idTypu, string name, string description, out ISComRelationType outRelationType)
        {

            outRelationType = null;
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                // The existing type is not loaded first. A fresh CRelationType is built from the
                // id, name and description passed in, and Save receives only these values, so the
                // caller supplies the full set of values to store.
                IRelationType relType = new CRelationType(name, description, idTypu);
                result = FRelations.Save(relType);

                if (result.Error)
                    return HResult.S_ERROR;
                else
                    outRelationType = new SComRelationType(relType);
            }
            catch (Exception e)
            {
                result = new CResult("ModifyTypeRelation", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Usuwa istniejący typ relacji
        /// </summary>
        /// <param name="idRelationType">Identyfikator typu relacji</param>
        /// <returns>status</returns>
        public HResult DeleteTypeRelation(IIdentifier idRelationType)
        {
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

               
                // There is no out value here, so success and failure reach the caller only through
                // the HResult and LastError.
                result = FRelations.DeleteTypeRelation(idRelationType);

                if (result.Error)
                    return HResult.S_ERROR;
                
            }
            catch (Exception e)
            {
                result = new CResult("DeleteTypeRelation", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Tworzy nową relację danego typu
        /// </summary>
        /// <param name="element1">Pierwszy element</param>
        /// <param name="element2">Drugi element</param>
        /// <param name="relationTyp">Typ relacji</param>
        /// <param name="dataOd">Począta relacji</param>
        /// <param name="dataDo">Koniec relacji</param>
        /// <param name="outRelation">Nowa relacja</param>
        /// <returns>status</returns>
        public HResult CreateRelation(IIdentifier element1, IIdentifier element2, IIdentifier relationTyp, DateTime dataOd, DateTime dataDo, out ISComElementRelation outRelation)
        {

            outRelation = null;
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                // The relation is built locally from the two element ids, the type id and the
                // range dataOd to dataDo, then persisted in a single Save call. Its own Id is not
                // assigned here.
                CElementRelations relation = new CElementRelations();
                relation.ElementId1 = element1;
                relation.ElementId2 = element2;
                relation.RelationTypeId = relationTyp;
                relation.DataOd = dataOd;
                relation.DataDo = dataDo;
                

                result = FRelations.Save(relation);

                if (result.Error)
                    return HResult.S_ERROR;
                else
                    outRelation = new SComElementRelation(relation);

            }
            catch (Exception e)
            {
                result = new CResult("CreateRelation", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }

            return HResult.S_OK;
        
        }
        /// <summary>
        /// Tworzy nową relację danego typu
        /// </summary>
        /// <param name="element1">Pierwszy element</param>
        /// <param name="element2">Drugi element</param>
        /// <param name="relationTyp">Typ relacji</param>
        /// <param name="outRelation">Nowa relacja</param>
        /// <returns>status</returns>
        public HResult CreateRelation(IIdentifier element1, IIdentifier element2, IIdentifier relationTyp, out ISComElementRelation outRelation)
        {
            outRelation = null;
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                // Same as the overload above, except that DataOd and DataDo are not assigned. The
                // relation keeps whatever dates a new CElementRelations holds.
                CElementRelations relation = new CElementRelations();
                relation.ElementId1 = element1;
                relation.ElementId2 = element2;
                relation.RelationTypeId = relationTyp;
                

                result = FRelations.Save(relation);

                if (result.Error)
                    return HResult.S_ERROR;
                else
                    outRelation = new SComElementRelation(relation);

            }
            catch (Exception e)
            {
                result = new CResult("CreateRelation", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
                
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Usuwa relację po identyfikatorze relacji
        /// </summary>
        /// <param name="idRelation">Identyfikator relacji</param>
        /// <returns>status</returns>
        public HResult DeleteRelationByRelationId(IIdentifier idRelation)
        {
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                // Deletes one relation by the relation's own identifier, unlike
                // DeleteRelationByElement below, which passes an element identifier.
                result = FRelations.DeleteRelationByRelationId(idRelation);

                if (result.Error)
                    return HResult.S_ERROR;
                
            }
            catch (Exception e)
            {
                result = new CResult("DeleteRelationByRelationId", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }

            return HResult.S_OK;
        }
        /// <summary>
        /// Usuwa pierwszą lub drugą relację danego elementu
        /// </summary>
        /// <param name="elementId">Identyfikator elementu</param>
        /// <returns>status</returns>
        public HResult DeleteRelationByElement(IIdentifier elementId)
        {
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                // FRelations.DeleteRelationByElement decides which relations of elementId are
                // removed; this method only forwards the id inside the session envelope.
                result = FRelations.DeleteRelationByElement(elementId);

                if (result.Error)
                    return HResult.S_ERROR;
                
            }
            catch (Exception e)
            {
                result = new CResult("DeleteRelationByElement", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }

            return HResult.S_OK;
        }

        /// <summary>
        /// Zwraca relacje danego elementu i danego typu
        /// </summary>
        /// <param name="elementId">Identyfikator elementu</param>
        /// <param name="idType">Typ relacji</param>
        /// <param name="outRelations">Tablica relacji</param>
        /// <returns>status</returns>
        public HResult GetRelationsByElementAndType(IIdentifier elementId, IIdentifier idType, out ISComElementRelation[] outRelations)
        {
            outRelations = null;
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

               List<IElementRelations> relations = null;

               // Filters by element and by relation type. The sibling methods below call other
               // GetRelation overloads that drop the type filter or add a date.
               result = FRelations.GetRelation(elementId, idType, out relations);

               if (result.Error)
                   return HResult.S_ERROR;

               // Relies on FRelations filling relations whenever it reports no error. The array
               // matches the list in size and order: three relations give three
               // SComElementRelation snapshots, and an empty list gives an empty array with S_OK.
               outRelations = new ISComElementRelation[relations.Count];

               for (int i = 0; i < relations.Count; i++)
                   outRelations[i] = new SComElementRelation(relations[i]);
                   
            }
            catch (Exception e)
            {
                result = new CResult("GetRelationsByElementAndType", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Zwraca relację dla danego elementu
        /// </summary>
        /// <param name="elementId">Identyfikator elementu</param>
        /// <param name="outRelations">Tablica relacji</param>
        /// <returns>status</returns>
        public HResult GetRelationsByElement(IIdentifier elementId, out ISComElementRelation[] outRelations)
        {
            outRelations = null;
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                List<IElementRelations> relations = null;

                // Same as the query above but without a type filter.
                result = FRelations.GetRelation(elementId, out relations);

                if (result.Error)
                    return HResult.S_ERROR;

                // Each IElementRelations is wrapped rather than passed through, so the caller
                // receives getter-only snapshots taken at this moment.
                outRelations = new ISComElementRelation[relations.Count];

                for (int i = 0; i < relations.Count; i++)
                    outRelations[i] = new SComElementRelation(relations[i]);

            }
            catch (Exception e)
            {
                result = new CResult("GetRelationsByElement", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }
            return HResult.S_OK;
        }


        /// <summary>
        /// Zwraca elementy, które będą w relacji dla danego elementu i typu relacji
        /// </summary>
        /// <param name="elementId">Identyfikator elementu</param>
        /// <param name="idType">Typ relacji</param>
        /// <param name="outElements">Elementy w relacji</param>
        /// <returns>status</returns>
        public HResult GetElementsInRelationType(IIdentifier elementId, IIdentifier idType, out IElement[] outElements)
        {
            outElements = null;
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                IList<IElement> els = null;

                // Returns elements instead of relation records, taken from
                // FRelations.GetElementRelation for elementId and idType.
                result = FRelations.GetElementRelation(elementId, idType, out els);

                if (result.Error)
                    return HResult.S_ERROR;

                // The IElement references from the list are copied into the array as they are,
                // without a wrapper, unlike the relation queries, which wrap each item.
                outElements = new IElement[els.Count];

                for (int i = 0; i < els.Count; i++)
                    outElements[i] = els[i];

            }
            catch (Exception e)
            {
                result = new CResult("GetElementsInRelationType", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Zwraca elementy, które będą w relacji dla danego typu relacji
        /// </summary>
        /// <param name="idType">Typ relacji</param>
        /// <param name="outElements">Elementy w relacji</param>
        /// <returns>status</returns>
        public HResult GetElementsByRelationType(IIdentifier idType, out IElement[] outElements)
        {
            outElements = null;
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                IList<IElement> els = null;

                // Only the relation type filters here; no element id is passed.
                result = FRelations.GetElementRelation(idType, out els);

                if (result.Error)
                    return HResult.S_ERROR;

                // An empty list yields a zero-length array and S_OK, not an error.
                outElements = new IElement[els.Count];

                for (int i = 0; i < els.Count; i++)
                    outElements[i] = els[i];

            }
            catch (Exception e)
            {
                result = new CResult("GetElementsByRelationType", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Zwraca wszystkie relacje danego elementu i typu relacji na dany dzień
        /// </summary>
        /// <param name="elementId">Identyfikator elementu</param>
        /// <param name="idType">Identyfiaktor typu relacji</param>
        /// <param name="date">Data relacji</param>
        /// <param name="outRelations">Tablica relacji</param>
        /// <returns>stutus</returns>
        public HResult GetRelationsByElementAndTypeAndDate(IIdentifier elementId, IIdentifier idType, DateTime date, out ISComElementRelation[] outRelations)
        {

            outRelations = null;
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                List<IElementRelations> relations = null;

                // The date is passed through to FRelations, which decides how it is matched
                // against each relation's DataOd and DataDo.
                result = FRelations.GetRelation(elementId, idType, date, out relations);

                if (result.Error)
                    return HResult.S_ERROR;

                // Same conversion as the undated query: one SComElementRelation per list entry, in
                // list order.
                outRelations = new ISComElementRelation[relations.Count];

                for (int i = 0; i < relations.Count; i++)
                    outRelations[i] = new SComElementRelation(relations[i]);

            }
            catch (Exception e)
            {
                result = new CResult("GetRelationsByElementAndTypeAndDate", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Zwraca wszystkie relacje danego elementu na dany dzień
        /// </summary>
        /// <param name="elementId">Identyfikator elementu</param>
        /// <param name="date">Data relacji</param>
        /// <param name="outRelations">Tablica relacji</param>
        /// <returns>status</returns>
        public HResult GetRelationsByElementAndDate(IIdentifier elementId, DateTime date, out ISComElementRelation[] outRelations)
        {
            outRelations = null;
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                List<IElementRelations> relations = null;

                // Date filter without a type filter.
                result = FRelations.GetRelation(elementId, date, out relations);

                if (result.Error)
                    return HResult.S_ERROR;

                outRelations = new ISComElementRelation[relations.Count];

                for (int i = 0; i < relations.Count; i++)
                    outRelations[i] = new SComElementRelation(relations[i]);

            }
            catch (Exception e)
            {
                result = new CResult("GetRelationsByElementAndDate", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Zwraca elementy, które będa w relacji dla danego elementu, typu relacji i daty
        /// </summary>
        /// <param name="elementId">Identyfikator elementu</param>
        /// <param name="idType">Identyfikator typu relacji</param>
        /// <param name="date">Data</param>
        /// <param name="outElements">Elementy w relacji</param>
        /// <returns>status</returns>
        public HResult GetElementsInRelationTypeAndDate(IIdentifier elementId, IIdentifier idType, DateTime date, out IElement[] outElements)
        {

            outElements = null;
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                IList<IElement> els = null;

                // Date-filtered variant of GetElementsInRelationType; the list is copied into the
                // array entry by entry below.
                result = FRelations.GetElementRelation(elementId, idType, date, out els);

                if (result.Error)
                    return HResult.S_ERROR;

                outElements = new IElement[els.Count];

                for (int i = 0; i < els.Count; i++)
                    outElements[i] = els[i];

            }
            catch (Exception e)
            {
                result = new CResult("GetElementsInRelationTypeAndDate", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Zwraca elementy, ktore będa w relacji dla danego typu relacji i daty
        /// </summary>
        /// <param name="idType">Typ relacji</param>
        /// <param name="date">Data</param>
        /// <param name="outElements">Elementy w relacji</param>
        /// <returns>status</returns>
        public HResult GetElementsByRelationTypeAndDate(IIdentifier idType, DateTime date, out IElement[] outElements)
        {
            outElements = null;
            IResult result = null;
            string oldsid = String.Empty;
            try
            {
                oldsid = FCommonServer.SwitchSession(sessionId);
                if (oldsid == null || oldsid == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                IList<IElement> els = null;

                // Filters by relation type and date, with no element id.
                result = FRelations.GetElementRelation(idType, date, out els);

                if (result.Error)
                    return HResult.S_ERROR;

                outElements = new IElement[els.Count];

                for (int i = 0; i < els.Count; i++)
                    outElements[i] = els[i];

            }
            catch (Exception e)
            {
                result = new CResult("GetElementsByRelationTypeAndDate", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (result != null && result.Error)
                    LastError = result;

                if (oldsid != null && oldsid != String.Empty)
                    oldsid = FCommonServer.SwitchSession(oldsid);
            }
            // As in every method here, the finally block has already switched the session back by
            // the time the caller sees S_OK.
            return HResult.S_OK;
        }
        #endregion


    }

}
