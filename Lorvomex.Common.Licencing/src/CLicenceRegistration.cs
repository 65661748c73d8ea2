/*
 * Describes one licence registration: the requested prefix, how users are verified, an optional
 * problem callback and parent prefixes. The licence, operation and status are filled in later
 * through setters. Every public constructor runs _PreparePrefixes, so RealPrefix holds the prefix
 * only when it is six characters long. The internal copy constructor builds a copy with its own
 * licence, operation and prefix list, and CLockLicenceRegistration relies on it.
 */
using System.Collections.Generic;

namespace Lorvomex.Common.Licencing
{
    public class CLicenceRegistration : ILicenceRegistration
    {
        private LicenceEventDelegate m_LicenceProblem;
        private string m_Prefix = string.Empty;
        private string m_RealPrefix = string.Empty;
        private ILicence licence;
        private LicenceEventType status;
        private UserVerificationType m_UserVerification;
        private bool m_VerificationEnabled = true;
        private List<string> m_ParentLicencePrefixes = new List<string>();
        private Lorvomex.Common.Users.IOperation operation;
        private Lorvomex.Common.Defs.IIdentifier m_RegistrationRightId;

        public static readonly int ShortPrefixLenght = 3;
        public static readonly int LongPrefixLenght = 6;

        public CLicenceRegistration()
        {
            m_Prefix = string.Empty;
            m_RealPrefix = string.Empty;
            m_LicenceProblem = null;
        }

        private void _PreparePrefixes(string licence_Prefix)
        {
            // Null becomes an empty prefix. RealPrefix is kept only for a prefix of
            // LongPrefixLenght (6) characters: "ABCDEF" sets both, while "ABC" sets Prefix and
            // leaves RealPrefix empty.
            if (string.IsNullOrEmpty(licence_Prefix))
            {
                m_Prefix = string.Empty;
            }
            else
            {
                m_Prefix = licence_Prefix;
            }
            if (m_Prefix.Length == LongPrefixLenght)
            {
                m_RealPrefix = m_Prefix;
            }
            else
            {
                m_RealPrefix = string.Empty;
            }
        }

        /// <summary>
        /// Builds a NotLicenced registration with no problem callback, so VerificationEnabled reads
        /// false even though its field defaults to true. A null right id becomes CIdentifier.Empty.
        /// </summary>
        public CLicenceRegistration(string licence_Prefix, Lorvomex.Common.Defs.IIdentifier m_RegistrationRightId)
        {
            _PreparePrefixes(licence_Prefix);
            this.m_UserVerification = UserVerificationType.NotLicenced;
            if (m_RegistrationRightId != null)
            {
                this.m_RegistrationRightId = m_RegistrationRightId;
            }
            else
            {
                this.m_RegistrationRightId = Lorvomex.Common.Defs.CIdentifier.Empty;
            }
        }

        /// <summary>
        /// Defaults to ConcurrentUser verification with verification enabled and no parent
        /// prefixes.
        /// </summary>
        public CLicenceRegistration(string licence_Prefix, Lorvomex.Common.Defs.IIdentifier m_RegistrationRightId, LicenceEventDelegate m_LicenceProblem)
            : this(licence_Prefix, m_RegistrationRightId, m_LicenceProblem, UserVerificationType.ConcurrentUser, true)
        {
        }

        public CLicenceRegistration(string licence_Prefix, Lorvomex.Common.Defs.IIdentifier m_RegistrationRightId, LicenceEventDelegate m_LicenceProblem, UserVerificationType m_UserVerification, bool m_VerificationEnabled)
            : this(licence_Prefix, m_RegistrationRightId, m_LicenceProblem, m_UserVerification, m_VerificationEnabled, (List<string>)null)
        {
        }

