using System;
using System.Data.Common;
using System.Collections.Generic;

using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Reprezentuje profil użytkownika
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("LorvomexCOM.CUser.20.0")]
    public class CUser : CDataTargetFasade, IUser, IDRInterpreter
    {
        #region Nested types

        ///<summary>
        ///Wsparcie dla CUser w zakresie CRUD;
        ///</summary>
        private class UserSupp : CDataSupplierOO<IUser>
        {
            public UserSupp()
                : base(FUsers.NewUser,
                    FUsers.GetUser,
                    FUsers.SaveUser,
                    FUsers.VerifyUser,
                    FUsers.RemoveUser)
            { }
        };

        #endregion

        #region Constants
        /// <summary>
        /// Wartość null dla SID.
        /// </summary>
        public const string NullSid = "S-1-0-0";
        #endregion

        #region Fields
        private CIdentifier id;

        ///<summary>
        ///Nazwa użytkownika
        ///</summary>
        private string loginName;

        ///<summary>
        ///Opis
        ///</summary>
        private string description;

        ///<summary>
        ///Czy konto jest aktywne
        ///</summary>
        private bool disabled;

        ///<summary>
        ///Sposób uwierzytelniania
        ///</summary>
        private UserAuthenticationMode authenticationMode;

        ///<summary>
        ///Data aktywności od
        ///</summary>
        private DateTime activeFrom;

        ///<summary>
        ///Data aktywności do
        ///</summary>
        private DateTime activeTo;

        ///<summary>
        ///Hasło
        ///</summary>
        private string password;

        /// <summary>
        /// Data zmiany hasła.
        /// </summary>
        private DateTime passwordLastChanged;

        ///<summary>
        ///Dane konfiguracyjne
        ///</summary>
        private Dictionary<string, object> configurationData;

        ///<summary>
        ///Czy użytkownik jest ukryty.
        ///</summary>
        private bool hidden;

        ///<summary>
        ///Typ użytkownika. Obecnie jest to nazwa skrócona profilu licencjonowania lub nazwa grupy Active Directory (pusty łańcuch dla użytkownika zwykłego).
        ///</summary>
        private string userType = String.Empty;

        private UserSupp m_us = new UserSupp();
        #endregion

        #region Constructors


        public CUser(IUser srcUser)
        {
            // Throws UsersInvalidCopyFromSourceException when srcUser is null or is not an IUser.
            CopyFrom(srcUser);
        }


        /// <summary>
        /// Replaces the settings with those decoded from the row. The current format is tried
        /// first, and the older format only when the current one reports an error. A null column,
        /// or both decoders leaving nothing, yields an empty dictionary, so configurationData is
        /// never null after this method returns.
        /// </summary>
        internal void GetConfigurationFromRow(DSUsers.UsersRow row)
        {
            configurationData = null;

            if ((!row.IsConfigDataNull()) &&
                FUsers.UnPrepareUserConfigurationData(row.Id, row.Guid,
                    row.LoginName, row.ConfigData, out configurationData).Error)
            {
                FConfig.UnPrepareConfigurationDataOld(row.Id, row.Guid,
                    row.LoginName, row.ConfigData, out configurationData);
            }
            if (configurationData == null)
            {
                configurationData = new Dictionary<string, object>();
            }

            // Must run after the null check above, because it reads configurationData directly.
            ReadSidFromConfig();
        }

        #region SID

        /// <summary>
        /// Odczytuje SID z przechowywanej konfiguracji.
        /// </summary>
        private void ReadSidFromConfig()
        {
            // Reset first so that a SID from earlier data never survives when the stored entry is
            // missing.
            DomainSid = NullSid;
            if (configurationData.ContainsKey("{77FE263D-58FE-455e-B313-A8C687844523}"))
            {
                // The SID sits in a nested dictionary under the outer key. A value of any other
                // type under that key is treated as missing and leaves NullSid.
                Dictionary<string, object> AzConfig = configurationData["{77FE263D-58FE-455e-B313-A8C687844523}"] as Dictionary<string, object>;
                if (AzConfig != null && AzConfig.ContainsKey("{B3863BA7-4AA9-4929-BBD3-70D0A467FBCC}"))
                    DomainSid = AzConfig["{B3863BA7-4AA9-4929-BBD3-70D0A467FBCC}"].ToString();
            }
        }

        /// <summary>
        /// Zapisuje SID do przechowywanej konfiguracji.
        /// </summary>
        private void SaveSid2Config()
        {
            // Writes only into an existing nested dictionary. When the outer entry is absent or is
            // not a dictionary, nothing is created and the SID is not stored, so a later load
            // reads NullSid.
            if (configurationData.ContainsKey("{77FE263D-58FE-455e-B313-A8C687844523}"))
            {
                Dictionary<string, object> AzConfig = configurationData["{77FE263D-58FE-455e-B313-A8C687844523}"] as Dictionary<string, object>;
                if (AzConfig == null)
                    return;

                if (AzConfig.ContainsKey("{B3863BA7-4AA9-4929-BBD3-70D0A467FBCC}"))
                    AzConfig["{B3863BA7-4AA9-4929-BBD3-70D0A467FBCC}"] = DomainSid;
                else
                    AzConfig.Add("{B3863BA7-4AA9-4929-BBD3-70D0A467FBCC}", DomainSid);
            }
        }
        #endregion


        /// <summary>
        /// Builds a user from a typed database row. A null PwdLastChange falls back to the current
        /// time, a null UserType to an empty string and a null Hidden to false. The configuration
        /// passed on is null, so the chained constructor first installs an empty dictionary, which
        /// GetConfigurationFromRow then replaces.
        /// </summary>
        internal CUser(DSUsers.UsersRow row)
            : this(new CIdentifier(row.Id, row.Guid),
                    row.LoginName,
                    row.Description,
                    row.Disabled,
                    (UserAuthenticationMode)row.Authentication,
                    row.ActiveFrom,
                    row.ActiveTo,
                    row.LoginPwd,
                    row.IsNull("PwdLastChange") ? EVRIVIKDateTime.Now : row.PwdLastChange,
                    null,
                    row.IsUserTypeNull() ? String.Empty : row.UserType,
                    !row.IsNull("Hidden") && row.Hidden)
        {
            // Any exception while decoding the stored settings leaves the user with an empty
            // configuration instead of failing the load. DomainSid is NullSid in that case,
            // because the constructor chain and ReadSidFromConfig both set it before anything here
            // can throw.
            try
            {
                this.Password = row.LoginPwd;
                GetConfigurationFromRow(row);
            }
            catch (Exception)
            {
                configurationData = new Dictionary<string, object>();
            }
        }

        /// <summary>
        /// A new user starts disabled, with standard logon, an activity period from the minimum to
        /// the maximum date, and NullSid as the domain SID.
        /// </summary>
        public CUser()
            : this(CIdentifier.Empty, String.Empty, "", true,
                 UserAuthenticationMode.UsingStandardLogon,
                EVRIVIKDateTime.MinValue,
                EVRIVIKDateTime.MaxValue,
                    String.Empty,
                new Dictionary<string, object>())
        {
            DomainSid = NullSid;
        }


        /// <summary>
        /// Tworzy nowy obiekt CUser
        /// </summary>
        /// <param name="loginName">Nazwa lub login użytkownika</param>
        /// <param name="description">Opis użytkownika</param>
        /// <param name="disabled">true dla wyłączenia konta</param>
        /// <param name="authMode">sposób uwierzytelniania</param>
        /// <param name="activeFrom">Aktywny od</param>
        /// <param name="activeTo">Aktywny do</param>
        /// <param name="password">Hasło</param>
        /// <param name="configurationData">Dane konfiguracyjne</param>
        public CUser(string loginName, string description, bool disabled, UserAuthenticationMode authMode,
            DateTime activeFrom, DateTime activeTo, string password, Dictionary<string, object> configurationData)
            : this(CIdentifier.Empty, loginName, description, disabled, authMode, activeFrom, activeTo, password, configurationData)
        { }


        /// <summary>
        /// Tworzy nowy obiekt CUser
        /// </summary>
        /// <param name="id">Identyfikator użytkownika</param>
        /// <param name="loginName">Nazwa lub login użytkownika</param>
        /// <param name="description">Opis użytkownika</param>
        /// <param name="disabled">true dla wyłączenia konta</param>
        /// <param name="authMode">sposób uwierzytelniania</param>
        /// <param name="activeFrom">Aktywny od</param>
        /// <param name="activeTo">Aktywny do</param>
        /// <param name="password">Hasło</param>
        /// <param name="configurationData">Dane konfiguracyjne</param>
        public CUser(IIdentifier id, string loginName, string description, bool disabled, UserAuthenticationMode authMode,
                    DateTime activeFrom, DateTime activeTo, string password, Dictionary<string, object> configurationData)
            : this(id, loginName, description, disabled, authMode,
                activeFrom, activeTo, password, EVRIVIKDateTime.Now, configurationData, String.Empty, false, NullSid)
        { }

        /// <summary>
        /// Tworzy nowy obiekt CUser
        /// </summary>
        /// <param name="id">Identyfikator użytkownika</param>
        /// <param name="loginName">Nazwa lub login użytkownika</param>
        /// <param name="description">Opis użytkownika</param>
        /// <param name="disabled">true dla wyłączenia konta</param>
        /// <param name="authMode">sposób uwierzytelniania</param>
        /// <param name="activeFrom">Aktywny od</param>
        /// <param name="activeTo">Aktywny do</param>
        /// <param name="password">Hasło</param>
        /// <param name="passwordLastChanged">Data ostatniej zmiany hasła.</param>
        /// <param name="configurationData">Dane konfiguracyjne</param>
        /// <param name="userType">Typ użytkownika. Nazwa skrócona użytkownika obecnie może zawierać jedynie nazwę profilu licencjonowania
        /// lub nazwę grupy Active Directory (pusty łańcuch dla użytkownika zwykłego).</param>
        /// <param name="hidden">Czy użytkownik ma być ukryty</param>
        public CUser(IIdentifier id, string loginName, string description, bool disabled, UserAuthenticationMode authMode,
                    DateTime activeFrom, DateTime activeTo, string password, DateTime passwordLastChanged, Dictionary<string, object> configurationData, string userType, bool hidden)
            : this(id, loginName, description, disabled, authMode,
                    activeFrom, activeTo, password, passwordLastChanged, configurationData, userType, hidden, NullSid)
        { }

        /// <summary>
        /// Tworzy nowy obiekt CUser
        /// </summary>
        /// <param name="id">Identyfikator użytkownika</param>
        /// <param name="loginName">Nazwa lub login użytkownika</param>
        /// <param name="description">Opis użytkownika</param>
        /// <param name="disabled">true dla wyłączenia konta</param>
        /// <param name="authMode">sposób uwierzytelniania</param>
        /// <param name="activeFrom">Aktywny od</param>
        /// <param name="activeTo">Aktywny do</param>
        /// <param name="password">Hasło</param>
        /// <param name="passwordLastChanged">Data ostatniej zmiany hasła.</param>
        /// <param name="configurationData">Dane konfiguracyjne</param>
        /// <param name="userType">Typ użytkownika. Nazwa skrócona użytkownika obecnie może zawierać jedynie nazwę profilu licencjonowania
        /// lub nazwę grupy Active Directory (pusty łańcuch dla użytkownika zwykłego).</param>
        /// <param name="hidden">Czy użytkownik ma być ukryty</param>
        /// <param name="domainSid">Identyfikator bezpieczeństwa domeny do której należy użytkownik. Uwaga, należy użyć EVRIVIKUtility.ConvertSidToString.</param>
        public CUser(IIdentifier id, string loginName, string description, bool disabled, UserAuthenticationMode authMode,
            DateTime activeFrom, DateTime activeTo, string password, DateTime passwordLastChanged, Dictionary<string, object> configurationData, string userType, bool hidden, string domainSid)
        {
            Id = id;
            LoginName = loginName;
            Description = description;
            Disabled = disabled;
            Authentication = authMode;
            ActiveFrom = activeFrom;
            ActiveTo = activeTo;
            Password = password;
            PasswordLastChanged = passwordLastChanged;
            // A null configuration is replaced by an empty dictionary, so ConfigurationData is not
            // null right after construction.
            ConfigurationData = configurationData != null ? configurationData : new Dictionary<string, object>();
            UserType = userType;
            Hidden = hidden;
            // A null or empty SID becomes NullSid. Any other string is kept as given, without a
            // format check.
            DomainSid = (String.IsNullOrEmpty(domainSid)) ? NullSid : domainSid;

        }
        #endregion

        #region Properties
        /// <summary>
        /// Identyfikator użytkownika
        /// </summary>
        [DisplayName("Id")]
        public override IIdentifier Id
        {
            get
            {
                return id;
            }
            set
            {
                // Whatever IIdentifier is assigned, the field holds a CIdentifier built from it.
                id = new CIdentifier(value);

            }
        }

        /// <summary>
        /// Nazwa lub login użytkownika
        /// </summary>
        [DisplayName("Login")]
        public string LoginName
        {
            get
            {
                return loginName;
            }
            set
            {
                loginName = value;
            }
        }

        /// <summary>
        /// Opis użytkownika
        /// </summary>
        [DisplayName("Opis")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        /// <summary>
        /// True jeśli konto jest nieaktywne
        /// </summary>
        [DisplayName("Konto wyłączone")]
        public bool Disabled
        {
            get
            {
                return disabled;
            }
            set
            {
                disabled = value;
            }
        }

        /// <summary>
        /// Sposób uwierzytelnienia użytkownika
        /// </summary>
        [DisplayName("Sposób uwierzytelniania")]
        public UserAuthenticationMode Authentication
        {
            get
            {
                return authenticationMode;
            }
            set
            {
                authenticationMode = value;
            }
        }

        /// <summary>
        /// Data od kiedy konto jest aktywne
        /// </summary>
        [DisplayName("Aktywny od")]
        public DateTime ActiveFrom
        {
            get
            {
                return activeFrom;
            }
            set
            {
                activeFrom = value;
            }
        }

        /// <summary>
        /// Data do kiedy konto jest aktywne
        /// </summary>
        [DisplayName("Aktywny do")]
        public DateTime ActiveTo
        {
            get
            {
                return activeTo;
            }
            set
            {
                activeTo = value;
            }
        }

        /// <summary>
        /// Konfiguracja użytkownika
        /// </summary>
        [ComVisible(false)]
        [DisplayName("Konfiguracja użytkownika")]
        public Dictionary<string, object> ConfigurationData
        {
            get
            {
                return configurationData;
            }
            set
            {
                configurationData = value;
            }
        }

        /// <summary>
        /// Hasło użytkownika
        /// </summary>
        [DisplayName("Hasło")]
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        /// <summary>
        /// Data ostatniej zmiany hasła.
        /// </summary>
        [DisplayName("Data ostatniej zmiany hasła")]
        public DateTime PasswordLastChanged
        {
            get
            {
                return passwordLastChanged;
            }
            set
            {
                passwordLastChanged = value;
            }
        }

        /// <summary>
        /// Typ użytkownika. Obecnie jest to nazwa skrócona profilu licencjonowania lub nazwa grupy Active Directory (pusty łańcuch dla użytkownika zwykłego).
        /// </summary>
        [DisplayName("Typ użytkownika")]
        public string UserType
        {
            get
            {
                return userType;
            }
            set
            {
                userType = value;
            }
        }

        /// <summary>
        /// Czy użytkownik jest ukryty.
        /// </summary>
        [DisplayName("Ukryty")]
        public bool Hidden
        {
            get { return hidden; }
            set { hidden = value; }
        }

        /// <summary>
        /// Identyfikator bezpieczeństwa domeny do której należy użytkownik. Należy użyć formatu jak w EVRIVIKUtility.ConvertSidToString.
        /// </summary>
        public string DomainSid { get; set; }

        #endregion

        #region Methods

        #region ICopyFrom members
        public override void CopyFrom(object source)
        {
            IUser us = source as IUser;
            // A null or non-IUser source throws. COperation.CopyFrom, by contrast, ignores such a
            // source.
            if (us == null)
            {
                throw new UsersInvalidCopyFromSourceException();
            }
            Id = us.Id;
            ActiveFrom = us.ActiveFrom;
            ActiveTo = us.ActiveTo;
            Authentication = us.Authentication;
            // The dictionary reference is shared, not cloned. Later edits to the settings,
            // including the SID written by ToDataRow, also reach the source.
            ConfigurationData = us.ConfigurationData;
            Description = us.Description;
            Disabled = us.Disabled;
            LoginName = us.LoginName;
            Password = us.Password;
            PasswordLastChanged = us.PasswordLastChanged;
            UserType = us.UserType;
            Hidden = us.Hidden;
            DomainSid = us.DomainSid;

            base.CopyFrom(source);
        }

        #endregion

        #region IDR
        public DSUsers.UsersRow ToDataRow()
        {
            // The row comes from a fresh table, and NewUsersRow does not add it to that table.
            DSUsers.UsersDataTable tab = new DSUsers.UsersDataTable();
            DSUsers.UsersRow myRow = tab.NewUsersRow();
            myRow.Id = this.Id.IntId;
            myRow.Guid = this.Id.GuidId;
            myRow.LoginName = this.LoginName;
            myRow.ActiveFrom = this.ActiveFrom;
            myRow.ActiveTo = this.ActiveTo;
            myRow.Authentication = (short)this.Authentication;

            // Must come before the serialization below so that the stored bytes carry the current
            // DomainSid. It changes ConfigurationData in place, and any object sharing that
            // dictionary sees the change.
            SaveSid2Config();

            byte[] data;
            // ConfigData receives the prepared bytes only when preparation succeeds.
            myRow.ConfigData = FUsers.PrepareUserConfigurationData(Id.IntId, Id.GuidId, LoginName, out data, ConfigurationData).Error ? null : data;
            myRow.Description = this.Description;
            myRow.Disabled = this.Disabled;
            myRow.LoginPwd = this.Password;
            myRow.PwdLastChange = PasswordLastChanged;
            // A null or empty user type is stored as database null. Loading maps null back to an
            // empty string, so both come back as empty.
            if (String.IsNullOrEmpty(UserType))
                myRow.SetUserTypeNull();
            else
                myRow.UserType = UserType;
            myRow.Hidden = Hidden;

            return myRow;
        }
        #endregion

        protected override IDaltedorDataSupplier GetDataSupplier()
        {
            return m_us;
        }

        #endregion
        /// <summary>
        /// The user is always reported as fully read, and assignments are ignored.
        /// </summary>
        public override bool CompleteRead
        {
            get { return true; }
            set { }
        }

        protected override IResult OnCompare(IDataTargetFasade obj, out bool result)
        {
            result = false;
            CResult res = EVRIVIKParamsValidator.Validate("OnCompare",
                new CParamValidator("obj", obj));
            IUser user = obj as IUser;
            if (user == null)
            {
                res.Add(new System.ArgumentException(Resource.ObjectToCompareInvalidType));
            }
            // CompareUsers runs only when obj passed validation and is an IUser. Otherwise result
            // stays false and the collected errors are returned.
            if (res.Success)
            {
                res.Add(FUsers.CompareUsers(this, user, out result));
            }
            return res;
        }

        #region IDR
        /// <summary>
        /// Interpretuje obiekt reprezentujący pojedyńczy rekord danych w bazie SQL
        /// </summary>
        /// <param name="dbReader">Obiekt zorientowany wokół pojedyńczego rekordu obiektu zwracanego przez obiekt Command</param>
        /// <param name="columns">Nie używane</param>
        /// <returns>true jeśli nie wystąpił błąd</returns>
        [ComVisible(false)]
        public bool Read(DbDataReader dbReader,
            Dictionary<string, string> columns)
        {
            CResult res = new CResult("CUser_Read");
            // The cast throws InvalidCastException for any reader that is not a DALDataReader.
            DALDataReader drg = (DALDataReader)dbReader;
            IUser us = this;
            // columns is passed on to FUsers.ReadUser as given. The method returns false when
            // ReadUser reports an error, and exceptions propagate.
            res.Check(FUsers.ReadUser(drg, columns, us));
            if (res.Error)
            {
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Zwraca login użytkownika
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns null when LoginName was assigned null, for example by CopyFrom.
            return LoginName;
        }
    };
}
