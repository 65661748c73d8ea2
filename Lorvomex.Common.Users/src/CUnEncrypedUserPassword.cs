using System;
using System.Xml.Serialization;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Password without encryption. Stores unencryptet password in memory only.
    /// </summary>
    public class CUnEncrypedUserPassword : IUserPassword, IEquatable<IUserPassword>
    {
        private string m_Password;

        /// <summary>
        /// Creates new instance of unencrypted password
        /// </summary>
        public CUnEncrypedUserPassword(string unencryptedPassword)
            : this(unencryptedPassword, EVRIVIKDateTime.Now)
        {
            
        }

        /// <summary>
        /// Creates new instance of unencrypted password
        /// </summary>
        public CUnEncrypedUserPassword(string unencryptedPassword, DateTime lastChanged)
        {
            m_Password = unencryptedPassword;
            m_LastChanged = lastChanged;
        }

        /// <summary>
        /// Returns a hash code for this instance. 
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            return m_Password.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="obj">The Object to compare with the current Object. </param>
        public override bool Equals(object obj)
        {
            if (obj is IUserPassword)
            {
                return Equals(obj as IUserPassword);
            }
            else
            {
                return base.Equals(obj);
            }
        }

        #region IUserPassword Members

        /// <summary>
        /// Czy obiekty hasła są identyczne.
        /// </summary>
        public bool Equals(IUserPassword passwordToCompare)
        {
            if (passwordToCompare != null && passwordToCompare.Encrypted)
            {
                throw new UserPasswordCompareImpossibleException();
            }

            return passwordToCompare != null && Password == passwordToCompare.Password;
        }

        /// <summary>
        /// Metoda porownuje zachodzacy w tym obiekcie password z stanen obiektu ktory zostal przekazany
        /// </summary>
        /// <param name="passwordToCompare">hasło zakodowane w obiekcie (IUserPassword)</param>
        /// <returns>True hasla są identczyne, false hasla sa rozne</returns>
        public bool CompareWith(IUserPassword passwordToCompare)
        {
            return Equals(passwordToCompare);
        }

        /// <summary>
        /// Zwraca hasło w formie niezakodowanej.
        /// </summary>
        public string Password
        {
            get { return m_Password; }
        }

        /// <summary>
        /// To hasło nigdy nie będzie zakodowane - zatem zawsze zwracana jest wartość false.
        /// </summary>
        public bool Encrypted
        {
            get { return false; }
        }

        private DateTime m_LastChanged = EVRIVIKDateTime.MinValue;
        /// <summary>
        /// Time of last change of password
        /// </summary>
        public DateTime LastChanged
        {
            get { return m_LastChanged; }
        }
        #endregion
    }
}
