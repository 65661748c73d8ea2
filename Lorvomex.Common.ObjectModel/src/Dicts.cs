/*
 * Dicts is a COM-visible facade that lets clients read, create, change and remove dictionaries,
 * their elements, element kinds and the extended attributes of elements, all on behalf of one
 * stored session. Every public method uses the same frame. It switches the calling thread to the
 * stored session through FCommonServer.SwitchSession, calls the static FDicts, FElements or
 * FElementKind services, turns their IResult into an HResult status, and hands data back through
 * out parameters. A finally block then copies a failing IResult into the inherited LastError and
 * switches the thread back to the session it held before the call. Apart from the session id and
 * LastError, nothing is kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.StructTree;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Users;
using Lorvomex.Common.Application;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// AutoDual makes COM generate a dual class interface covering the public members, so clients
    /// can bind to them early or through IDispatch. ProgId sets the registry name under which COM
    /// clients find the class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true), ProgId("LorvomexCOM.Dicts.20.0")]
    public class Dicts : SCOMPublicObject, IDicts
    {
        /// <summary>
        /// This is the session every method switches the calling thread into before it touches
        /// FDicts, FElements or FElementKind. It is set once in the constructor and never
        /// reassigned, so one Dicts object always works against one session.
        /// </summary>
        private String sessionId;

        /// <summary>
        /// The constructor is internal, so instances come from code inside this assembly or its
        /// friend assemblies rather than from direct construction by outside callers. The id is
        /// stored without any check.
        /// </summary>
        internal Dicts(String sessionId)
        {
            this.sessionId = sessionId;
        }

        #region IDicts Members

        /// <summary>
        /// Returns every dictionary as a CDict array. If SwitchSession reports a null or empty
        /// previous session, the method returns S_SESSION_CHANGE before any data access, and no
        /// switch back happens. Example: if GetDicts yields four dicts, the loop fills a four-item
        /// list and allDicts gets length 4.
        /// </summary>
        public HResult GetAllDictsByInstance(out Lorvomex.Common.StructTree.Struct.CDict[] allDicts)
        {
            // allDicts is only ever assigned a non-null array, so on any non-OK status callers
            // still get an empty array with length 0 rather than null.
            allDicts = new Lorvomex.Common.StructTree.Struct.CDict[] { };
            // dr holds the latest IResult from the service layer. It stays null until GetDicts
            // returns, which is why the finally block tests for null before reading Error.
            IResult dr = null;
            // This receives the session the thread held before the switch, and finally switches
            // back only when it is non-empty. Starting it as an empty string means that if
            // SwitchSession itself throws, finally skips the switch back. Example: if the thread
            // was on session A, SwitchSession(sessionId) returns A and finally calls
            // SwitchSession(A).
            String oldSessionId = "";
            // de is declared outside try so that finally can dispose the enumerable even when
            // enumeration throws partway through.
            DREnumerable<CDict> de = null;
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldSessionId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%getting all the dicts
                dr = FDicts.GetDicts(out de);

                // An error result returns S_ERROR before any enumeration. Because Error is set,
                // finally stores dr in LastError. Warnings alone do not stop the method.
                if (dr.Error)
                    return HResult.S_ERROR;

                //%iterating through the dicts
                List<CDict> dicts = new List<CDict>();
                // The enumerable is read once and copied into a list, so the array handed out is
                // built entirely before the enumerable is disposed.
                using (de)
                {
                    // The array keeps the order in which GetDicts enumerates the dicts.
                    foreach (CDict d in de)
                    {
                        dicts.Add(d);
                    }
                }
                // The array is assigned only after the whole enumeration has finished. A failure
                // midway therefore leaves allDicts as the empty array, not a partly filled one.
                allDicts = dicts.ToArray();
            }
            catch (Exception e)
            {
                // The exception is wrapped in a CResult tagged with the method name. The caller
                // sees only S_ERROR_INTERNAL, and the details reach LastError in finally if that
                // CResult reports Error.
                dr = new CResult("GetAllDictsByInstance", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // This guards the case where GetDicts threw or returned before assigning de.
                if (de != null)
                    de.Dispose();

                // LastError is overwritten only by failing results. After an S_OK call it still
                // holds whatever error an earlier call recorded.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            // This is reached only when the try block ran to the end without an early return.
            return HResult.S_OK;
        }

        /// <summary>
        /// Runs the same query and copy as GetAllDictsByInstance, but the resulting CDict array is
        /// handed out typed as the non-generic IEnumerable.
        /// </summary>
        public HResult GetAllDictsCollection(out IEnumerable allDicts)
        {
            // An empty CDict array also serves as an empty IEnumerable, so a failed call still
            // yields something a caller can iterate, with zero items.
            allDicts = new Lorvomex.Common.StructTree.Struct.CDict[] { };
            IResult dr = null;
            String oldSessionId = "";
            // This enumerable is kept outside try for the same reason as in GetAllDictsByInstance:
            // so that finally can dispose it on every path.
            DREnumerable<CDict> de = null;
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldSessionId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%getting all the dicts
                dr = FDicts.GetDicts(out de);

                // Only dr.Error fails the call here. A result that carries only warnings still
                // goes on to enumerate and can end in S_OK.
                if (dr.Error)
                    return HResult.S_ERROR;

                //%iterating through the dicts
                List<CDict> dicts = new List<CDict>();
                using (de)
                {
                    foreach (CDict d in de)
                    {
                        dicts.Add(d);
                    }
                }
                // Assigning only at the end keeps allDicts empty if copying fails midway.
                allDicts = dicts.ToArray();
            }
            catch (Exception e)
            {
                // The exception text ends up in LastError only through the finally block; the
                // status returned is S_ERROR_INTERNAL.
                dr = new CResult("GetAllDictsCollection", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // The enumerable stays null when GetDicts never assigned it, for example when the
                // session switch returned early.
                if (de != null)
                    de.Dispose();

                // A successful call leaves LastError as it was, so callers should read LastError
                // only after a non-OK status.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            // S_OK here means that every dict from GetDicts was copied into allDicts.
            return HResult.S_OK;
        }

        /// <summary>
        /// Returns only identifiers: each dict's Id is wrapped in a new CIdentifier. Example: three
        /// dicts with ids X, Y and Z give a three-element IIdentifier array in the order X, Y, Z.
        /// </summary>
        public HResult GetAllDictsById(out IIdentifier[] allDictsIds)
        {
            // The empty array is the value callers see on every non-OK status.
            allDictsIds = new IIdentifier[] { };
            // dr stays null on the session-change path, so that path never writes LastError.
            IResult dr = null;
            // The empty start value stops finally from switching back if the first SwitchSession
            // call throws.
            String oldSessionId = "";
            try
            {
                // The switch must come first so that GetDicts runs under sessionId and not under
                // whatever session the calling thread had.
                oldSessionId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%getting all dicts
                DREnumerable<CDict> de;
                // de is local to the try block, so finally cannot reach it. Its only disposal is
                // the explicit Dispose call after the list copy.
                dr = FDicts.GetDicts(out de);

                // On Error the method returns before the list copy and before that Dispose call.
                if (dr.Error)
                    return HResult.S_ERROR;

                //%converting the enumerable to a list
                List<CDict> dicts = new List<CDict>(de);
                // The list constructor has already enumerated every dict, so the enumerable can be
                // released before the conversion runs.
                de.Dispose();

                //%converts each dict into an identifier
                Converter<CDict, IIdentifier> c = delegate(CDict d)
                {
                    // Each raw Id value is wrapped in a fresh CIdentifier, which is what the
                    // IIdentifier array holds.
                    return new CIdentifier(d.Id);
                };

                // ConvertAll applies the delegate to each dict in order and produces a
                // List<IIdentifier> of the same length, which is then copied into an array.
                allDictsIds = dicts.ConvertAll<IIdentifier>(c).ToArray();
            }
            catch (Exception e)
            {
                // Errors thrown by GetDicts, by the list copy or by a CIdentifier constructor all
                // end here as S_ERROR_INTERNAL.
                dr = new CResult("GetAllDictsById", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // The finally block runs after each return statement in try or catch, so every
                // exit path records a failing result and restores the session.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            // S_OK means allDictsIds holds one identifier per dict.
            return HResult.S_OK;
        }

        /// <summary>
        /// Loads one element by identifier and wraps it in a CElement. An ObjectNotFoundWarning
        /// fails the call just as a hard error does. If the result carries the warning but Error is
        /// false, LastError keeps its previous value.
        /// </summary>
        public HResult GetElementById(IIdentifier elemId, out CElement element)
        {
            // element stays null on every non-OK status.
            element = null;
            IResult dr = null;
            // oldId plays the same role here as oldSessionId in the methods above: it holds the
            // session to switch back to.
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%getting the element with id 'elemId'
                IElement el;
                // FElements.GetElement fills el and reports problems through dr instead of
                // throwing for a missing element.
                dr = FElements.GetElement(elemId, out el);

                // Besides a hard error, an ObjectNotFoundWarning in the result also fails the
                // call, so S_OK implies that no such warning was reported.
                if (dr.Error || dr.HasWarnings(true, typeof(ObjectNotFoundWarning)))
                    return HResult.S_ERROR;

                // If el comes back null with no error and no not-found warning, the method still
                // returns S_OK with element null, so callers should check the out value as well as
                // the status.
                if (el != null)
                    element = new CElement(el);
            }
            catch (Exception e)
            {
                // A null elemId or any exception from FElements ends here as S_ERROR_INTERNAL.
                dr = new CResult("GetElementById", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // A not-found result that is only a warning does not set Error, so nothing is
                // written to LastError in that case.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }
            // Reached only when the lookup succeeded with no error and no not-found warning.
            return HResult.S_OK;
        }

        /// <summary>
        /// Performs exactly the same steps as GetElementById. The two differ only in the method
        /// name recorded in the CResult when an exception is caught.
        /// </summary>
        public HResult GetElement(IIdentifier elemId, out CElement element)
        {
            // element stays null unless the lookup succeeded and returned a non-null element.
            element = null;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%getting the element with id 'elemId'
                IElement el;
                // This is the same FElements.GetElement call that GetElementById uses, with the
                // same identifier semantics.
                dr = FElements.GetElement(elemId, out el);

                // ObjectNotFoundWarning maps to S_ERROR here too.
                if (dr.Error || dr.HasWarnings(true, typeof(ObjectNotFoundWarning)))
                    return HResult.S_ERROR;

                // A CElement wrapper is built from the IElement, so callers always receive the
                // concrete COM-visible class.
                if (el != null)
                    element = new CElement(el);
            }
            catch (Exception e)
            {
                // The CResult is tagged "GetElement", which lets LastError distinguish this method
                // from GetElementById.
                dr = new CResult("GetElement", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // Only results whose Error flag is set replace LastError.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK can still come with element null if the service returned no element and no
            // warning.
            return HResult.S_OK;
        }

        /// <summary>
        /// Looks up one dictionary by identifier through FDicts.GetDict and returns a CDict built
        /// from the IDict. A DictNotFoundWarning counts as failure just as a hard error does.
        /// </summary>
        public HResult GetDictById(IIdentifier dictId, out CDict dict)
        {
            // dict stays null on every non-OK status.
            dict = null;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%getting the dict with id 'dictId'
                IDict d;
                // d is written by FDicts.GetDict, and dr carries any error or not-found warning
                // from that lookup.
                dr = FDicts.GetDict(dictId, out d);

                // This checks DictNotFoundWarning, not the ObjectNotFoundWarning used for
                // elements.
                if (dr.Error || dr.HasWarnings(true, typeof(DictNotFoundWarning)))
                    return HResult.S_ERROR;

                // The IDict is wrapped in a new CDict, so the caller gets the concrete COM-visible
                // type.
                if (d != null)
                    dict = new CDict(d);
            }
            catch (Exception e)
            {
                // This CResult is tagged "GetDict" rather than with this method's name, so
                // LastError from this method appears under that label.
                dr = new CResult("GetDict", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // A not-found warning without Error leaves LastError unchanged.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }
            
            // S_OK means there was no error and no DictNotFoundWarning.
            return HResult.S_OK;
        }

        /// <summary>
        /// Same lookup as GetDictById, keyed by the dictionary's shortcut string instead of its
        /// identifier.
        /// </summary>
        public HResult GetDictByShort(String shortcut, out CDict dict)
        {
            // dict is null unless the shortcut resolved to a dictionary.
            dict = null;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%getting the dict by it's shortcut
                //%exceptions: - FDicts::GetDictByShortcut
                IDict d;
                // The shortcut is passed to FDicts.GetDictByShortcut unchecked. Any exception that
                // call throws lands in the catch below as S_ERROR_INTERNAL.
                dr = FDicts.GetDictByShortcut(shortcut, out d);

                // An unknown shortcut surfaces as DictNotFoundWarning and is returned as S_ERROR.
                if (dr.Error || dr.HasWarnings(true, typeof(DictNotFoundWarning)))
                    return HResult.S_ERROR;

                // A CDict is built only when the service actually returned an IDict.
                if (d != null)
                    dict = new CDict(d);
            }
            catch (Exception e)
            {
                // The tag "GetDictByShortcut" names the service operation rather than this method.
                dr = new CResult("GetDictByShortcut", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            return HResult.S_OK;
        }

        /// <summary>
        /// Reports whether a dictionary exists, passing dictId.GuidId to FDicts.DictionaryExists. A
        /// null dictId therefore throws inside try and returns S_ERROR_INTERNAL. exist starts
        /// false, so a session change or an exception before the lookup leaves it false; false
        /// alone does not tell "absent" apart from "not checked".
        /// </summary>
        public HResult DictExistById(IIdentifier dictId, out Boolean exist)
        {
            exist = false;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%checking the existance of the Dict
                dr = FDicts.DictionaryExists(dictId.GuidId, out exist);

                // No not-found warning is checked here; the answer is carried by exist alone. Only
                // Error fails the call.
                if (dr.Error)
                    return HResult.S_ERROR;
            }
            catch (Exception e)
            {
                // Exceptions, including the one from a null dictId, become S_ERROR_INTERNAL.
                dr = new CResult("DictExistById", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // Only a failing dr is recorded; an S_OK answer of "does not exist" leaves
                // LastError alone.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means exist holds the service's answer.
            return HResult.S_OK;
        }

        /// <summary>
        /// Same existence check keyed by shortcut, using the string overload of
        /// FDicts.DictionaryExists.
        /// </summary>
        public HResult DictExistByShortcut(String shortcut, out Boolean exist)
        {
            // false is the value on early return paths, such as a session change or an exception.
            exist = false;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //checking the existance of the Dict
                dr = FDicts.DictionaryExists(shortcut, out exist);

                // As in DictExistById, only Error fails the call, and absence is reported through
                // exist with S_OK.
                if (dr.Error)
                    return HResult.S_ERROR;
            }
            catch (Exception e)
            {
                // A failure in the string overload ends here.
                dr = new CResult("DictExistByShortcut", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // A successful lookup, whichever way it answers, does not touch LastError.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // Callers must check for S_OK before trusting exist.
            return HResult.S_OK;
        }

        /// <summary>
        /// Checks whether an element kind exists. Unlike DictExistById, it passes the IIdentifier
        /// object itself to FElementKind.ElementKindExists rather than a GuidId.
        /// </summary>
        public HResult ElementKindExistById(IIdentifier ekId, out Boolean exist)
        {
            // The default false survives any path that returns before the service call.
            exist = false;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%checking the existance of the ElementKind
                dr = FElementKind.ElementKindExists(ekId, out exist);

                // Only Error fails the call; absence is expressed by exist.
                if (dr.Error)
                    return HResult.S_ERROR;
            }
            catch (Exception e)
            {
                // Exceptions from FElementKind become S_ERROR_INTERNAL.
                dr = new CResult("ElementKindExistById", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK here means the existence answer in exist is valid.
            return HResult.S_OK;
        }

        /// <summary>
        /// Derives the answer differently: the service returns the identifier of a matching element
        /// kind, and exist becomes true only when that identifier is non-null. Example: a shortcut
        /// with a match gives a non-null id and exist = true; no match gives null, and exist stays
        /// false with S_OK.
        /// </summary>
        public HResult ElementKindExistByShortcut(String shortcut, out Boolean exist)
        {
            exist = false;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%cheking if the ElementKind's Id is null and let it exist
                IIdentifier nIErr;
                // nIErr receives the matching element kind's identifier, or null when nothing
                // matched.
                dr = FElementKind.ElementKindExists(shortcut, out nIErr);

                // On Error the method returns before nIErr is read, so exist stays false.
                if (dr.Error)
                    return HResult.S_ERROR;

                // The identifier itself is not returned; only its presence is turned into the
                // boolean.
                if (nIErr != null)
                    exist = true;
            }
            catch (Exception e)
            {
                // A thrown exception leaves exist false and returns S_ERROR_INTERNAL.
                dr = new CResult("ElementKindExistByShortcut", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // A shortcut with no match is not an error here, so LastError is untouched.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // Reached with exist true or false, depending only on whether an identifier came back.
            return HResult.S_OK;
        }

        /// <summary>
        /// Resolves a shortcut to a dictionary identifier without building a CDict. dictid is
        /// written directly by FDicts.GetDictIdByShortcut, so on a not-found warning the out value
        /// is whatever that call left in it, even though the status is S_ERROR.
        /// </summary>
        public HResult GetDictIdByShort(String shortcut, out IIdentifier dictid)
        {
            // null is the value for a session change or an exception raised before the service
            // call.
            dictid = null;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%getting the id of the dict
                dr = FDicts.GetDictIdByShortcut(shortcut, out dictid);

                // DictNotFoundWarning maps an unknown shortcut to S_ERROR.
                if (dr.Error || dr.HasWarnings(true, typeof(DictNotFoundWarning)))
                    return HResult.S_ERROR;
            }
            catch (Exception e)
            {
                // The tag names the FDicts operation rather than this method.
                dr = new CResult("GetDictIdByShortcut", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // A warning-only failure does not reach LastError.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means dictid holds the identifier from the service.
            return HResult.S_OK;
        }

        /// <summary>
        /// Finds an element kind by shortcut and returns it wrapped in a CElementKind.
        /// ElementKindNotFoundWarning fails the call.
        /// </summary>
        public HResult GetElementKindByShort(String shortcut, out CElementKind elementkind)
        {
            // elementkind stays null on every non-OK status.
            elementkind = null;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%getting the ElementKind with that shortcut
                IElementKind ek;
                // ek is filled by FElementKind and may be null.
                dr = FElementKind.GetElementKindByShortcut(shortcut, out ek);

                // Element kinds use their own not-found warning type, ElementKindNotFoundWarning.
                if (dr.Error || dr.HasWarnings(true, typeof(ElementKindNotFoundWarning)))
                    return HResult.S_ERROR;

                // The wrapper is built only when ek is non-null, so S_OK with a null result is
                // possible if no warning was raised.
                if (ek != null)
                    elementkind = new CElementKind(ek);
            }
            catch (Exception e)
            {
                // Exceptions become S_ERROR_INTERNAL with this tag in the CResult.
                dr = new CResult("GetElementKindByShortcut", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // Only an Error result updates LastError.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means no error and no ElementKindNotFoundWarning.
            return HResult.S_OK;
        }

        /// <summary>
        /// Returns only the identifier of the element kind with the given shortcut. ekid is written
        /// by the service call itself, so a not-found warning can come back with whatever that call
        /// put into ekid.
        /// </summary>
        public HResult GetElementKindIdByShort(String shortcut, out IIdentifier ekid)
        {
            // null is the value on paths that return before the service call.
            ekid = null;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%getting the ElementKind with that shortcut
                dr = FElementKind.GetElementKindIdByShortcut(shortcut, out ekid);

                // The not-found warning fails the call even when Error is false.
                if (dr.Error || dr.HasWarnings(true, typeof(ElementKindNotFoundWarning)))
                    return HResult.S_ERROR;
            }
            catch (Exception e)
            {
                // The CResult is tagged with the string shown, which is what LastError reports for
                // this method.
                dr = new CResult("GetElemetKindIdByShortcut", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // The session restore below runs whether the lookup succeeded or not.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means ekid came from a lookup without error or not-found warning.
            return HResult.S_OK;
        }

        /// <summary>
        /// Loads an element kind by identifier and wraps it in a CElementKind, following the same
        /// rules as GetElementKindByShort.
        /// </summary>
        public HResult GetElementKind(IIdentifier elemKindId, out CElementKind elementKind)
        {
            // elementKind stays null on failure.
            elementKind = null;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%getting the ElementKind
                IElementKind ek;
                // The identifier is passed through unchanged to FElementKind.GetElementKind.
                dr = FElementKind.GetElementKind(elemKindId, out ek);

                // A missing element kind is reported through ElementKindNotFoundWarning and mapped
                // to S_ERROR.
                if (dr.Error || dr.HasWarnings(true, typeof(ElementKindNotFoundWarning)))
                    return HResult.S_ERROR;

                // A null ek without a warning yields S_OK with a null result.
                if (ek != null)
                    elementKind = new CElementKind(ek);
            }
            catch (Exception e)
            {
                // Any exception during lookup or wrapping ends here.
                dr = new CResult("GetElementKind", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // Reached after a successful lookup.
            return HResult.S_OK;
        }
        
        /// <summary>
        /// Lists the identifiers of every element in one dictionary. Unlike GetAllDictsById, it
        /// enumerates inside a using block and adds each element's Id as it is, with no new
        /// CIdentifier wrapper.
        /// </summary>
        public HResult GetAllElementsById(IIdentifier dictId, out IIdentifier[] elementsIds)
        {
            // Callers get this empty array on any failure.
            elementsIds = new IIdentifier[] { };
            IResult dr = null;
            String oldId = "";
            try
            {
                // The session switch must precede GetElements so that the element query runs under
                // sessionId.
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%getting all elements from a speciffic Dict
                DREnumerable<CElement> de;
                // This uses the two-argument GetElements overload keyed by the dictionary
                // identifier.
                dr = FElements.GetElements(dictId, out de);

                // Only Error stops the method; warnings do not.
                if (dr.Error)
                    return HResult.S_ERROR;

                //%getting each element into the list
                List<IIdentifier> elements = new List<IIdentifier>();
                // The using block disposes the enumerable when the loop finishes or throws.
                // Because de is local to try, finally has no dispose step of its own here.
                using (de)
                {
                    foreach (CElement e in de)
                    {
                        // Only the Id of each element is kept; the element objects are discarded
                        // after the loop.
                        elements.Add(e.Id);
                    }
                }
                // If the enumeration yields nothing, elementsIds is an empty array and the status
                // is S_OK.
                elementsIds = elements.ToArray();
            }
            catch (Exception e)
            {
                // An exception thrown by the enumerator also lands here, after the using block has
                // disposed it.
                dr = new CResult("GetAllElementsById", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // Only an Error result replaces LastError.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means elementsIds has one entry per enumerated element.
            return HResult.S_OK;
        }

        /// <summary>
        /// Takes the dictionary as an object but reads only its Id. A null dict throws inside try
        /// and returns S_ERROR_INTERNAL.
        /// </summary>
        public HResult GetAllElementsByInstance(Lorvomex.Common.StructTree.Struct.CDict dict, 
                                                    out Lorvomex.Common.StructTree.Struct.CElement[] elements)
        {
            // This empty CElement array is the result for every non-OK status.
            elements = new Lorvomex.Common.StructTree.Struct.CElement[] { };
            IResult dr = null;
            String oldId = "";
            try
            {
                // The switch runs before dict.Id is read, so even a null dict triggers the switch
                // and the later restore.
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;
    
                //%getting all the elements of the Dict
                DREnumerable<CElement> de;
                // This is the same two-argument GetElements call as in GetAllElementsById, but
                // here the full CElement objects are kept.
                dr = FElements.GetElements(dict.Id, out de);

                // An Error result returns S_ERROR with the enumerable never iterated.
                if (dr.Error)
                    return HResult.S_ERROR;

                //%getting each element to the list
                List<CElement> elementsList = new List<CElement>();           
                // The enumerable is disposed as soon as the copy loop ends.
                using (de)
                {
                    foreach (CElement e in de)
                    {
                        // Elements are added in enumeration order.
                        elementsList.Add(e);
                    }
                }
                // The array replaces the empty default only after a complete enumeration.
                elements = elementsList.ToArray();
            }
            catch (Exception e)
            {
                // The exception is wrapped for LastError and reported as S_ERROR_INTERNAL.
                dr = new CResult("GetAllElementsByInstance", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means elements holds every element that was enumerated.
            return HResult.S_OK;
        }

        /// <summary>
        /// Differs from GetAllElementsByInstance in two ways: the array is returned as a
        /// non-generic IEnumerable, and the three-argument GetElements overload is called with
        /// false. What that flag selects is decided inside FElements.
        /// </summary>
        public HResult GetAllElementsCollection(Lorvomex.Common.StructTree.Struct.CDict dict, 
                                                        out IEnumerable elements)
        {
            // An empty CElement array is the enumerable callers receive on failure.
            elements = new Lorvomex.Common.StructTree.Struct.CElement[] { };
            IResult dr = null;
            String oldId = "";
            try
            {
                // This switch is undone in finally only when it returned a non-empty previous
                // session.
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%getting all the elements of the Dict
                DREnumerable<CElement> de;
                // The extra false argument is the only call difference from
                // GetAllElementsByInstance.
                dr = FElements.GetElements(dict.Id, false, out de);

                // Warnings do not stop enumeration; only Error does.
                if (dr.Error)
                    return HResult.S_ERROR;

                //%getting each element to the list
                List<CElement> elementsList = new List<CElement>();
                // The enumerable's lifetime ends with this block.
                using (de)
                {
                    foreach (CElement e in de)
                    {
                        elementsList.Add(e);
                    }
                }
                // The IEnumerable handed out is a plain CElement array.
                elements = elementsList.ToArray();
            }
            catch (Exception e)
            {
                // A null dict and any enumeration failure both arrive here.
                dr = new CResult("GetAllElementsCollection", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            return HResult.S_OK;
        }

        /// <summary>
        /// Returns every element kind as a CElementKind array typed as IEnumerable, with no
        /// dictionary filter.
        /// </summary>
        public HResult GetAllElementKindCollection(out IEnumerable elementKinds)
        {
            // On failure, callers iterate zero items.
            elementKinds = new Lorvomex.Common.StructTree.Struct.CElementKind[] { };
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;
   
                //%getting all ElementKind
                DREnumerable<CElementKind> de;
                // GetAllElementKinds takes no key and enumerates all element kinds.
                dr = FElementKind.GetAllElementKinds(out de);

                // An Error result returns before enumeration.
                if (dr.Error)
                    return HResult.S_ERROR;

                //%getting each ElementKind to the list
                List<CElementKind> elementsList = new List<CElementKind>();
                // The enumerable is disposed once the loop completes or throws.
                using (de)
                {
                    foreach (CElementKind e in de)
                    {
                        elementsList.Add(e);
                    }
                }
                // The assignment happens only after every element kind has been copied.
                elementKinds = elementsList.ToArray();
            }
            catch (Exception e)
            {
                // Failures inside enumeration are reported as S_ERROR_INTERNAL.
                dr = new CResult("GetAllElementKindCollection", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // A successful enumeration leaves LastError unchanged.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means elementKinds holds every kind the service enumerated.
            return HResult.S_OK;
        }

        /// <summary>
        /// Builds a dictionary in memory from the arguments, saves it with FDicts.SaveDict, and
        /// returns that same object cast to CDict.
        /// </summary>
        public HResult AddDictByInstance(String shortcut, String name, String owner,
                                            Boolean hasAccount, Boolean changesLogged, out CDict dict)
        {
            // dict stays null unless SaveDict succeeds.
            dict = null;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%creating a new dict
                IDict d = new CDict(shortcut, name, owner);
                // Both flags are set on the object before saving, so they are stored in the same
                // SaveDict call.
                d.ChangesLogged = changesLogged;
                d.HasAccount = hasAccount;

                // SaveDict receives the new object directly. Any state it sets on d is visible
                // through the returned dict.
                dr = FDicts.SaveDict(d);
                // After a failed save, dict stays null and the unsaved object is dropped.
                if (dr.Error)
                    return HResult.S_ERROR;

                // d was created as a CDict, so the cast returns the same instance that SaveDict
                // received.
                dict = (CDict)d;
            }
            catch (Exception e)
            {
                // Exceptions from the CDict constructor or from SaveDict end here.
                dr = new CResult("AddDictByInstance", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // A failed save's result is what LastError receives.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means the dictionary was saved and dict refers to it.
            return HResult.S_OK;
        }

        /// <summary>
        /// Creates and saves a dictionary exactly as AddDictByInstance does, but hands back only
        /// its identifier.
        /// </summary>
        public HResult AddDictById(String shortcut, String name, String owner,
                                    Boolean hasAccount, Boolean changesLogged, out IIdentifier dictId)
        {
            // CIdentifier.Empty, not null, is the failure value here, so a null check on dictId
            // cannot detect failure; the HResult must be checked.
            dictId = CIdentifier.Empty;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%creating a new dict
                IDict d = new CDict(shortcut, name, owner);
                // Flags are applied before the single save call.
                d.ChangesLogged = changesLogged;
                d.HasAccount = hasAccount;

                // The Id used below is read from d after this save.
                dr = FDicts.SaveDict(d);
                // On a failed save, dictId keeps CIdentifier.Empty.
                if (dr.Error)
                    return HResult.S_ERROR;

                // d.Id is read only after a successful save and wrapped in a new CIdentifier.
                dictId = new CIdentifier(d.Id);
            }
            catch (Exception e)
            {
                // An exception leaves dictId as CIdentifier.Empty.
                dr = new CResult("AddDictById", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means dictId was built from the saved dictionary.
            return HResult.S_OK;
        }

        /// <summary>
        /// Creates an element in dictionary dictId with an empty extended-attribute array, saves
        /// it, and returns a new CElement wrapper around the saved object.
        /// </summary>
        public HResult AddElemByInstance(IIdentifier dictId, String shortcut, String title, Boolean active,
                        String accountNo, String description, out Lorvomex.Common.StructTree.Struct.CElement elem)
        {
            // elem stays null unless the save succeeds.
            elem = null;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%creating a new element
                IElement e = new CElement(shortcut, title, active, accountNo,
                                description, new IExAttribute[] { }, dictId);

                //saving the element
                dr = FElements.SaveElement(e);
                // After a failed save, the in-memory element is discarded and elem stays null.
                if (dr.Error)
                    return HResult.S_ERROR;

                //returning the element
                elem = new CElement(e);
            }
            catch (Exception e)
            {
                // Constructor and save exceptions end here as S_ERROR_INTERNAL.
                dr = new CResult("AddElemByInstance", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // The SaveElement result goes to LastError when it carries Error.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means the element was saved and wrapped.
            return HResult.S_OK;
        }

        /// <summary>
        /// Adds an extended attribute to the caller's element object and then saves the whole
        /// element. elem is changed in place before SaveElement runs, so the caller's object keeps
        /// the new attribute even if the save reports an error.
        /// </summary>
        public HResult AddAttributeToElement(Lorvomex.Common.StructTree.Struct.CElement elem,
                                                String name, String title, String value, Boolean accessflag)
        {
            // dr stays null when AddExtendedAttribute returns false, so that failure returns
            // S_ERROR without touching LastError.
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%adding the extended attribute to the element
                if (elem.AddExtendedAttribute(name, title, value, accessflag))
                {
                    //%saving the extended attribute change to the element
                    dr = FElements.SaveElement(elem);
                    // An Error result from the save is returned as S_ERROR and recorded in
                    // LastError.
                    if (dr.Error)
                        return HResult.S_ERROR;
                }
                else
                    return HResult.S_ERROR;
            }
            catch (Exception e)
            {
                // A null elem throws at AddExtendedAttribute and ends here.
                dr = new CResult("AddAttributeToElement", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // Only a failed save, not a refused AddExtendedAttribute, reaches LastError.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means the attribute was added and the element was saved.
            return HResult.S_OK;
        }

        /// <summary>
        /// Removes a named extended attribute from the caller's object and saves the element. When
        /// RemoveExtendedAttribute returns false, nothing is saved, and S_ERROR comes back with
        /// LastError unchanged.
        /// </summary>
        public HResult RemoveAttributeFromElement(Lorvomex.Common.StructTree.Struct.CElement elem, String name)
        {
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%remove the attribute from element
                if (elem.RemoveExtendedAttribute(name))
                {
                    //%saving the element to the DB
                    dr = FElements.SaveElement(elem);
                    // The removal has already happened on elem when this check runs, so a failed
                    // save leaves the caller's object and the stored element different.
                    if (dr.Error)
                        return HResult.S_ERROR;
                }
                else
                    return HResult.S_ERROR;
            }
            catch (Exception e)
            {
                // A null elem is reported here as S_ERROR_INTERNAL.
                dr = new CResult("RemoveAttributeFromElement", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means the attribute was removed and the element was saved.
            return HResult.S_OK;
        }

        /// <summary>
        /// Changes the value, title and access flag of the first extended attribute whose Name
        /// equals name exactly, using case-sensitive ordinal String.Equals, then saves the element
        /// and stops. Example: with attributes "Color" and "Size", name "Size" updates only the
        /// second; name "size" matches nothing and returns S_ERROR without saving.
        /// </summary>
        public HResult ModifyAttributeOfElement(Lorvomex.Common.StructTree.Struct.CElement elem,
                                                    String name, String title, String value, Boolean accessflag)
        {
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%modifying a speciffic extended attribute
                //- for each extended attribute we cheking it's name
                //- if the name of the attribute is correct we set the
                //new value, title and the access flag
                foreach (IExAttribute ea in elem.ExtendedAttributes)
                {
                    // A null Name on any attribute visited before the match throws
                    // NullReferenceException, which the catch reports as S_ERROR_INTERNAL.
                    if (ea.Name.Equals(name))
                    {
                        // The attribute is updated in place on the caller's object before the
                        // save.
                        ea.Value = value;
                        ea.Title = title;
                        ea.AccessFlag = accessflag;

                        // The whole element is saved, not just the changed attribute.
                        dr = FElements.SaveElement(elem);
                        if (dr.Error)
                            return HResult.S_ERROR;

                        // Returning from inside the loop still runs finally, so the session is
                        // restored on this path too, and later attributes with the same name are
                        // left untouched.
                        return HResult.S_OK;
                    }
                }
                // No attribute matched, so the method returns S_ERROR with dr still null:
                // LastError is unchanged and nothing is saved. Every path in try and catch
                // returns, so no return follows the try statement.
                return HResult.S_ERROR;
            }
            catch (Exception e)
            {
                // A null elem or a null ExtendedAttributes also ends here.
                dr = new CResult("ModifyAttributeOfElement", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // Only a failed save updates LastError in this method.
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }
        }

        /// <summary>
        /// Creates and saves an element the same way AddElemByInstance does, but returns only the
        /// new element's identifier.
        /// </summary>
        public HResult AddElemById(IIdentifier dictId, String shortcut, String title, Boolean active, 
                                String accountNo, String description, out IIdentifier elemId)
        {
            // CIdentifier.Empty marks failure, so callers must use the HResult rather than a null
            // check.
            elemId = CIdentifier.Empty;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%creating a new element
                IElement e = new CElement(shortcut, title, active, accountNo, description, 
                                new IExAttribute[] { }, dictId);

                //saving the element
                dr = FElements.SaveElement(e);
                // A failed save leaves elemId as CIdentifier.Empty.
                if (dr.Error)
                    return HResult.S_ERROR;

                //returning the element's id
                elemId = new CIdentifier(e.Id);
            }
            catch (Exception e)
            {
                // Exceptions leave elemId empty and return S_ERROR_INTERNAL.
                dr = new CResult("AddElemById", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means elemId came from the saved element.
            return HResult.S_OK;
        }

        /// <summary>
        /// Passes removal to FDicts.RemoveDict and reports only Error; warnings in the result are
        /// not checked.
        /// </summary>
        public HResult RemoveDictById(IIdentifier dictId)
        {
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%removing the dict
                dr = FDicts.RemoveDict(dictId);
                // An Error result from the removal returns S_ERROR.
                if (dr.Error)
                    return HResult.S_ERROR;
            }
            catch (Exception e)
            {
                // A thrown exception is recorded under this method's name.
                dr = new CResult("RemoveDictById", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means RemoveDict reported no Error.
            return HResult.S_OK;
        }

        /// <summary>
        /// Removes a dictionary by the Id of the passed CDict; no other property is read. A null
        /// dict ends in S_ERROR_INTERNAL.
        /// </summary>
        public HResult RemoveDictByInstance(Lorvomex.Common.StructTree.Struct.CDict dict)
        {
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%removing the dict by using it's id 
                dr = FDicts.RemoveDict(dict.Id);
                // This is the same failure handling as RemoveDictById.
                if (dr.Error)
                    return HResult.S_ERROR;
            }
            catch (Exception e)
            {
                // The null-dict case lands here.
                dr = new CResult("RemoveDictByInstance", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means RemoveDict reported no Error for dict.Id.
            return HResult.S_OK;
        }

        /// <summary>
        /// Removes one element through FElements.RemoveElement. Only Error fails the call.
        /// </summary>
        public HResult RemoveElemById(IIdentifier elemId)
        {
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%removing the element with the Id 'elemId'
                dr = FElements.RemoveElement(elemId);
                // Warnings from RemoveElement do not change the status.
                if (dr.Error)
                    return HResult.S_ERROR;
            }
            catch (Exception e)
            {
                // A null elemId or a service exception becomes S_ERROR_INTERNAL.
                dr = new CResult("RemoveElemById", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means RemoveElement reported no Error.
            return HResult.S_OK;
        }

        /// <summary>
        /// Removes an element by the Id of the passed object. A null elem throws inside try and
        /// returns S_ERROR_INTERNAL.
        /// </summary>
        public HResult RemoveElemByInstance(Lorvomex.Common.StructTree.Struct.CElement elem)
        {
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%removing the element with the Id 'elem.Id'
                dr = FElements.RemoveElement(elem.Id);
                // This is the same result handling as RemoveElemById.
                if (dr.Error)
                    return HResult.S_ERROR;
            }
            catch (Exception e)
            {
                // The exception is tagged with this method's name.
                dr = new CResult("RemoveElemByInstance", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means the element with elem.Id was removed without Error.
            return HResult.S_OK;
        }

        /// <summary>
        /// Loads the dictionary, copies it with new CDict(d), and saves the copy with the given
        /// name, owner and flags. The shortcut is not a parameter, so it comes from the loaded
        /// dictionary through the copy constructor.
        /// </summary>
        public HResult ModifyDict(IIdentifier dictId, String name, String owner, Boolean hasAccount, 
                                    Boolean changesLogged)
        {
            IResult dr = null;
            String oldSessionId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldSessionId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%getting the dict with that id
                IDict d;
                // This lookup must succeed before anything is saved.
                dr = FDicts.GetDict(dictId, out d);

                // A missing dictionary is caught here through DictNotFoundWarning, so SaveDict
                // runs only after a lookup without error or not-found warning.
                if (dr.Error || dr.HasWarnings(true, typeof(DictNotFoundWarning)))
                    return HResult.S_ERROR;
                
                //%save it with the new data
                dr = FDicts.SaveDict(new CDict(d) {
                        Name = name,
                        Owner = owner,
                        HasAccount = hasAccount,
                        ChangesLogged = changesLogged
                        }
                    );

                // dr now holds the SaveDict result, which replaced the earlier GetDict result, so
                // LastError reflects the save.
                if (dr.Error)
                    return HResult.S_ERROR;

            }
            catch (Exception e)
            {
                // Failures in the copy constructor or in SaveDict are reported as
                // S_ERROR_INTERNAL.
                dr = new CResult("ModifyDict", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }

            // S_OK means the copy with the new values was saved.
            return HResult.S_OK;
        }

        /// <summary>
        /// Uses the same load, copy and save pattern as ModifyDict, but for an element. The
        /// shortcut, title, active flag, account number and description are replaced, and the rest
        /// of the saved object comes from the CElement copy constructor.
        /// </summary>
        public HResult ModifyElem(IIdentifier elemId, String shortcut, String title, Boolean active,
                                        String accountNo, String description)
        {
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;
   
                //%getting the element and saving it with new data
                IElement el;
                // The element must be loaded first because the new values are applied to a copy of
                // it.
                dr = FElements.GetElement(elemId, out el);

                //%the element don't exist
                if (dr.Error || dr.HasWarnings(true, typeof(ObjectNotFoundWarning)))
                    return HResult.S_ERROR;

                // The object initializer runs after the copy constructor, so the five given values
                // override the copied ones.
                dr = FElements.SaveElement(new CElement(el) {
                        Shortcut = shortcut,
                        Title = title,
                        Active = active,
                        AccountNo = accountNo,
                        Description = description
                        }
                    );

                // An Error result from the save returns S_ERROR and is recorded in LastError.
                if (dr.Error)
                    return HResult.S_ERROR;

            }
            catch (Exception e)
            {
                // Exceptions in loading, copying or saving end here.
                dr = new CResult("ModifyElem", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means the changed copy was saved.
            return HResult.S_OK;
        }

        /// <summary>
        /// Asks FElements for a new element object and returns a CElement wrapper around it. This
        /// method itself does not save anything.
        /// </summary>
        public HResult NewElement(out Lorvomex.Common.StructTree.Struct.CElement elem)
        {
            elem = null;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%creating a new element
                IElement e;
                // The service creates the element object and reports through dr.
                dr = FElements.NewElement(out e);

                if (dr.Error)
                    return HResult.S_ERROR;

                // A null element with no error still yields S_OK and a null elem.
                if (e != null)
                    elem = new CElement(e);
            }
            catch (Exception e)
            {
                dr = new CResult("NewElement", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            return HResult.S_OK;
        }

        /// <summary>
        /// Asks FElementKind for a new element kind and wraps it in a CElementKind. Nothing is
        /// saved here.
        /// </summary>
        public HResult NewElementKind(out CElementKind elemKind)
        {
            elemKind = null;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //new elementkind
                IElementKind e;
                // Only Error from this call fails the method.
                dr = FElementKind.NewElementKind(out e);

                if (dr.Error)
                    return HResult.S_ERROR;

                // The wrapper is built only for a non-null result.
                if (e != null)
                    elemKind = new CElementKind(e);
            }
            catch (Exception e)
            {
                dr = new CResult("NewElementKind", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            return HResult.S_OK;
        }

        /// <summary>
        /// Asks FDicts for a new dictionary object and wraps it in a CDict. Saving is left to a
        /// later call such as FDicts.SaveDict.
        /// </summary>
        public HResult NewDict(out CDict dict)
        {
            dict = null;
            IResult dr = null;
            String oldId = "";
            try
            {
                //%this procedure switch the calling thread to sessionId
                oldId = FCommonServer.SwitchSession(sessionId);

                //%session changed
                if (oldId == null || oldId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                //%creating a new dict
                IDict d;
                // d is filled by the service; dr reports any failure.
                dr = FDicts.NewDict(out d);

                if (dr.Error)
                    return HResult.S_ERROR;

                // A null d without error leaves dict null under S_OK.
                if (d != null)
                    dict = new CDict(d);
            }
            catch (Exception e)
            {
                dr = new CResult("NewDict", e);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (dr != null && dr.Error)
                    LastError = dr;

                //restore the thread to it's origin
                if (oldId != null && oldId != String.Empty)
                    oldId = FCommonServer.SwitchSession(oldId);
            }

            // S_OK means FDicts.NewDict reported no Error.
            return HResult.S_OK;
        }

        #endregion
    }
}
