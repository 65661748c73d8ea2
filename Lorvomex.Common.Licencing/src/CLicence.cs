/*
 * CLicence carries a licence's number, activation code, limits, switches, timeout and hardware-key
 * data, and derives display values such as Prefix, DataCodeUI and AppLimit, which depends on the
 * product line. CHardKeyConfiguration holds server, protocol and endpoint settings and maps
 * protocol keys to display names cached in the current session. CCompanyDocumentsInfo and
 * CSerialNumberDocumentsInfo are document-count records that are read-only when built through
 * their public constructors and hand out copies of their arrays. The two event-args classes carry
 * either one licence or a list, and each exposes both views through Licence and Licences.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Licencing
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CLicence : ILicence, System.Runtime.Serialization.ISerializable
    {
        private CIdentifier m_id = CIdentifier.Empty;
        private bool m_HardKey = false;
        private string m_LicenceNumber = string.Empty;
        private string m_ActivationCode = string.Empty;
        private bool m_Activated;
        private bool m_Expired;
        private bool m_Visible = true;
        private string m_DataCode = string.Empty;
        private string m_DataCodeActivation = string.Empty;
        private bool m_Przelacznik1;
        private bool m_Przelacznik2;
        private bool m_Przelacznik3;
        private bool m_Przelacznik4;
        private bool m_Przelacznik5;
        private bool m_Przelacznik6;
        private int m_UsersLimit;
        private int m_AppsLimit;
        private int m_DaysLimit;
        /// <summary>
        /// With this default a new licence counts as perpetual, because IsPerpetual compares
        /// TimeOut with this same value until an internal setter or CopyFrom changes it.
        /// </summary>
        private DateTime m_TimeOut = EVRIVIKDateTime.MaxValue;
        private KindOfLicence m_Kind;
        private string m_ErrorInfo = string.Empty;
        /// <summary>
        /// Starts as an empty CHKProperties rather than null, so a default-built licence can itself
        /// be the source of CopyFrom, which reads HardKeyPropertis without a null check.
        /// </summary>
        private IHKProperties m_HKProperties = new CHKProperties();
        private bool m_online = false;
        private byte[] m_binary = null;
        private bool m_pending = false;

        public CLicence()
        {
        }

        public CLicence(Guid ID, byte[] licence)
        {
        }

        public CLicence(DSLicencing.LicencesRow row)
        {

        }

        /// <summary>
        /// Copies every field through CopyFrom, so a null or non-ILicence argument throws
        /// LicenceInvalidCopyFromSourceException.
        /// </summary>
        public CLicence(ILicence licence)
        {
            CopyFrom(licence);
        }

        /// <summary>
        /// Sets only the number, activation code, hard-key flag and online flag. The rest keep
        /// their initializers, so the licence is not activated, is visible and perpetual, and has
        /// zero limits.
        /// </summary>
        public CLicence(string m_LicenceNumber, string m_ActivationCode, bool m_HardKey, bool m_online = false)
        {
            this.m_LicenceNumber = m_LicenceNumber;
            this.m_ActivationCode = m_ActivationCode;
            this.m_HardKey = m_HardKey;
            this.m_online = m_online;
        }

        #region ILicence Members

        /// <summary>
        /// Kopiuje wartości z obiektu będacego w posiadaniu interfejsu
        /// i zapisując na tym obiekcie.
        /// </summary>
        /// <param name="source">interfejs do obiektu kopiowanego</param>
        public virtual void CopyFrom(object source)
        {
            // Any source that is not an ILicence, null included, fails here before a single field
            // is overwritten.
            ILicence licence = source as ILicence;
            if (licence == null)
            {
                throw new LicenceInvalidCopyFromSourceException();
            }
            // Assigned through the ID setter, which stores a new CIdentifier built from the
            // source's identifier.
            this.ID = licence.ID;
            this.m_ActivationCode = licence.ActivationCode;
            this.m_Activated = licence.Activated;
            this.m_HardKey = licence.HardKey;
            this.m_LicenceNumber = licence.LicenceNumber;
            this.m_Visible = licence.Visible;
            this.m_DataCode = licence.DataCode;
            this.m_DataCodeActivation = licence.DataCodeActivation;
            // The array reference is taken as returned and no new array is made here, so when the
            // source is a CLicence both objects refer to the same bytes.
            this.m_binary = licence.Binary;
            this.m_Przelacznik1 = licence.Przelacznik1;
            this.m_Przelacznik2 = licence.Przelacznik2;
            this.m_Przelacznik3 = licence.Przelacznik3;
            this.m_Przelacznik4 = licence.Przelacznik4;
            this.m_Przelacznik5 = licence.Przelacznik5;
            this.m_Przelacznik6 = licence.Przelacznik6;
            this.m_UsersLimit = licence.UsersLimit;
            // Takes the raw HardAppLimit rather than AppLimit, because AppLimit is already
            // multiplied by 500 on the LorvomexStart line and storing it would multiply it again
            // on the next read.
            this.m_AppsLimit = licence.HardAppLimit;
            this.m_DaysLimit = licence.DaysLimit;
            this.m_TimeOut = licence.TimeOut;
            this.m_Kind = licence.Kind;
            this.ErrorInfo = licence.ErrorInfo;
            this.Expired = licence.Expired;
            // A new CHKProperties is built from the three values so the two licences do not share
            // one hardware-key object; the source's HardKeyPropertis must not be null.
            this.m_HKProperties = new CHKProperties(licence.HardKeyPropertis.SerialNumber,
                licence.HardKeyPropertis.KeyNumber, licence.HardKeyPropertis.KeyType);
            this.m_online = licence.Online;
        }

        /// <summary>
        /// Equality looks only at ID, Visible and HardKey. Any CLicence or derived object with the
        /// same three values is equal, even if its licence number, activation code or limits
        /// differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            CLicence licence = obj as CLicence;
            if (licence == null)
            {
                return false;
            }
            if ((this.ID.CompareTo(licence.ID) != 0) ||
                (this.Visible != licence.Visible) ||
                (this.HardKey != licence.HardKey))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // XORs the hashes of the identifier's IntId and GuidId, Visible, HardKey,
            // ActivationCode and LicenceNumber. A null identifier or string falls back to
            // CIdentifier.Empty or the empty string.
            int result =
                ((this.ID == null) ? (CIdentifier.Empty.IntId.GetHashCode() ^ CIdentifier.Empty.GuidId.GetHashCode()) : (this.ID.IntId.GetHashCode() ^ this.ID.GuidId.GetHashCode()))
                ^ Visible.GetHashCode()
                ^ HardKey.GetHashCode()
                ^ ((ActivationCode == null) ? string.Empty.GetHashCode() : ActivationCode.GetHashCode())
                ^ ((LicenceNumber == null) ? string.Empty.GetHashCode() : LicenceNumber.GetHashCode());

            return result;
        }

        public IIdentifier ID
        {
            get { return this.m_id; }
            // Stores a new CIdentifier built from the value rather than the caller's object
            // itself.
            set { this.m_id = new CIdentifier(value); }
        }

        public string Prefix
        {
            get
            {
                // Returns the text before the first hyphen: "ABC-12345" gives "ABC" and "-12345"
                // gives an empty string. A null or empty number, or one with no hyphen, also gives
                // an empty string.
                if (string.IsNullOrEmpty(m_LicenceNumber) || m_LicenceNumber.IndexOf('-') < 0)
                    return String.Empty;
                else
                    return m_LicenceNumber.Substring(0, m_LicenceNumber.IndexOf('-'));
            }
        }

        [DisplayName("Numer licencji")]
        [Filterable()]
        public string LicenceNumber
        {
            get { return m_LicenceNumber; }
            set { m_LicenceNumber = value; }
        }


        public string ActivationCode
        {
            get { return m_ActivationCode; }
            set { m_ActivationCode = value; }
        }

        public string DataCode
        {
            get { return m_DataCode; }
            internal set { m_DataCode = value; }
        }

        public string DataCodeActivation
        {
            get { return m_DataCodeActivation; }
            internal set { m_DataCodeActivation = value; }
        }

        public string DataCodeUI
        {
            get
            {
                // An activated licence with a set timeout shows its activation data code. A
                // perpetual licence, or one not yet activated, shows the plain data code.
                if (Activated && !IsPerpetual)
                {
                    return DataCodeActivation;
                }
                else
                {
                    return DataCode;
                }
            }
        }

        [DisplayName("Aktywowana")]
        [DataColumnName("")]
        [Filterable()]
        public bool Activated
        {
            get { return m_Activated; }
            internal set { m_Activated = value; }
        }

        public bool Expired
        {
            get { return m_Expired; }
            internal set { m_Expired = value; }
        }

        /// <summary>
        /// Has no setter, so the value comes only from the four-argument constructor or from
        /// CopyFrom.
        /// </summary>
        public bool Online
        {
            get
            {
                return this.m_online;
            }
        }

        public bool Pending
        {
            get
            {
                return this.m_pending;
            }
            internal set
            {
                this.m_pending=value;
            }

        }


        [DisplayName("Na kluczu")]
        [Filterable()]
        public bool HardKey
        {
            get { return m_HardKey; }
            set { m_HardKey = value; }
        }

        public IHKProperties HardKeyPropertis
        {
            get { return m_HKProperties; }
            internal set { m_HKProperties = value; }
        }

        [Filterable()]
        [DisplayName("Widoczna")]
        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        public int UsersLimit
        {
            get { return m_UsersLimit; }
            internal set { m_UsersLimit = value; }
        }

        /// <summary>
        /// On the LorvomexStart product line the stored limit is multiplied by 500, Przelacznik1
        /// returns -1 and Przelacznik2 adds 50. For example, a stored 3 gives 1500, or 1550 with
        /// Przelacznik2. Other product lines get the stored value unchanged.
        /// </summary>
        public int AppLimit
        {
            get
            {
                // dla aplikacji smart
                if (FConfig.ConfigurationProductLine == EConfigurationProductLine.LorvomexStart)
                {
                    if (Przelacznik1)
                    {
                        return -1;
                    }
                    int IntValue = 500;
                    int LargeNumber = 50;

                    // Guards the multiplication and the later +50 against int overflow.
                    // (int.MaxValue - 50) / 500 is 4294967, the largest stored value accepted,
                    // which gives at most 2147483550; anything larger throws LicenceException.
                    if ((int.MaxValue - LargeNumber) / IntValue < m_AppsLimit)
                        throw new LicenceException(string.Format("Wartość limitu aplikacji {0} zapisana w licencji {1} jest zbyt duża i nie jest obłsugiwana",
                             m_AppsLimit, m_LicenceNumber));

                    int outLimit = 0;
                    // A negative stored limit passes the check above and yields 0 here, or 50 once
                    // Przelacznik2 adds its amount.
                    if (m_AppsLimit < 0) outLimit = 0;
                    else
                        outLimit = m_AppsLimit * IntValue;
                    if (Przelacznik2)
                    {
                        outLimit = outLimit + LargeNumber;
                    }

                    return outLimit;
                }
                else return m_AppsLimit;
            }
        }
        public string AppLimitText
        {
            get { return GetAppLimitText(); }
        }

        /// <summary>
        /// Virtual so derived licences can format the text differently. On LorvomexStart a negative
        /// AppLimit, which only Przelacznik1 produces, is shown as "Bez limitu"; otherwise the
        /// number is printed, negative or not. Reading AppLimit can throw the same
        /// LicenceException.
        /// </summary>
        protected virtual string GetAppLimitText()
        {
            // dla aplikacji smart
            if (FConfig.ConfigurationProductLine == EConfigurationProductLine.LorvomexStart)
            {
                if (AppLimit < 0)
                    return "Bez limitu";
                else
                    return AppLimit.ToString();
            }
            else return AppLimit.ToString();
        }

        public int HardAppLimit
        {
            // The raw stored value, before the LorvomexStart scaling that AppLimit applies;
            // CopyFrom copies this one.
            get { return m_AppsLimit; }
            internal set { m_AppsLimit = value; }
        }

        public int DaysLimit
        {
            get { return m_DaysLimit; }
            internal set { m_DaysLimit = value; }
        }

        public DateTime TimeOut
        {
            get { return m_TimeOut; }
            internal set { m_TimeOut = value; }
        }
        /// <summary>
        /// A licence counts as perpetual when its timeout is at or past EVRIVIKDateTime.MaxValue, which
        /// is the field default.
        /// </summary>
        public bool IsPerpetual
        {
            get { return m_TimeOut >= EVRIVIKDateTime.MaxValue; }
        }
        public KindOfLicence Kind
        {
            get { return m_Kind; }
            internal set { m_Kind = value; }
        }

        public bool Przelacznik1
        {
            get { return m_Przelacznik1; }
            set { m_Przelacznik1 = value; }
        }
        public bool Przelacznik2
        {
            get { return m_Przelacznik2; }
            set { m_Przelacznik2 = value; }
        }
        public bool Przelacznik3
        {
            get { return m_Przelacznik3; }
            set { m_Przelacznik3 = value; }
        }
        public bool Przelacznik4
        {
            get { return m_Przelacznik4; }
            set { m_Przelacznik4 = value; }
        }
        public bool Przelacznik5
        {
            get { return m_Przelacznik5; }
            set { m_Przelacznik5 = value; }
        }
        public bool Przelacznik6
        {
            get { return m_Przelacznik6; }
            set { m_Przelacznik6 = value; }
        }


        public byte[] Binary
        {
            get { return m_binary; }
            set { m_binary = value; }
        }


        public string ErrorInfo
        {
            get { return m_ErrorInfo; }
            internal set { m_ErrorInfo = value; }
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Reads back only the four values GetObjectData writes, under the same keys. Every other
        /// field keeps its initializer, so a deserialized licence has an empty number and codes,
        /// zero limits and the perpetual timeout.
        /// </summary>
        protected CLicence(SerializationInfo info, StreamingContext context)
        {
            m_id = (CIdentifier)info.GetValue("ID", typeof(CIdentifier));
            m_binary = (byte[])info.GetValue("Binary", typeof(byte[]));
            m_HardKey = info.GetBoolean("HardKey");
            m_Visible = info.GetBoolean("Visible");
        }

        /// <summary>
        /// Writes ID, Binary, HardKey and Visible under the keys the protected constructor reads.
        /// An override that leaves them out makes that constructor fail when it asks
        /// SerializationInfo for a missing key.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("ID", this.m_id);
            info.AddValue("Binary", this.m_binary);
            info.AddValue("HardKey", this.m_HardKey);
            info.AddValue("Visible", this.m_Visible);
        }
        #endregion
    }

    /// <summary>
    /// Klasa odpowiedzialna za dekoracje licencji, udostępniająca komponenty oraz limity dekorowanej licencji.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CLicenceDecorate
    {
        private string _Components = string.Empty;
        private string _Limits = string.Empty;
        private string _ModuleLimits = string.Empty;

        /// <summary>
        /// All three strings stay empty.
        /// </summary>
        public CLicenceDecorate()
        {
        }

        /// <summary>
        /// Leaves ModuleLimits empty by passing string.Empty to the three-argument constructor.
        /// </summary>
        public CLicenceDecorate(string _Components, string _Limits)
            : this(_Components, _Limits, string.Empty)
        {
        }

        public CLicenceDecorate(string _Components, string _Limits, string _ModuleLimits)
        {
            this._Components = _Components;
            this._Limits = _Limits;
            this._ModuleLimits = _ModuleLimits;
        }

        public string Components
        {
            get { return _Components; }
        }

        public string Limits
        {
            get { return _Limits; }
        }

        public string ModuleLimits
        {
            get { return _ModuleLimits; }
        }

    }

    /// <summary>
    /// Holds a server, protocol and endpoint. The protocol is stored as an RPC protocol-sequence
    /// key such as ncacn_ip_tcp and is shown to users through a display name.
    /// </summary>
    [Serializable]
    public class CHardKeyConfiguration : IHardKeyConfiguration, ISerializable
    {
        private string m_Server;
        private string m_Protocol;
        private string m_EndPoint;

        /// <summary>
        /// Prywatny słownik protokołów z nazwami przyjaznymi dla użytkownika
        /// </summary>
        private static Dictionary<string, string> m_ProtocolsWithNames
        {
            get
            {
                // The table is cached in the current session under this class's name. It is built
                // and stored only when the session holds nothing under that key; later reads get
                // the same dictionary.
                string key = typeof(CHardKeyConfiguration).Name;
                Dictionary<string, string> prots = FCommonServer.CurrentSession.GetData<Dictionary<string, string>>(key);
                if (prots == null)
                {
                    prots = new Dictionary<string, string>();
                    prots.Add("ncacn_ip_tcp", "TCP/IP (ncacn_ip_tcp)");
                    prots.Add("ncacn_np", "Named Pipes (ncacn_np)");
                    prots.Add("ncacn_nb_nb", "NetBEUI (ncacn_nb_nb)");
                    FCommonServer.CurrentSession[key] = prots;
                }
                return prots;
            }
        }

        /// <summary>
        /// Konstruuje listę protokołów przyjaznych dla użytkownika
        /// </summary>
        public static string[] UserFriendlyProtocolNames
        {
            // Lists the display names in the dictionary's enumeration order; these are the strings
            // the UserFriendlyProtocol setter maps back to keys.
            get
            {
                List<string> protNames = new List<string>();
                foreach (string key in m_ProtocolsWithNames.Keys)
                {
                    protNames.Add(m_ProtocolsWithNames[key].Clone().ToString());
                }
                return protNames.ToArray();
            }
        }

        public CHardKeyConfiguration()
        {
            m_Server = string.Empty;
            // The default protocol is TCP/IP, whose key is ncacn_ip_tcp.
            m_Protocol = "ncacn_ip_tcp";
            m_EndPoint = string.Empty;
        }

        /// <summary>
        /// Konstruktor kopiujący
        /// </summary>
        public CHardKeyConfiguration(IHardKeyConfiguration conf)
        {
            // Copies the three strings; conf must not be null.
            m_Server = conf.Server;
            m_Protocol = conf.Protocol;
            m_EndPoint = conf.EndPoint;
        }

        #region ISerializable Members

        /// <summary>
        /// Private and used by serialization; it reads the same keys that GetObjectData writes.
        /// </summary>
        private CHardKeyConfiguration(SerializationInfo info, StreamingContext context)
        {
            m_Server = info.GetString("Server");
            m_Protocol = info.GetString("Protocol");
            m_EndPoint = info.GetString("EndPoint");
        }

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("Server", Server);
            info.AddValue("Protocol", Protocol);
            info.AddValue("EndPoint", EndPoint);
        }

        #endregion

        public string Server
        {
            get { return m_Server; }
            set { m_Server = value; }
        }

        public string Protocol
        {
            get { return m_Protocol; }
            set { m_Protocol = value; }
        }

        /// <summary>
        /// Właściwość udostępniająca przyjazne użytkownikowi nazwy protokołów
        /// </summary>
        public string UserFriendlyProtocol
        {
            get
            {
                // A null or empty protocol gives an empty string, a known key gives its display
                // name, and any other value is returned as stored.
                if (string.IsNullOrEmpty(m_Protocol))
                {
                    return string.Empty;
                }
                if (m_ProtocolsWithNames.ContainsKey(m_Protocol))
                {
                    return m_ProtocolsWithNames[m_Protocol];
                }
                else
                {
                    return m_Protocol;
                }
            }
            set
            {
                // Only an exact display-name match changes the protocol. "Named Pipes (ncacn_np)"
                // sets ncacn_np, while a raw key such as "ncacn_np" or unknown text matches no
                // value and leaves Protocol unchanged.
                foreach (string key in m_ProtocolsWithNames.Keys)
                {
                    if (m_ProtocolsWithNames[key] == value)
                    {
                        m_Protocol = key;
                    }
                }
            }
        }

        public string EndPoint
        {
            get { return m_EndPoint; }
            set { m_EndPoint = value; }
        }
    }

    /// <summary>
    /// Plain holder of a prefix, licence number, activation code, a seed that starts at -1, and an
    /// internal CLicence reference that starts as null.
    /// </summary>
    public class CServiceLicence
    {
        private string m_Prefix = string.Empty;
        private string m_LicenceNumber = string.Empty;
        private string m_ActiveCode = string.Empty;
        private int m_Seed = -1;
        private CLicence m_Licence = null;

        public CServiceLicence()
        {
        }

        public string Prefix
        {
            get { return m_Prefix; }
            set { m_Prefix = value; }
        }

        public string LicenceNumber
        {
            get { return m_LicenceNumber; }
            set { m_LicenceNumber = value; }
        }

        public string ActiveCode
        {
            get { return m_ActiveCode; }
            set { m_ActiveCode = value; }
        }

        public int Seed
        {
            get { return m_Seed; }
            set { m_Seed = value; }
        }

        internal CLicence Licence
        {
            get { return m_Licence; }
            set { m_Licence = value; }
        }
    }

    public class CCompanyDocumentsInfo
    {
        private string m_CompanyName = string.Empty;
        private string m_CompanyGuid = string.Empty;
        private int m_DeclaredDocumentsCount = 0;
        /// <summary>
        /// Objects built through the public constructor stay read-only, so every setter below
        /// silently ignores writes; only the internal parameterless constructor clears this flag.
        /// </summary>
        private bool m_readOnly = true;

        /// <summary>
        /// Konstruktor do serializacji
        /// </summary>
        internal CCompanyDocumentsInfo()
        {
            m_readOnly = false;
        }

        public CCompanyDocumentsInfo(string m_CompanyName, string m_CompanyGuid, int m_DeclaredDocumentsCount)
        {
            this.m_CompanyName = m_CompanyName;
            this.m_CompanyGuid = m_CompanyGuid;
            this.m_DeclaredDocumentsCount = m_DeclaredDocumentsCount;
        }
        public bool ReadOnly
        {
            get { return m_readOnly; }
        }
        public string CompanyName
        {
            get { return m_CompanyName; }
            set { if (!m_readOnly) m_CompanyName = value; }
        }

        public string CompanyGuid
        {
            get { return m_CompanyGuid; }
            set { if (!m_readOnly) m_CompanyGuid = value; }
        }

        public int DeclaredDocumentsCount
        {
            get { return m_DeclaredDocumentsCount; }
            set { if (!m_readOnly) m_DeclaredDocumentsCount = value; }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class CSerialNumberDocumentsInfo
    {
        private string m_SerialNumber = string.Empty;
        /// <summary>
        /// Starts as an empty array, so DocumentsCount and CompanyDocumentsInfos work before
        /// anything is assigned.
        /// </summary>
        private CCompanyDocumentsInfo[] m_CompanyInfos = new CCompanyDocumentsInfo[0];
        private bool m_readOnly = true;

        /// <summary>
        /// Konstruktor do serializacji
        /// </summary>
        internal CSerialNumberDocumentsInfo()
        {
            m_readOnly = false;
        }

        public CSerialNumberDocumentsInfo(string m_SerialNumber, CCompanyDocumentsInfo[] m_CompanyInfos)
        {
            this.m_SerialNumber = m_SerialNumber;
            // Each element is rebuilt through the public CCompanyDocumentsInfo constructor, so the
            // stored items are read-only copies that the caller's array cannot reach. A null array
            // leaves the empty default.
            if (m_CompanyInfos != null)
            {
                List<CCompanyDocumentsInfo> listCompInfo = new List<CCompanyDocumentsInfo>();
                foreach (CCompanyDocumentsInfo item in m_CompanyInfos)
                {
                    listCompInfo.Add(new CCompanyDocumentsInfo(item.CompanyName, item.CompanyGuid, item.DeclaredDocumentsCount));
                }
                this.m_CompanyInfos = listCompInfo.ToArray();
            }
        }

        public bool ReadOnly
        {
            get { return m_readOnly; }
        }

        public string SerialNumber
        {
            get { return m_SerialNumber; }
            set { if (!m_readOnly) m_SerialNumber = value; }
        }

        public int DocumentsCount
        {
            get
            {
                // Sums DeclaredDocumentsCount over all stored companies, so counts of 10 and 25
                // give 35; with no companies the result is 0.
                int docCount = 0;
                foreach (CCompanyDocumentsInfo item in m_CompanyInfos)
                {
                    docCount += item.DeclaredDocumentsCount;
                }
                return docCount;
            }
        }

        [System.Xml.Serialization.XmlArrayItem(ElementName = "CCompanyDocumentsInfo", IsNullable = true, Type = typeof(CCompanyDocumentsInfo))]
        [System.Xml.Serialization.XmlArray]
        public CCompanyDocumentsInfo[] CompanyDocumentsInfos
        {
            get
            {
                // Returns fresh read-only copies on every read, so changing the returned array or
                // its items does not touch this object.
                List<CCompanyDocumentsInfo> listCompInfo = new List<CCompanyDocumentsInfo>();
                foreach (CCompanyDocumentsInfo item in m_CompanyInfos)
                {
                    listCompInfo.Add(new CCompanyDocumentsInfo(item.CompanyName, item.CompanyGuid, item.DeclaredDocumentsCount));
                }
                return listCompInfo.ToArray();
            }
            set
            {
                // Ignored on a read-only object. Otherwise the stored array is replaced, not
                // merged: null clears it, and each given item is copied into a new read-only
                // instance.
                if (!m_readOnly)
                {
                    m_CompanyInfos = new CCompanyDocumentsInfo[0];
                    if (value != null)
                    {
                        List<CCompanyDocumentsInfo> listCompInfo = new List<CCompanyDocumentsInfo>();
                        foreach (CCompanyDocumentsInfo item in value)
                        {
                            listCompInfo.Add(new CCompanyDocumentsInfo(item.CompanyName, item.CompanyGuid, item.DeclaredDocumentsCount));
                        }
                        m_CompanyInfos = listCompInfo.ToArray();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Carries either one licence or a list, depending on the constructor. Licence and Licences
    /// each derive the other view, and both return null when the constructor got null.
    /// </summary>
    public class CancelLicenceChangingEventArgs : EVRIVIKCancelDataChangingEventArgs
    {
        private LicenceOperationType m_licenceOperationType;
        private ILicence m_Licence;
        private IList<ILicence> m_Licences;

        public CancelLicenceChangingEventArgs(ILicence licence, DataChangeType changeType, LicenceOperationType licenceOperationType)
            : base(changeType)
        {
            // The licence is kept by reference, whereas LicenceChangedEventArgs keeps a copy.
            this.m_Licence = licence;
            this.m_licenceOperationType = licenceOperationType;
        }

        public CancelLicenceChangingEventArgs(IList<ILicence> licences, DataChangeType changeType, LicenceOperationType licenceOperationType)
            : base(changeType)
        {
            this.m_Licences = licences;
            this.m_licenceOperationType = licenceOperationType;
        }

        public LicenceOperationType LicenceOperation
        {
            get { return m_licenceOperationType; }
        }

        public ILicence Licence
        {
            get
            {
                // With only a list, its first element stands in for the single licence; an empty
                // list gives null.
                if (m_Licence == null && m_Licences != null && m_Licences.Count > 0)
                {
                    return m_Licences[0];
                }
                else
                {
                    return m_Licence;
                }
            }
        }

        public IList<ILicence> Licences
        {
            get
            {
                if (m_Licences == null && m_Licence != null)
                {
                    // A single licence is wrapped in a one-element array, which as an IList is
                    // fixed-size, so Add or Remove on it throws NotSupportedException.
                    return new ILicence[] { m_Licence };
                }
                else
                {
                    return m_Licences;
                }
            }
        }
    }

    public class LicenceChangedEventArgs : DataChangedEventArgs
    {
        private LicenceOperationType m_licenceOperationType;
        private ILicence m_Licence = null;
        private IList<ILicence> m_Licences = null;

        /// <summary>
        /// The licence must not be null, since its ID is read for the base constructor. A CLicence
        /// copy made through CopyFrom is stored instead of the caller's object.
        /// </summary>
        public LicenceChangedEventArgs(ILicence licence, DataChangeType dcht, LicenceOperationType licenceOperationType)
            : base(licence.ID, dcht)
        {
            this.m_Licence = new CLicence(licence);
            this.m_licenceOperationType = licenceOperationType;
        }
        public LicenceChangedEventArgs(IList<ILicence> licences, DataChangeType dcht, LicenceOperationType licenceOperationType)
            : base(GetIds(licences), dcht)
        {
            // The list itself is stored by reference, unlike the single-licence case.
            this.m_Licences = licences;
            this.m_licenceOperationType = licenceOperationType;
        }

        /// <summary>
        /// Collects each licence's ID in list order for the base event; a null list is passed on as
        /// null.
        /// </summary>
        private static List<IIdentifier> GetIds(IEnumerable<ILicence> licences)
        {
            if (licences == null)
            {
                return null;
            }
            List<IIdentifier> ids = new List<IIdentifier>();
            foreach (var item in licences)
            {
                ids.Add(item.ID);
            }
            return ids;
        }

        public LicenceOperationType LicenceOperation
        {
            get { return m_licenceOperationType; }
        }

        public ILicence Licence
        {
            get
            {
                // Same derivation as in CancelLicenceChangingEventArgs: the first list element, or
                // null for an empty list.
                if (m_Licence == null && m_Licences != null && m_Licences.Count > 0)
                {
                    return m_Licences[0];
                }
                else
                {
                    return m_Licence;
                }
            }
        }

        public IList<ILicence> Licences
        {
            get
            {
                if (m_Licences == null && m_Licence != null)
                {
                    return new ILicence[] { m_Licence };
                }
                else
                {
                    return m_Licences;
                }
            }
        }


    }


}
