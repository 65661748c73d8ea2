#region Using directives

using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

#endregion

namespace Lorvomex.Common.Licencing
{
    /// <summary>
    /// Type of hard key.
    /// </summary>
    public enum HKType
    {
        /// <summary>
        /// Local hardware key.
        /// </summary>
        Local,
        /// <summary>
        /// Network hardware key.
        /// </summary>
        Network,
        /// <summary>
        /// Undefined hardware key.
        /// </summary>
        Undefined
    }

    /// <summary>
    /// Hard key properties.
    /// </summary>
    [ComVisible(false)]
    public interface IHKProperties
    {
        /// <summary>
        /// Serial number of hard key.
        /// </summary>
        string SerialNumber { get; }
        /// <summary>
        /// Number of hard key.
        /// </summary>
        uint KeyNumber { get; }
        /// <summary>
        /// Type of hard key.
        /// </summary>
        HKType KeyType { get; }
    }

    /// <summary>
    /// Hard key configuration.
    /// </summary>
    [ComVisible(false)]
    public interface IHardKeyConfiguration
    {
        /// <summary>
        /// Hard key server.
        /// </summary>
        string Server { get; set; }
        /// <summary>
        /// Connection protocol.
        /// </summary>
        string Protocol { get; set; }
        /// <summary>
        /// Connection protocol shown to the user.
        /// </summary>
        string UserFriendlyProtocol { get; set; }
        /// <summary>
        /// Connection end point.
        /// </summary>
        string EndPoint { get; set; }
    }

    /// <summary>
    /// Licence kind.
    /// </summary>
    public enum KindOfLicence
    {
        /// <summary>
        /// Values are implicit and start at 0, so Pusta is the default for an uninitialised field.
        /// Inserting or reordering members shifts every later value and changes the meaning of any
        /// stored or serialized number, e.g. Seryjna is 5 and Trial is 6.
        /// </summary>
        Pusta,
        Demo,
        Edukacyjna,
        Beta,
        Developerska,
        Seryjna,
        Trial,
        Proforma,

    }

    /// <summary>
    /// Licence interface.
    /// </summary>
	[ComVisible(false)]
    public interface ILicence : ISerializable
    {
        /// <summary>
        /// Identifier of licence.
        /// </summary>
        IIdentifier ID { get; set; }

        /// <summary>
        /// Identifier of module.
        /// </summary>
        string Prefix { get; }
        
        /// <summary>
        /// Licence number.
        /// </summary>
        string LicenceNumber { get; set; }
        /// <summary>
        /// Activation code of licence.
        /// </summary>
        string ActivationCode { get; set; }
        /// <summary>
        /// Is licence activated.
        /// </summary>
        bool Activated { get; }
        /// <summary>
        /// Is licence expired.
        /// </summary>
        bool Expired { get; }
        /// <summary>
        /// Is licence connect to licencing server.
        /// </summary>
        bool Online { get; }
        /// <summary>
        /// Is licence inactive.
        /// </summary>
        bool Pending { get; }

        /// <summary>
        /// Check, if program can only hard key is accesibility.
        /// </summary>
        bool HardKey { get; set; }

        /// <summary>
        /// Properties of hard key.
        /// </summary>
        IHKProperties HardKeyPropertis { get; }

        /// <summary>
        /// Is licence visible.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Concurent users limit.
        /// </summary>
        int UsersLimit { get; }


        /// <summary>
        /// Application limit.
        /// </summary>
        int AppLimit { get; }
        /// <summary>
        /// AppLimitText
        /// </summary>
        string AppLimitText { get; }

        /// <summary>
        /// Hardware application limit.
        /// </summary>
        int HardAppLimit { get; }


        /// <summary>
        /// Validate date.
        /// </summary>
        DateTime TimeOut { get; }
        /// <summary>
        /// is trial licence.
        /// </summary>
        bool IsPerpetual { get; }
        /// <summary>
        /// licence Days limit.
        /// </summary>
        int DaysLimit { get; }
        /// <summary>
        /// Type of licence.
        /// </summary>
        KindOfLicence Kind { get; }

        /// <summary>
        /// Details of invalid licence.
        /// </summary>
        string ErrorInfo { get; }


        /// <summary>
        /// Binary data of licence.
        /// </summary>
        string DataCode { get; }

        /// <summary>
        /// Binary data of licence for activation.
        /// </summary>
        string DataCodeActivation { get; }

        /// <summary>
        /// Binary data of licence rendered for updating ui.
        /// </summary>
        string DataCodeUI { get;}


        // Licencing bits
        bool Przelacznik1 { get; }
        bool Przelacznik2 { get; }
        bool Przelacznik3 { get; }
        bool Przelacznik4 { get; }
        bool Przelacznik5 { get; }
        bool Przelacznik6 { get; }

        /// <summary>
        /// Unlike the other licence data, this is settable, so the raw bytes can be replaced after
        /// construction. The derived DataCode strings and switches are not updated by anything
        /// shown here.
        /// </summary>
        byte[] Binary { get; set; }
    }
}
