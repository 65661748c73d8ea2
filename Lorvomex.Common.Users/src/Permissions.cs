using System;
using System.Collections.Generic;
using System.Data.Common;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree;


namespace Lorvomex.Common.Users
{
    #region Records interpreters

    #endregion

    #region EventArgs

    /// <summary>
    /// Klasa opisująca zmiany uprawnień.
    /// </summary>
    public class PermissionsChangedEventArgs : DataChangedEventArgs
    {
        #region Fields
        /// <summary>
        /// Both maps are keyed by an int per user or role. Each entry holds that user's or role's
        /// own table of effective permissions.
        /// </summary>
        private Dictionary<int, DSEffPermissions.EffPermDataTable> usersChangedPermissionsDictionary;
        private Dictionary<int, DSEffPermissions.EffPermDataTable> rolesChangedPermissionsDictionary;
        #endregion

        #region Constructors
        /// <summary>
        /// Always reports an empty identifier and DataChangeType.Modify. The affected users and
        /// roles are described only by the two dictionaries. They are stored as passed, with no
        /// copy and no null check, so handlers may receive null.
        /// </summary>
        internal PermissionsChangedEventArgs(Dictionary<int, DSEffPermissions.EffPermDataTable> usersChangedPermissionsDictionary, Dictionary<int, DSEffPermissions.EffPermDataTable> rolesChangedPermissionsDictionary,
            RemoteNotificationInformation remoteNotification)
            : base(CIdentifier.Empty, DataChangeType.Modify, remoteNotification)
        {
            this.usersChangedPermissionsDictionary = usersChangedPermissionsDictionary;
            this.rolesChangedPermissionsDictionary = rolesChangedPermissionsDictionary;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Słownik skrótów kluczy użytkowników, których zmiany dotyczyły, oraz miejscowe kopie tablic [IDSEffPermissions.EffPermDataTable] z IOperation i Area.
        /// IDSEffPermissions.EffPermDataTable jest [DSEffPermissions.EffPermDataTable]. Funkcja zgłaszająca i obsługujące powinny używać raczej interfejsu niż
        /// implementacji.
        /// </summary>
        /// <origvalue>ChangedPermsDict</origvalue>

        [Obsolete("Proszę używać property UsersChangedPermissionsDictionary"), ObsoleteFromAttribute("12.0.54.0")]
        public Dictionary<int, DSEffPermissions.EffPermDataTable> ChangedPermsDict
        {
            // Returns the same dictionary instance as UsersChangedPermissionsDictionary.
            get { return usersChangedPermissionsDictionary; }
        }
        /// <summary>
        /// Słownik skrótów kluczy użytkowników, których zmiany dotyczyły, oraz miejscowe kopie tablic [IDSEffPermissions.EffPermDataTable] z IOperation i Area.
        /// IDSEffPermissions.EffPermDataTable jest [DSEffPermissions.EffPermDataTable]. Funkcja zgłaszająca i obsługujące powinny używać raczej interfejsu niż
        /// implementacji.
        /// </summary>
        /// <origvalue>UsersChangedPermissionsDictionary</origvalue>
        public Dictionary<int, DSEffPermissions.EffPermDataTable> UsersChangedPermissionsDictionary
        {
            get { return usersChangedPermissionsDictionary; }
        }
        /// <summary>
        /// Słownik skrótów kluczy ról, których zmiany dotyczyły, oraz miejscowe kopie tablic [IDSEffPermissions.EffPermDataTable] z IOperation i Area.
        /// </summary>
        public Dictionary<int, DSEffPermissions.EffPermDataTable> RolesChangedPermissionsDictionary
        {
            get { return rolesChangedPermissionsDictionary; }
        }
        #endregion
    }
    /// <summary>
    /// Klasa opisująca zmiany uprawnień użytkowników.
    /// Używać PermissionsChangedEventArgs
    /// </summary>
    [ObsoleteFromAttribute("12.0.2.0")]
    public class UserPermsChangedEventArgs : PermissionsChangedEventArgs
    {
        #region Constructors
        /// <summary>
        /// Adds no state or behaviour, so an instance carries exactly what
        /// PermissionsChangedEventArgs carries.
        /// </summary>
        internal UserPermsChangedEventArgs(Dictionary<int, DSEffPermissions.EffPermDataTable> usersChangedPermissionsDictionary, Dictionary<int, DSEffPermissions.EffPermDataTable> rolesChangedPermissionsDictionary,
            RemoteNotificationInformation remoteNotification)
            : base(usersChangedPermissionsDictionary, rolesChangedPermissionsDictionary,
                remoteNotification)
        {
        }
        #endregion
    }

    #endregion

    /// <summary>
    /// Klasa reprezentująca dane o anulowanych zmianach w uprawnieniach.
    /// </summary>
    public class CancelPermissionsChangingEventArgs : EVRIVIKCancelDataChangingEventArgs
    {
        #region Fields
        private DSEffPermissions.EffPermDataTable changesTable;
        /// <summary>
        /// Starts as an empty string, so Owner is null only when null is assigned.
        /// </summary>
        private string owner = String.Empty;
        #endregion

        #region Constructors

        /// <summary>
        /// Standarowy konstruktor obiektu CancelPermissionsChangingEventArgs.
        /// </summary>
        /// <param name="changeType">Jeden z rodzajów zmiany w uprawnieniach.</param>
        /// <param name="changesTable">Tablica zmian w uprawnieniach.</param>
        public CancelPermissionsChangingEventArgs(DataChangeType changeType, DSEffPermissions.EffPermDataTable changesTable)
            : base(changeType)
        {
            // The table is stored as passed, without a null check, so ChangesTable may return
            // null.
            this.changesTable = changesTable;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Zwraca tabele zmian w uprawnieniach.
        /// </summary>
        public DSEffPermissions.EffPermDataTable ChangesTable
        {
            get
            {
                return changesTable;
            }
        }

        public string Owner
        {
            get
            {
                return owner;
            }
            set
            {
                owner = value;
            }
        }

        #endregion
    }
}
