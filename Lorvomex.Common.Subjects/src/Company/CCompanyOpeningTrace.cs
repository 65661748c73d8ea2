/*
 * Records one opening of a company database: login name, authentication mode, open time and module
 * code, layered on the server, database and firm details kept by CConfiguredDatabaseInfo.
 * Instances come from raw values, from an IConfiguredDatabaseInfo, from a copy of another
 * ICompanyOpeningTrace, or from serialized data; each path sets the base part first and then the
 * four fields here. Equality and serialization both handle the base part before this class's four
 * values.
 */
using System;
using System.Data;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;


namespace Lorvomex.Common.Subjects.Company
{

    [Serializable()]
    public class CCompanyOpeningTrace : CConfiguredDatabaseInfo, ICompanyOpeningTrace
    {

        #region Members

        /// <summary>
        /// Every constructor assigns all four fields, so these initial values never survive
        /// construction.
        /// </summary>
        private string m_LoginName = String.Empty;
        private UserAuthenticationMode m_Authentication = UserAuthenticationMode.UsingStandardLogon;
        private DateTime m_OpenDate = EVRIVIKDateTime.MinValue;
        private string m_ModuleCode = String.Empty;

        #endregion

        #region Constructors
        public CCompanyOpeningTrace(string m_LoginName, UserAuthenticationMode m_Authentication, DateTime m_OpenDate, string m_ModuleCode, string m_serverName, string m_databaseName, string m_firmName)
            : base(m_serverName, m_databaseName, m_firmName)
        {
            // The parameters share the field names, so this. is what makes each assignment reach
            // the field rather than the parameter.
            this.m_LoginName = m_LoginName;
            this.m_Authentication = m_Authentication;
            this.m_OpenDate = m_OpenDate;
            this.m_ModuleCode = m_ModuleCode;
        }

        public CCompanyOpeningTrace(string m_LoginName, UserAuthenticationMode m_Authentication, DateTime m_OpenDate, string m_ModuleCode, IConfiguredDatabaseInfo databaseInfo) : base(databaseInfo)
        {
            this.m_LoginName = m_LoginName;
            this.m_Authentication = m_Authentication;
            this.m_OpenDate = m_OpenDate;
            this.m_ModuleCode = m_ModuleCode;
        }

        /// <summary>
        /// Unlike the two value constructors, this one also hands the source's
        /// ReplicationCommonData to the base.
        /// </summary>
        public CCompanyOpeningTrace(ICompanyOpeningTrace openingTrace) : base(openingTrace.ServerName , openingTrace.DatabaseName, openingTrace.FirmName, openingTrace.ReplicationCommonData)
        {
            m_Authentication = openingTrace.Authentication;
            m_LoginName = openingTrace.LoginName;
            m_ModuleCode = openingTrace.ModuleCode;
            m_OpenDate = openingTrace.OpenDate;
        }

        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
            {
                return false;
            }
            else
            {
                CCompanyOpeningTrace other = obj as CCompanyOpeningTrace;
                if (other == null)
                {
                    return false;
                }

                // LoginName and ModuleCode use instance Equals, so this side must hold non-null
                // strings; the comparison is ordinal and case-sensitive, so "Sales" and "sales"
                // differ.
                if (this.Authentication.Equals(other.Authentication) && (this.LoginName.Equals(other.LoginName)) && (this.ModuleCode.Equals(other.ModuleCode)))
                {
                    // DateTime.Equals compares ticks only, so two times with equal ticks but
                    // different Kind still count as equal.
                    return (this.OpenDate.Equals(other.OpenDate));
                }

                return false;
            }
        }

        /// <summary>
        /// The hash comes from the base alone and leaves the four added fields out; any two objects
        /// this Equals accepts have already passed base.Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region ICompanyOpening Members
        public string LoginName
        {
            get
            {
                return m_LoginName;
            }
            set
            {
                m_LoginName = value;
            }
        }

        public UserAuthenticationMode Authentication
        {
            get
            {
                return m_Authentication;
            }
            set
            {
                m_Authentication = value;
            }
        }

        public DateTime OpenDate
        {
            get
            {
                return m_OpenDate;
            }
            set
            {
                m_OpenDate = value;
            }
        }

        public string ModuleCode
        {
            get
            {
                return m_ModuleCode;
            }
            set
            {
                m_ModuleCode = value;
            }
        }

        #endregion

        #region ICompanyFirmInfo Members

        /// <summary>
        /// Hides the base property with new but only delegates to it, so reads and writes through
        /// either type reach the same base member.
        /// </summary>
        public new string ServerName
        {
            get
            {
                return base.ServerName;
            }
            set
            {
                base.ServerName = value;
            }
        }

        public new string DatabaseName
        {
            get
            {
                return base.DatabaseName;
            }
            set
            {
                base.DatabaseName = value;
            }
        }

        #endregion

        #region ISQLAuthentication Members

        public bool IntegratedLogin
        {
            get
            {
                // Only UsingIntegratedLogon yields true; UsingStandardLogon and every other mode
                // give false.
                return (this.Authentication == UserAuthenticationMode.UsingIntegratedLogon);
            }
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Base entries are restored first; the four keys must match those written by
        /// GetObjectData, and a missing key makes the SerializationInfo getter throw.
        /// </summary>
        public CCompanyOpeningTrace(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
        {
            this.m_LoginName = info.GetString("m_LoginName");
            this.m_Authentication = (UserAuthenticationMode)info.GetValue("m_Authentication", typeof(UserAuthenticationMode));
            this.m_OpenDate = info.GetDateTime("m_OpenDate");
            this.m_ModuleCode = info.GetString("m_ModuleCode");
        }
        new public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The base writes into the same SerializationInfo, so the four keys added below must
            // not collide with names the base uses.
            base.GetObjectData(info, context);

            info.AddValue("m_LoginName", this.m_LoginName);
            info.AddValue("m_Authentication", this.m_Authentication);
            info.AddValue("m_OpenDate", this.m_OpenDate);
            info.AddValue("m_ModuleCode", this.m_ModuleCode);
        }



        #endregion
    }
}
