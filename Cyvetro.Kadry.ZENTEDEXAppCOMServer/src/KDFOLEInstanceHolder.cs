/*
 * Wraps one late-bound COM automation object, found by ProgID, and calls its methods through
 * reflection, turning its queued messages into errors and warnings on an IResult. The COM type and
 * the object are both created lazily on first access and dropped by FreeInstance. Most operations
 * run StartProcess, then the COM call, then GetProcessResult to drain the messages that call
 * queued. Use and UnUse mark the holder as taken by one caller at a time, under a lock, and count
 * the takes. OpenFirm stores the returned Application, which FirmOpened then checks.
 */
using Cyvetro.Kadry.Defs;
using mxKD;
using Lorvomex.Common.Defs;
using System;
using System.Reflection;

namespace Cyvetro.Kadry.ZENTEDEXAppCOMServer
{
    internal class KDFOLEInstanceHolder
    {
        /// <summary>
        /// Reservation flag, read and written only inside a lock on UseLock in Use and UnUse.
        /// </summary>
        private bool m_Used = false;
        /// <summary>
        /// Counts successful Use calls and is never decremented, so it is a lifetime total rather
        /// than a current count.
        /// </summary>
        private int m_UsesCount = 0;
        public BoolLock UseLock = new BoolLock();

        private Type m_KDFOLEType = null;
        private object m_KDFOLEInstance = null;
        private Application m_mxKDApplication = null;

        public KDFOLEInstanceHolder()
        { }

        public KDFOLEInstanceHolder(bool createInstance)
        {
            if (createInstance)
                CreateInstance();
        }


        public bool Used
        {
            get
            {
                return m_Used;
            }
        }

        public int UsesCount
        {
            get
            {
                return m_UsesCount;
            }
        }


        /// <summary>
        /// Returns false without changing anything if the holder is already taken, so two callers
        /// racing for the same holder cannot both get true. Performance counters are sampled inside
        /// the lock, after the flag changes.
        /// </summary>
        public bool Use()
        {
            lock (UseLock)
            {
                if (m_Used == true)
                    return false;
                m_Used = true;
                ++m_UsesCount;
                FKDFAppCOMServer.WritePerformanceCountersSamples();
            }
            return true;
        }

        /// <summary>
        /// Returns false if the holder was not taken; otherwise it clears the flag but leaves
        /// UsesCount as it is.
        /// </summary>
        public bool UnUse()
        {
            lock (UseLock)
            {
                if (m_Used == false)
                    return false;
                m_Used = false;
                FKDFAppCOMServer.WritePerformanceCountersSamples();
            }
            return true;
        }



        private void CreateInstance()
        {
            m_KDFOLEInstance = Activator.CreateInstance(KDFOLEType);
        }

        /// <summary>
        /// Clearing all three references makes the next KDFOLEType or KDFOLEInstance access look up
        /// the ProgID again and create a fresh object. Any Application from an earlier OpenFirm is
        /// lost, so FirmOpened becomes false.
        /// </summary>
        public void FreeInstance()
        {
            m_KDFOLEType = null;
            m_mxKDApplication = null;
            m_KDFOLEInstance = null;
        }

        private Type KDFOLEType
        {
            get
            {
                if (m_KDFOLEType == null)
                    m_KDFOLEType = GetKDFCOMOLEType();
                return m_KDFOLEType;
            }
        }

        public static Type GetKDFCOMOLEType()
        {
            // The ProgID is the base ProgId with the OLE version string appended. With
            // throwOnError set to true, a ProgID that is not registered throws here instead of
            // returning null.
            Type ret = Type.GetTypeFromProgID(ZENTEDEXAppVersion.ZENTEDEXAppProgId + ZENTEDEXAppVersion.ZENTEDEXAppOLEVersion, true);
            return ret;
        }

        private object KDFOLEInstance
        {
            get
            {
                if (m_KDFOLEInstance == null)
                    CreateInstance();
                return m_KDFOLEInstance;
            }
        }

