namespace Lorvomex.Common.Licencing
{
    using System;
    using System.Linq;
    using Lorvomex.Common.Defs;
    using Interop.SymDM;

    internal static partial class FSecure
    {
        /// <summary>
        /// The component's callback handlers, one per session at a time; SymDMSessionIdDict tells
        /// which session each one serves.
        /// </summary>
        private static readonly _ISDMObj4Events_OnCommandEventHandler[] SymDMHandlers = new _ISDMObj4Events_OnCommandEventHandler[]
        {
            ISDMObj4Events_OnCommandEventHandler0, ISDMObj4Events_OnCommandEventHandler1, ISDMObj4Events_OnCommandEventHandler2,
            ISDMObj4Events_OnCommandEventHandler3, ISDMObj4Events_OnCommandEventHandler4, ISDMObj4Events_OnCommandEventHandler5,
            ISDMObj4Events_OnCommandEventHandler6, ISDMObj4Events_OnCommandEventHandler7, ISDMObj4Events_OnCommandEventHandler8,
            ISDMObj4Events_OnCommandEventHandler9
        };

        /// <summary>
        /// Starts the security system of the current session: its SID (the workstation's licencing
        /// number, or a fixed one for a one-off check), the company it works for (stored without the
        /// name and NIP check, which every licence command makes) and a callback handler of the
        /// component bound to this session. instanceSeed is the random number the callers draw for
        /// each initialization; nothing here depends on it. A second call while initialized does
        /// nothing. No licence is loaded here: that is TryLicence's and DecodeLicence's work, through
        /// the component.
        /// </summary>
        internal static IResult Initialize(int sid, int instanceSeed, string companyName, string NIP, Guid companyGuid)
        {
            CResult result = new CResult(LResources.Initialize_FSecure);

            try
            {
                lock (SessionData.Initialized)
                {
                    if (SessionData.Initialized || SessionData.Initializing)
                        return result;

                    SessionData.Initializing = true;
                    try
                    {
                        SessionData.SID = sid;

                        lock (SymDMSessionIdDict)
                        {
                            string sessionId = FCommonServer.CurrentSession.SessionId;
                            if (!SymDMSessionIdDict.ContainsValue(sessionId))
                            {
                                _ISDMObj4Events_OnCommandEventHandler free = SymDMHandlers.FirstOrDefault(h => !SymDMSessionIdDict.ContainsKey(h));
                                if (free != null)
                                    SymDMSessionIdDict.Add(free, sessionId);
                            }
                        }

                        if (result.Check(UpdateFirmData(companyName, NIP, companyGuid, true)).Success)
                            SessionData.Initialized.State = true;
                    }
                    finally
                    {
                        SessionData.Initializing = false;
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Ends the security system of the current session: the component's state of this session
        /// is cleared (_Wyczysc), the component and its callback handler are released and the
        /// company data are forgotten. Nothing to do when it was not started.
        /// </summary>
        internal static IResult Deinitialize()
        {
            CResult result = new CResult(LResources.Deinitialize_FSecure);

            try
            {
                lock (SessionData.Initialized)
                {
                    if (!SessionData.Initialized)
                        return result;

                    if (SessionData.symDM != null)
                        result.Check(_Wyczysc());
                    SessionData.symDM = null;

                    lock (SymDMSessionIdDict)
                    {
                        string sessionId = FCommonServer.CurrentSession.SessionId;
                        foreach (_ISDMObj4Events_OnCommandEventHandler handler in SymDMSessionIdDict.Where(p => p.Value == sessionId).Select(p => p.Key).ToList())
                            SymDMSessionIdDict.Remove(handler);
                    }

                    lock (SessionData)
                    {
                        SessionData.CompanyName = SessionData.CompanyNIP = string.Empty;
                        SessionData.CompanyGuid = Guid.Empty;
                        SessionData.CurrentLicence = null;
                    }

                    SessionData.Initialized.State = false;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }
    }
}
