/*
 * Holds the server name recorded when a company is added, and carries it through custom
 * ISerializable serialization. The copy and string constructors both end by setting ServerName.
 * GetObjectData writes the single "ServerName" entry that the serialization constructor reads
 * back, so the two key strings must stay identical.
 */
using System;
using Lorvomex.Common.Defs;
using System.Configuration;

namespace Lorvomex.Common.Subjects.Company
{
    [Serializable()]
    public class CCompanyAddingTrace : ICompanyAddingTrace, System.Runtime.Serialization.ISerializable
    {
        #region Constructors

        public CCompanyAddingTrace() { }
        /// <summary>
        /// Copies only ServerName by chaining to the string constructor; a null argument throws
        /// NullReferenceException when its ServerName is read.
        /// </summary>
        public CCompanyAddingTrace(ICompanyAddingTrace addedCompany):this(addedCompany.ServerName){ }
        public CCompanyAddingTrace(string serverName) 
        {
            ServerName = serverName;
        }

        #endregion

        #region ICompanyAddfingTrace members

        [DefaultSettingValue("")]
        public string ServerName { get; set; }

        #endregion

        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
            {
                return false;
            }
            else
            {
                CCompanyAddingTrace other = obj as CCompanyAddingTrace ;
                if (other == null)
                {
                    return false;
                }

                return string.Equals(this.ServerName, other.ServerName);
            }
        }

        public override int GetHashCode() 
        {
            return base.GetHashCode();
        }

        #region ISerializable Members

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("ServerName", this.ServerName);
        }

        /// <summary>
        /// If the "ServerName" entry is missing or unreadable, the exception message goes to
        /// EVRIVIKConsole.WriteRedLine and ServerName stays null, so deserialization carries on
        /// instead of failing.
        /// </summary>
        public CCompanyAddingTrace(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            try
            {
                this.ServerName = info.GetString("ServerName");
            }
            catch (Exception headEx)
            {
                EVRIVIKConsole.WriteRedLine(headEx.Message);
            }
        }

        #endregion
    }
}