        public Application MxKDApplication
        {
            get
            {
                return m_mxKDApplication;
            }
        }

        /// <summary>
        /// ret starts at -1 so that a caller still sees a negative code when StartProcess or the
        /// invoke fails before a value is returned.
        /// </summary>
        public IResult Execute(string objectName, string strCommand, string strParams, out int ret)
        {
            var result = CResult.New(nameof(Execute));
            ret = -1;
            try
            {
                if (!result.Check(StartProcess()))
                    return result;
                ret = (int)KDFOLEType.InvokeMember("Execute", BindingFlags.InvokeMethod, null,
                    KDFOLEInstance, new object[] { objectName, strCommand, strParams });
                // Messages queued by the call are collected before ret is checked, so COM-side
                // errors come before the generic executing error on the result.
                if (!result.Check(GetProcessResult()))
                    return result;
                if (ret < 0)
                {
                    result.Add(new KadryCOMServerException(Resources.ErrorExecuting));
                    result.AddInfo(Resources.ErrorExecuting);
                    return result;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
                // Messages that were queued before the exception are still drained, so the result
                // carries them as well.
                result.Check(GetProcessResult());
            }
            return result;
        }

        public IResult GetApplication()
        {
            var result = CResult.New(nameof(GetApplication));

            try
            {
                // Stores the automation Application returned by the object; FirmOpened and
                // OpenedCount depend on this field.
                var tmp = KDFOLEType.InvokeMember("GetApplication", BindingFlags.InvokeMethod, null,
                                    KDFOLEInstance, null);
                m_mxKDApplication = (Application)tmp;
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        public IResult OpenFirm(string dir, string user, string pwd, bool integrated, string userTYpeScope)
        {
            var result = CResult.New(nameof(OpenFirm));
            try
            {
                if (!result.Check(StartProcess()))
                    return result;
                // The COM method takes the integrated flag first, ahead of dir, user and password,
                // unlike the order of this method's parameters.
                int ret = (int)KDFOLEType.InvokeMember("OpenFirm", BindingFlags.InvokeMethod, null,
                                    KDFOLEInstance, new object[] { integrated, dir, user, pwd, userTYpeScope });

                // A failure from GetApplication is added to the result but does not stop the
                // method. A null Application then makes FirmOpened false, and the error below is
                // reported.
                result.Check(GetApplication());

                if (!result.Check(GetProcessResult()))
                    return result;
                if (ret < 0 || !FirmOpened)
                {
                    result.Add(new KadryCOMServerException(Resources.ErrorOpeningFirm));
                    result.AddInfo(Resources.ErrorOpeningFirm);
                    return result;
                }
                FKDFAppCOMServer.WritePerformanceCountersSamples();
            }
            catch (Exception e)
            {
                result.Add(e);
                result.Check(GetProcessResult());
            }
            return result;
        }

        public IResult CloseFirm()
        {
            var result = CResult.New(nameof(CloseFirm));
            try
            {
                if (!result.Check(StartProcess()))
                    return result;

                int ret = (int)KDFOLEType.InvokeMember("CloseFirm", BindingFlags.InvokeMethod, null,
                                    KDFOLEInstance, null);
                // The process result is recorded without returning early, so a failing ret still
                // adds the closing error after it.
                result.Check(GetProcessResult());
                if (ret < 0)
                {
                    result.Add(new KadryCOMServerException(Resources.ErrorClosingFirm));
                    result.AddInfo(Resources.ErrorClosingFirm);
                    return result;
                }
                // The cached Application is cleared only when the close succeeds; after a failure,
                // FirmOpened may still report true.
                m_mxKDApplication = null;
                FKDFAppCOMServer.WritePerformanceCountersSamples();
            }
            catch (Exception e)
            {
                result.Add(e);
                result.Check(GetProcessResult());
            }
            return result;
        }

        public IResult GetSessionId(out string sessionId)
        {
            var result = CResult.New(nameof(GetSessionId));
            sessionId = null;
            try
            {
                if (!result.Check(StartProcess()))
                    return result;

                sessionId = (string)KDFOLEType.InvokeMember("GetSessionId", BindingFlags.InvokeMethod, null,
                                    KDFOLEInstance, null);

                result.Check(GetProcessResult());
            }
            catch (Exception e)
            {
                result.Add(e);
                result.Check(GetProcessResult());
            }

            return result;
        }

        private enum INFOType
        {
            INFOend = 0,
            INFOinfo = 2,
            INFOwarning = 4,
            INFOerror = 6,
            INFOask = 8
        };
        /// <summary>
        /// Pulls messages one at a time until GetInfoString fails, the type is 0 or the text is
        /// empty. Type 6 becomes an exception and every other nonzero type becomes a warning. For
        /// example, type 4 with text "a{b}" adds a warning "a(b)" and info "a(b)".
        /// </summary>
        public IResult GetProcessResult()
        {
            var result = CResult.New(nameof(GetProcessResult));
            try
            {
                string sInfo;
                int type;

                while (result.Check(GetInfoString(out sInfo, out type)) && (type != 0) && !string.IsNullOrEmpty(sInfo))
                {
                    // Curly braces in the message are replaced with parentheses before the text is
                    // stored.
                    sInfo = sInfo.Replace('{', '(').Replace('}', ')');
                    switch ((INFOType)type)
                    {
                        case INFOType.INFOerror:
                            result.Add(new KadryCOMServerException(sInfo));
                            break;
                        default:
                            result.Add(new EVRIVIKWarning(sInfo));
                            break;
                    }

                    result.AddInfo(sInfo);
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        public IResult StartProcess()
        {
            var result = CResult.New(nameof(StartProcess));
            try
            {
                KDFOLEType.InvokeMember("StartProcess", BindingFlags.InvokeMethod, null,
                                    KDFOLEInstance, null);
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        public IResult GetErrorString(out string error)
        {
            var result = CResult.New(nameof(GetErrorString));
            error = null;
            try
            {
                error = (string)KDFOLEType.InvokeMember("GetErrorString", BindingFlags.InvokeMethod, null,
                                    KDFOLEInstance, null);
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        public IResult GetInfoString(out string info, out int type)
        {
            var result = CResult.New(nameof(GetInfoString));
            info = null;
            type = (int)INFOType.INFOend;
            try
            {
                // The modifier marks argument 0 as by-reference, so the COM call writes the
                // message type back into args[0], which is read after the call.
                ParameterModifier parameterModifier = new ParameterModifier(1);
                parameterModifier[0] = true;
                ParameterModifier[] parameterModifiers = { parameterModifier };
                object[] args = { type };
                info = (string)KDFOLEType.InvokeMember("GetInfoString", BindingFlags.InvokeMethod, null,
                                    KDFOLEInstance, args, parameterModifiers, null, null);
                type = (int)args[0];
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Unlike the IResult methods, this property does not catch anything, so COM or reflection
        /// failures reach the caller.
        /// </summary>
        public bool Visible
        {
            get
            {
                bool ret = (bool)KDFOLEType.InvokeMember("Visible", BindingFlags.GetProperty, null, KDFOLEInstance, null);
                return ret;
            }
            set
            {
                KDFOLEType.InvokeMember("Visible", BindingFlags.SetProperty, null, KDFOLEInstance, new object[] { value });
            }
        }

        public bool InstanceCreated
        {
            get
            {
                return m_KDFOLEInstance != null;
            }
        }

        /// <summary>
        /// Any exception thrown while reading WybranaFirma on the COM object counts as no firm
        /// being open.
        /// </summary>
        public bool FirmOpened
        {
            get
            {
                try
                {
                    return m_mxKDApplication != null && m_mxKDApplication.WybranaFirma != null;
                }
                catch
                {
                    return false;
                }
            }
        }

    }
}