        public CLicenceRegistration(string licence_Prefix, Lorvomex.Common.Defs.IIdentifier m_RegistrationRightId, LicenceEventDelegate m_LicenceProblem, UserVerificationType m_UserVerification, bool m_VerificationEnabled, List<string> parentLicencePrefixes)
        {
            _PreparePrefixes(licence_Prefix);
            this.m_LicenceProblem = m_LicenceProblem;
            this.m_UserVerification = m_UserVerification;
            this.m_VerificationEnabled = m_VerificationEnabled;
            if (m_RegistrationRightId != null)
            {
                this.m_RegistrationRightId = m_RegistrationRightId;
            }
            else
            {
                this.m_RegistrationRightId = Lorvomex.Common.Defs.CIdentifier.Empty;
            }
            if (parentLicencePrefixes != null)
            {
                // The given prefixes are copied into this object's own list, so later changes to
                // the caller's list are not seen here.
                m_ParentLicencePrefixes.AddRange(parentLicencePrefixes);
            }
        }

        /// <summary>
        /// konstruktor kopiujący obiektu
        /// </summary>
        internal CLicenceRegistration(ILicenceRegistration original)
        {
            m_Prefix = original.Prefix;
            // The problem callback is not copied; CLockLicenceRegistration sets it on the copy
            // afterwards.
            m_LicenceProblem = null;
            m_RealPrefix = original.RealPrefix;
            m_UserVerification = original.UserVerification;
            m_VerificationEnabled = original.VerificationEnabled;
            // Reads the original's RegistrationRightId property, which returns the operation's Id
            // when an operation is set, so the copy stores that Id as its own right id.
            if (original.RegistrationRightId == null)
            {
                m_RegistrationRightId = null;
            }
            else
            {
                m_RegistrationRightId = new Lorvomex.Common.Defs.CIdentifier(original.RegistrationRightId);
            }
            // original.ParentLicencePrefixes must not be null; its items go into this copy's own
            // list.
            if (original.ParentLicencePrefixes.Count > 0)
            {
                m_ParentLicencePrefixes.AddRange(original.ParentLicencePrefixes.ToArray());
            }
            licence = null;
            operation = null;
            if (original.Licence != null)
            {
                // The licence and operation are copied into new objects, so the copy does not
                // share them with the original.
                licence = new CLicence(original.Licence);
            }
            if (original.Operation != null)
            {
                operation = new Lorvomex.Common.Users.COperation(original.Operation);
            }
            status = original.Status;
        }

        #region ILicenceRegistration Members
        public string Prefix
        {
            get { return m_Prefix; }
            internal set { m_Prefix = value; }
        }

        public string RealPrefix
        {
            get { return m_RealPrefix; }
            set { m_RealPrefix = value; }
        }

        public Lorvomex.Common.Defs.IIdentifier RegistrationRightId
        {
            get
            {
                // An assigned operation takes precedence over the id given at construction.
                if (operation != null)
                {
                    return operation.Id;
                }
                else
                {
                    return m_RegistrationRightId;
                }
            }
        }

        public LicenceEventDelegate LicenceProblem
        {
            get { return m_LicenceProblem; }
            internal set { m_LicenceProblem = value; }
        }

        public ILicence Licence
        {
            get { return licence; }
            internal set { licence = value; }
        }

        public LicenceEventType Status
        {
            get { return status; }
            internal set { status = value; }
        }

        public UserVerificationType UserVerification
        {
            get { return m_UserVerification; }
        }

        public bool VerificationEnabled
        {
            // A NotLicenced registration always reports verification as disabled, whatever flag it
            // was built with.
            get { return m_VerificationEnabled && !NotLicenced; }
        }

        public Lorvomex.Common.Users.IOperation Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        public bool NotLicenced
        {
            get { return (m_UserVerification == UserVerificationType.NotLicenced); }
        }

        public List<string> ParentLicencePrefixes
        {
            // Returns the internal list itself, so a caller's changes affect this registration.
            get { return m_ParentLicencePrefixes; }
            internal set { m_ParentLicencePrefixes = value; }
        }
        #endregion
    }
}
