/*
 * Exposes contractor lookups to COM clients. Each call runs under the session id given at
 * construction, and the IResult from the FContractors layer is turned into an HResult code. Every
 * data method takes the same path: switch to the stored session, call FContractors, and wrap what
 * comes back in COM-visible types. Then, in finally, a failing result goes to LastError and the
 * session that was active before is switched back in. GetAllContractorsCollection calls
 * GetAllContractorsInstances instead of repeating that sequence itself.
 */
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Subjects.Contractors;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// Operacje na kontrahentach.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    // XPRReviewed: klasa widziana w aplikacji klienckiej
    [ProgId("LorvomexCOM.Contractors.20.0")]
    public class Contractors : SCOMPublicObject, IContractors
    {
        /// <summary>
        /// Session that every method switches into; it is only written in the constructor, so one
        /// instance always works against the same session.
        /// </summary>
        private string sessionId;

        /// <summary>
        /// Internal, so COM clients obtain instances through other object model code, such as the
        /// Subjects.Contractors property, rather than creating them directly.
        /// </summary>
        internal Contractors(string sessionId)
        {
            this.sessionId = sessionId;
        }

        #region IContractors Members

        public HResult NewContractor(out CContractor contractor)
        {
            IResult result = null;
            string prevsession = "";
            contractor = null;

            try
            {
                // SwitchSession hands back the previously active session. A null or empty value
                // ends the call with S_SESSION_CHANGE, and because prevsession is then empty and
                // result still null, the finally block neither switches back nor touches
                // LastError.
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                IContractor cContractor;
                result = FContractors.NewContractor(out cContractor);
                // A successful call that produces no contractor still ends with S_OK and a null
                // out value; only a result that is not Success maps to S_ERROR below.
                if (result.Success && cContractor != null)
                {
                    contractor = new CContractor(cContractor);
                }
            }
            catch (Exception ex) { result = new CResult("NewContractor", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                // Runs on every exit from the try, including the early returns, so a result that
                // reports Error reaches LastError whether it came from FContractors or from the
                // CResult built in the catch.
                if (result != null && result.Error) { LastError = result; }
                // Switching back restores whichever session was active before this call, so the
                // server is not left on this object's session afterwards; skipped when no previous
                // session was obtained.
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            // Reached only when the try finished without returning or throwing, so result here is
            // always the value returned by FContractors.NewContractor. This method tests Success,
            // while the other methods test Error.
            if (!result.Success)
            {
                return HResult.S_ERROR;
            }
            return HResult.S_OK;
        }

        public HResult GetContractor(CIdentifier contractorId, out CContractor contractor)
        {
            contractor = null;
            IResult result = null;
            string prevsession = "";
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                IContractor cContractor;
                result = FContractors.GetContractor(contractorId, out cContractor);
                // The early return still runs the finally block, so the error is recorded in
                // LastError and the previous session restored before the caller sees S_ERROR.
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
                // A missing contractor is not treated as an error: the method returns S_OK with
                // contractor left null.
                if (cContractor != null)
                {
                    contractor = new CContractor(cContractor);
                }
            }
            catch (Exception ex) { result = new CResult("GetContractor", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult GetAllContractorsInstances(out CContractor[] contractors)
        {
            IResult result = null;
            // Stays null on every non-OK return, so callers get null rather than an empty array
            // when the call fails.
            contractors = null;
            string prevsession = "";
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                DREnumerable<CContractor> contEnum;
                result = FContractors.GetContractors(out contEnum);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
                var contList = new List<CContractor>();
                // Every item is copied into the list before the using block disposes the
                // enumerator, so the returned array remains usable afterwards; when there are no
                // contractors the result is a zero-length array, not null.
                using (contEnum)
                {
                    foreach (CContractor contractor in contEnum)
                    {
                        contList.Add(contractor);
                    }
                }
                contractors = contList.ToArray();
            }
            catch (Exception ex) { result = new CResult("GetAllContractors", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult GetAllContractorsIds(out CIdentifier[] contractorsIds)
        {
            // Unlike GetAllContractorsInstances, this starts as an empty array, so on any failure
            // the caller receives a zero-length array instead of null.
            contractorsIds = new CIdentifier[] { };
            IResult result = null;
            string prevsession = "";
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                IDREnumerable<CDRIdentifier> contractorsIdEnum;
                result = FContractors.GetContractorsIds(out contractorsIdEnum);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
                var contList = new List<CIdentifier>();
                using (contractorsIdEnum)
                {
                    foreach (CDRIdentifier contractorId in contractorsIdEnum)
                    {
                        contList.Add(new CIdentifier(contractorId));
                    }
                }
                contractorsIds = contList.ToArray();
            }
            catch (Exception ex) { result = new CResult("GetAllContractorsIds", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }

        public HResult GetAllContractorsCollection(out System.Collections.IEnumerable contractors)
        {
            contractors = null;
            CContractor[] contTable;
            // Session switching and LastError handling happen inside GetAllContractorsInstances;
            // its HResult is passed through unchanged, and contractors is assigned only on S_OK,
            // staying null otherwise.
            HResult hRes = GetAllContractorsInstances(out contTable);
            if (hRes == HResult.S_OK)
            {
                contractors = contTable;
            }
            return hRes;
        }

        public HResult GetDictionaryId(out CIdentifier id)
        {
            id = null;
            IResult result = null;
            string prevsession = "";
            try
            {
                prevsession = FCommonServer.SwitchSession(sessionId);
                if (prevsession == null || prevsession == string.Empty)
                {
                    return HResult.S_SESSION_CHANGE;
                }
                IIdentifier identifier;
                result = FContractors.GetContractorsDictId(out identifier);
                if (result.Error)
                {
                    return HResult.S_ERROR;
                }
                // A call with no error but no identifier returns S_OK with id left null.
                if (identifier != null)
                {
                    id = new CIdentifier(identifier);
                }
            }
            catch (Exception ex) { result = new CResult("GetDictonaryId", ex); return HResult.S_ERROR_INTERNAL; }
            finally
            {
                if (result != null && result.Error) { LastError = result; }
                if (prevsession != null && prevsession != string.Empty) prevsession = FCommonServer.SwitchSession(prevsession);
            }
            return HResult.S_OK;
        }
        #endregion IContractors Members
    }
}
