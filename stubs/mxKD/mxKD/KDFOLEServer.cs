// Stand-in for the OLE automation object of the native payroll program, which the project creates late-bound
// by its ProgID (ZENTEDEXAppVersion in Cyvetro.Kadry.ZENTEDEXAppCOMServer) and calls through InvokeMember:
// only the members called there. It keeps a company open or closed, answers Session.IsOpen and queues the
// messages of each call; any other command of the native program is not there and is answered as an error.
// Where COM activation exists it is registered for COM interop under that ProgID.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace mxKD
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ProgId("ZENTEDEX.Application.25.0")]
    public class KDFOLEServer
    {
        // Rodzaje komunikatów zwracanych przez GetInfoString; 0 kończy kolejkę.
        private const int INFO_END = 0;
        private const int INFO_ERROR = 6;

        private readonly Queue<KeyValuePair<int, string>> m_Infos = new Queue<KeyValuePair<int, string>>();
        private readonly KDApplication m_Application = new KDApplication();
        private readonly string m_SessionId = Guid.NewGuid().ToString("N");
        private string m_LastError = string.Empty;

        public bool Visible { get; set; }

        /// <summary>
        /// Rozpoczyna nowy proces: komunikaty poprzedniego wywołania są odrzucane.
        /// </summary>
        public void StartProcess()
        {
            m_Infos.Clear();
            m_LastError = string.Empty;
        }

        public int OpenFirm(bool integrated, string dir, string user, string pwd, string userTypes)
        {
            if (string.IsNullOrEmpty(dir))
                return _Error("Nie podano firmy do otwarcia");
            m_Application.Firma = new KDFirma(dir);
            return 0;
        }

        public int CloseFirm()
        {
            m_Application.Firma = null;
            return 0;
        }

        public object GetApplication()
        {
            return m_Application;
        }

        public string GetSessionId()
        {
            return m_SessionId;
        }

        public int Execute(string objectName, string command, string parameters)
        {
            if (objectName == "Session" && command == "IsOpen")
                return m_Application.Firma != null ? 1 : 0;
            return _Error("Polecenie " + objectName + "." + command + " jest niedostępne");
        }

        public string GetErrorString()
        {
            return m_LastError;
        }

        /// <summary>
        /// Kolejny komunikat procesu i jego rodzaj; pusty tekst i rodzaj 0 na końcu kolejki.
        /// </summary>
        public string GetInfoString(ref int type)
        {
            if (m_Infos.Count == 0)
            {
                type = INFO_END;
                return string.Empty;
            }
            KeyValuePair<int, string> info = m_Infos.Dequeue();
            type = info.Key;
            return info.Value;
        }

        private int _Error(string message)
        {
            m_LastError = message;
            m_Infos.Enqueue(new KeyValuePair<int, string>(INFO_ERROR, message));
            return -1;
        }

        private class KDApplication : Application
        {
            public KDFirma Firma;

            public IMxKdFirma WybranaFirma
            {
                get { return Firma; }
            }
        }

        private class KDFirma : IMxKdFirma
        {
            public readonly string Dir;

            public KDFirma(string dir)
            {
                Dir = dir;
            }
        }
    }
}
