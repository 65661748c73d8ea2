#region Using directives

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lorvomex.Common.Users;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

#endregion

namespace Lorvomex.Common.Licencing
{
    /// <summary>
    /// Delegate for handling licences problems.
    /// </summary>
    /// <param name="eventType">Type of licence event.</param>
    /// <param name="prefix">Prefix.</param>
    /// <param name="res"><see cref="IResult"/>.</param>
    /// <returns><see cref="IResult"/>.</returns>
    public delegate IResult LicenceEventDelegate(string prefix, LicenceEventType eventType, IResult res);

    /// <summary>
    /// Licence registration for module.
    /// </summary>
	[ComVisible(false)]
    public interface ILicenceRegistration
    {
        /// <summary>
        /// Module that registered licence - real prefix in licencing datavase.
        /// </summary>
        string Prefix { get; }
        /// <summary>
        /// Real module prefix in licencing database.
        /// </summary>
        string RealPrefix { get; set; }
        
        /// <summary>
        /// Licence editing right identifier in module that registered this licence.
        /// </summary>
        IIdentifier RegistrationRightId { get; }
        /// <summary>
        /// <see cref="Licence"/>
        /// </summary>
        LicenceEventDelegate LicenceProblem { get; }
        /// <summary>
        /// <see cref="ILicence"/>.
        /// </summary>
        ILicence Licence { get; }
        /// <summary>
        /// <see cref="LicenceEventType"/>.
        /// </summary>
        LicenceEventType Status { get; }

        /// <summary>
        /// <see cref="Lorvomex.Common.Licencing.UserVerificationType"/>
        /// </summary>
        UserVerificationType UserVerification { get; }
        /// <summary>
        /// <see cref="VerificationEnabled"/>
        /// </summary>
        bool VerificationEnabled { get; }

        /// <summary>
        /// <see cref="Lorvomex.Common.Users.IOperation"/>
        /// </summary>
        IOperation Operation { get; set; }

        /// <summary>
        /// <see cref="NotLicenced"/>.
        /// </summary>
        bool NotLicenced { get; }

        /// <summary>
        /// List of parents licence prefixes
        /// </summary>
        List<string> ParentLicencePrefixes { get;}

    }

    /// <summary>
    /// Licence event types.
    /// </summary>
    public enum LicenceEventType
    {
        /// <summary>
        /// Unknown is 0, the default for an uninitialised field. It also marks an event that was
        /// not yet classified. Add new kinds before ValidLicence or at the end, because reordering
        /// changes the numeric values that are passed to LicenceEventDelegate handlers.
        /// </summary>
        Unknown,
        /// <summary>
        /// Lock licence error.
        /// </summary>
        LockLicenceError,
        /// <summary>
        /// Invalid licence.
        /// </summary>
        InvalidLicence,
        /// <summary>
        /// Licence not found.
        /// </summary>
        LicenceNotFound,
        /// <summary>
        /// Error during searching licence.
        /// </summary>
        FindingLicenceError,
        /// <summary>
        /// Licence expired.
        /// </summary>
        ExpiredLicence,
        /// <summary>
        /// Licence expired and activated.
        /// </summary>
        ExpiredActivatedLicence,
        /// <summary>
        /// To many users logged on.
        /// </summary>
        ToManyUsersLoggedOn,
        /// <summary>
        /// To many users logged on.
        /// </summary>
        ToManyUsersGrantedOn,
        /// <summary>
        /// No permission for module.
        /// </summary>
        NoPermissionToModule,
        /// <summary>
        /// Not supported database server version.
        /// </summary>
        NotSupportedDBServerEdition,
        /// <summary>
        /// Licence expiring soon.
        /// </summary>
        ExpiringSoon,
        /// <summary>
        /// The only kind that reports a usable licence. ExpiringSoon is still listed among the
        /// problem kinds.
        /// </summary>
        ValidLicence
    }

    /// <summary>
    /// Type of user verification.
    /// </summary>
    public enum UserVerificationType
    {
        /// <summary>
        /// Concurrent.
        /// </summary>
        ConcurrentUser,
        /// <summary>
        /// Named.
        /// </summary>
        NamedUser,
        /// <summary>
        /// Not licenced.
        /// </summary>
        NotLicenced
    }

    /// <summary>
    /// These are bit flags. Unknown is 0x0001, not 0, so default(StateOfLicence) matches no named
    /// member. States are combined by OR, e.g. Initialized | Activated = 0x000A. Test with a
    /// bitwise AND, not equality, because equality fails as soon as a second flag is set.
    /// </summary>
    [Flags]
    public enum StateOfLicence
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown        = 0x0001,
        /// <summary>
        /// Initialized.
        /// </summary>
        Initialized    = 0x0002,
        /// <summary>
        /// Authorized.
        /// </summary>
        Authorized     = 0x0004,
        /// <summary>
        /// Activated.
        /// </summary>
        Activated      = 0x0008,
        /// <summary>
        /// Expired.
        /// </summary>
        Expired        = 0x0010
    }

    /// <summary>
    /// Values are implicit starting at 0, so Empty is the default. Keep new members at the end so
    /// existing numeric values keep their meaning.
    /// </summary>
    public enum LicenceOperationType
    {
        /// <summary>
        /// Module empty.
        /// </summary>
        Empty,
        /// <summary>
        /// Activation Module.
        /// </summary>
        Activation,
        /// <summary>
        /// Send data to the licensor.
        /// </summary>
        SendDataToSAGE,
        /// <summary>
        /// Is Hardware key enabled.
        /// </summary>
        HardKeyFlag

    } 
}
