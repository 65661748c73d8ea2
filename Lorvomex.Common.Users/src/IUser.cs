/*
 * Declares the COM-visible dual-interface contract for a user account. It covers login,
 * description, disabled and hidden flags, authentication mode, an active-from/active-to window,
 * the password and when it last changed, user type, domain SID and a configuration dictionary. The
 * dictionary is kept out of COM.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Users
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IUser : IDataTargetFasade, IDataTargetFasadeVBAAware, IDataTarget, IComparable, ICopyFrom, IIdentifiable
    {
        string LoginName
        {
            get;
            set;
        }

        string Description
        {
            get;
            set;
        }

        bool Disabled
        {
            get;
            set;
        }

        /// <summary>
        /// Selects standard or integrated logon; SidManager.GetDomainUsersAsync loads the stored
        /// users with the integrated value.
        /// </summary>
        UserAuthenticationMode Authentication { get; set; }

        DateTime ActiveFrom
        {
            get;
            set;
        }

        DateTime ActiveTo
        {
            get;
            set;
        }

        string Password
        {
            get;
            set;
        }

        DateTime PasswordLastChanged
        {
            get;
        }

        [ComVisible(false)]
        Dictionary<string, object> ConfigurationData
        {
            get;
        }

        string UserType { get; set; }

        bool Hidden
        {
            get;
            set;
        }

        /// <summary>
        /// Wartość SID jaką posiada użytkownik w domenie
        /// </summary>
        string DomainSid { get; set; }

    }

}
