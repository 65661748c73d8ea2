using System;
using System.Collections.Generic;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Klasa przechowuje informacje o bieżących rolach zalogowanego w SQL-u
    /// użytkownika. Służy również jako kontener dla wymaganych do utworzenia/relogowania
    /// użytkownika informacji.
    /// </summary>
    [Serializable]
    public class DBUserProperties
    {
        #region Fields

        /// <summary>
        /// These four lists are never replaced after construction, so each property always returns
        /// the list passed in for that role.
        /// </summary>
        private IList<string> saUserServerRoles;
        private IList<string> userServerRoles;
        private IList<string> saUserDBRoles;
        private IList<string> userDBRoles;

        #endregion Fields

        #region Public Constructors

        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        /// <param name="saUserServerRoles">Lista ról użytkownika SA na pozimie serwera</param>
        /// <param name="userServerRoles">Lista ról daneg użytkownika na poziomie serwera</param>
        /// <param name="saUserDBRoles">>Lista ról użytkownika SA na poziomie bazy (del)</param>
        /// <param name="userDBRoles">Lista ról danego użytkownika na poziomie bazy</param>
        public DBUserProperties(IList<string> saUserServerRoles, IList<string> userServerRoles, IList<string> saUserDBRoles, IList<string> userDBRoles)
        {
            // Only the references are stored, so the caller and this object share the same lists,
            // and later changes on either side show through the properties. Null is accepted for
            // any list.
            this.saUserServerRoles = saUserServerRoles;
            this.saUserDBRoles = saUserDBRoles;
            this.userServerRoles=userServerRoles;
            this.userDBRoles=userDBRoles;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Lista ról, które posiada użytkownik SA na poziomie serwera
        /// </summary>
        public IList<string> SAUserServerRoles
        {
            // Null when the constructor got null. Callers must check before enumerating.
            get { return saUserServerRoles; }
        }

        /// <summary>
        /// Lista ról, które posiada tworzony/relogowany użytkownik na poziomie serwera
        /// </summary>
        public IList<string> UserServerRoles
        {
            get { return userServerRoles; }
        }

        /// <summary>
        /// Lista ról, które posiada użytkownik SA na poziomie bazy
        /// </summary>
        public IList<string> SAUserDBRoles
        {
            // Kept apart from the user's roles so the administrator's database roles can be
            // compared with those of the user being created or logged in again.
            get { return saUserDBRoles; }
        }

        /// <summary>
        /// Lista ról, które posiada tworzony/relogowany użytkownik na poziomie bazy
        /// </summary>
        public IList<string> UserDBRoles
        {
            get { return userDBRoles; }
        }

        #endregion Public Properties
    }
}
