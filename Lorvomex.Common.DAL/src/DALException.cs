/*
 * Defines the exceptions and warnings thrown by the data-access layer, all built on
 * EVRIVIKException or EVRIVIKWarning, so callers can catch one specific failure or any
 * DALException at once. Most types only pass a message, a format string with arguments, or an
 * inner exception to the base, and each also has a public serialization constructor. Types that
 * carry extra data, such as entity, resource, table, plugin, parameter or property names, write it
 * in GetObjectData under a string key. They read it back in the serialization constructor with the
 * same key, so the two must change together. DALPluginParameterIncorrectException also notifies
 * handlers, kept per server session, each time it is built with a parameter name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using System.Transactions;
using Lorvomex.Common.DAL.Validation;
using System.Collections.Generic;
using System.Data;

namespace Lorvomex.Common.DAL
{
    #region class DALException

    /// <summary>
    /// Marked Serializable and paired with the (SerializationInfo, StreamingContext) constructor
    /// and the GetObjectData override, so this exception and its subclasses can be serialized and
    /// rebuilt; the suppression silences the analyzer rule about the standard constructor set.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors"),
    Serializable()]
        public class DALException : EVRIVIKException
    {
            /// <summary>
            /// Passes an empty string as the message. The parameterless constructors of the
            /// subclasses below reach it through base(), so instances made that way also start from
            /// an empty message.
            /// </summary>
            protected DALException() : base(string.Empty)
            { }

            /// <summary>
            /// Rebuilds a DALException from serialized data; each subclass that keeps its own
            /// fields chains to it before reading its extra keys.
            /// </summary>
            public DALException(SerializationInfo information, StreamingContext context) : base(information, context) { }

            /// <summary>
            /// Takes a finished message with no format arguments; subclasses with fixed texts, such
            /// as DALUserNotExistsException, use this path.
            /// </summary>
            public DALException(string s) : base(s) { }

            /// <summary>
            /// Passes the format string and its arguments to the base unchanged;
            /// DALDuplicatedDBNameException and DALAlienUserException rely on this to put their
            /// name into the {0} slot.
            /// </summary>
            public DALException(string s, params object[] p) : base(s, p) { }

            /// <summary>
            /// Wraps another exception with no extra message; DALCreateDBException and
            /// DALDeadLockException(Exception) route here.
            /// </summary>
            public DALException(Exception e) : base(e) { }

            /// <summary>
            /// Wraps an inner exception together with an extra message; the transaction, DTC and
            /// initialization exceptions below use this overload.
            /// </summary>
            public DALException(Exception e, string s) : base(e, s) { }

            /// <summary>
            /// Virtual flag that is true here and for every subclass in this file except two:
            /// DALPluginNotConfiguredException overrides it to false, and
            /// DALPluginConfigurationCanceledException inherits that false value.
            /// </summary>
            public virtual bool ManageExceptionInDAL
            {
                get { return true; }
            }

            /// <summary>
            /// Adds nothing of its own. Subclasses that keep fields call it first and then add
            /// their keys, so the base state is always written before theirs.
            /// </summary>
            public override void GetObjectData(SerializationInfo information, StreamingContext context)
            {
                base.GetObjectData(information, context);
            }
        }
        #endregion

    #region class DALWarning 
    /// <summary>
    /// Warning counterpart of DALException, built on EVRIVIKWarning. Its message and parameterless
    /// constructors are protected, so only subclasses can create instances directly.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    public class DALWarning : EVRIVIKWarning
    {
        protected DALWarning(string message, params object[] p) : base(message, p) { }
        protected DALWarning() : base() { }
        public DALWarning(SerializationInfo information, StreamingContext context) : base(information, context) {}
    }
    #endregion DALWarning

    #region DALInternalException 
    /// <summary>
    /// Reprezentuje błąd programisty
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable]
    public class DALInternalException : DALException
    {
        /// <summary>
        /// Internal, so only code in this assembly can raise it with a custom format string and
        /// arguments.
        /// </summary>
        internal DALInternalException(string msg, params object[] p)
            : base(msg, p) { }

        /// <summary>
        /// Chains to the format constructor with the resource message and an empty argument array,
        /// so new DALInternalException() carries DALResource.DALInternalExceptionMsg.
        /// </summary>
        internal DALInternalException() : this(DALResource.DALInternalExceptionMsg) { }

        public DALInternalException(
System.Runtime.Serialization.SerializationInfo information,
System.Runtime.Serialization.StreamingContext context)
            : base(information, context) { }

    }
    #endregion DALInternalException

    #region DALNotSupportedServerVersionException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable]
    public class DALNotSupportedServerVersionException : DALException
    {
        /// <summary>
        /// The message has one {0} slot, filled with FResources.SystemNameInMessage_D through the
        /// base format constructor. The constructor takes no arguments, so nothing about the
        /// rejected server goes into the message.
        /// </summary>
        internal DALNotSupportedServerVersionException()
            : base("Wskazany serwer bazy danych jest w wersji niezgodnej z wymaganiami {0}." , FResources.SystemNameInMessage_D)
        { }

        public DALNotSupportedServerVersionException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }


    }
    #endregion

    #region class DALNotEnoughtPermissionsToCreateDBException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable()]
    public class DALNotEnoughtPermissionsToCreateDBException : DALException
    {
        /// <summary>
        /// Fixed message with no arguments; being internal, it can only be raised from this
        /// assembly, while the public serialization constructor lets it be rebuilt anywhere.
        /// </summary>
        internal DALNotEnoughtPermissionsToCreateDBException()
            : base("Użytkownik nie ma wystarczających praw do założenia bazy danych.")
        { }

        public DALNotEnoughtPermissionsToCreateDBException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }
    }
    #endregion

    #region class DALNotEnoughtPermissionsToAttachDBException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable()]
    public class DALNotEnoughtPermissionsToAttachDBException : DALException
    {
        /// <summary>
        /// Same shape as the create-database case, with a fixed message about attaching a company
        /// database.
        /// </summary>
        internal DALNotEnoughtPermissionsToAttachDBException()
            : base("Użytkownik nie ma wystarczających praw do dołączenia firmy.")
        { }

        public DALNotEnoughtPermissionsToAttachDBException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }
    }
    #endregion

    #region class DALNotEnoughtPermissionsToCreateServerLoginsException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable()]
    public class DALNotEnoughtPermissionsToCreateServerLoginsException : DALException
    {
        /// <summary>
        /// Fixed message about creating server logins; like the other permission exceptions it
        /// carries no data besides the text.
        /// </summary>
        internal DALNotEnoughtPermissionsToCreateServerLoginsException()
            : base("Użytkownik nie ma wystarczających praw do utworzenia loginów na serwerze.")
        { }

        public DALNotEnoughtPermissionsToCreateServerLoginsException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }
    }
    #endregion

    #region class DALDuplicatedDBNameException 
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable]
    public class DALDuplicatedDBNameException : DALException
    {
        /// <summary>
        /// dbName is the single format argument for the {0} slot, so the rejected name appears in
        /// the message. The name is not kept in a property, so catch blocks can only read it from
        /// the message text.
        /// </summary>
        internal DALDuplicatedDBNameException(string dbName)
            : base("Baza {0} już istnieje. Proszę wprowadzić inną nazwę.", dbName) { }
   
        public DALDuplicatedDBNameException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }

    }
    #endregion


    #region class DALAlienUserException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable]
    public class DALAlienUserException : DALException
    {
        /// <summary>
        /// login fills the {0} slot of the message; as with the duplicated-name case, no separate
        /// property keeps it.
        /// </summary>
        internal DALAlienUserException(string login)
            : base("Podany {0} pochodzi z innego serwera baz danych", login) { }

        public DALAlienUserException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }
    }
    #endregion

    #region class CDALUserValidationException
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable]
    public class DALUserValidationException : DALException
    {
        /// <summary>
        /// Takes a ready-made validation message and forwards it without format arguments.
        /// </summary>
        internal DALUserValidationException(string msg)
            : base(msg) { }

        public DALUserValidationException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }
    }
    #endregion

    #region class DALUserNotExistsException
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable]
    public class DALUserNotExistsException : DALException
    {
        /// <summary>
        /// Fixed message; no login or server name is included.
        /// </summary>
        internal DALUserNotExistsException()
            : base("Użytkownik nie istnieje na serwerze") { }

        public DALUserNotExistsException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }
    }
    #endregion

    #region class DALDumyDBException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable]
    public class DALDumyDBException : DALException
    {
        /// <summary>
        /// Public, unlike most neighbouring exceptions, so code outside this assembly can also
        /// throw it with its own message.
        /// </summary>
        public DALDumyDBException(string msg)
            : base(msg) { }

        public DALDumyDBException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }
    }
    #endregion

    #region class DALTransactionException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable()]
    public class DALTransactionException : DALException
    {
        /// <summary>
        /// Reaches DALException() and so an empty message; being protected, only subclasses can use
        /// it.
        /// </summary>
        protected DALTransactionException() : base() { }

        public DALTransactionException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }

        /// <summary>
        /// Accepts only a TransactionException as the inner exception; wrapping any other exception
        /// type needs a different class, such as DALDTCException.
        /// </summary>
        public DALTransactionException(TransactionException e, string s) : base(e, s) { }
    }
    #endregion

    #region class DALDTCException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable()]
    public class DALDTCException : DALException
    {
        protected DALDTCException() : base() { }

        public DALDTCException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }

        /// <summary>
        /// One of three wrapping overloads. C# overload resolution picks the TransactionException
        /// or SqlException overload when the argument's static type matches, and the Exception
        /// overload otherwise; all three reach the same DALException(Exception, string) base.
        /// </summary>
        public DALDTCException(TransactionException e, string s) : base(e, s) { }

        public DALDTCException(Exception e, string s)
            : base(e, s) { }

#pragma warning disable 0618
        /// <summary>
        /// Warning 0618, about members marked Obsolete, is disabled only around this overload
        /// because it names System.Data.SqlClient.SqlException, and it is restored right after.
        /// </summary>
        public DALDTCException(System.Data.SqlClient.SqlException e, string s)
            : base(e, s) { }

#pragma warning restore 0618

    }
    #endregion

    #region DALEntityNotRegisteredException

    /// <summary>
    /// Wyjątek informujący, że encja danych (tabela, widok) nie jest zarejestrowana dla danego rozszerzenia modelu danych.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable]
    public class DALEntityNotRegisteredException : DALException
    {
        /// <summary>
        /// Holds the entity name given to the public constructor; it stays null for instances made
        /// through the protected constructor.
        /// </summary>
        private string m_EntityName;

        /// <summary>
        /// Nazwa encji danych, której nie ma
        /// </summary>
        public string EntityName
        {
            get { return m_EntityName; }
        }

        /// <summary>
        /// Tworzy nową instancję wyjątku.
        /// </summary>
        /// <param name="entityName">Nazwa encji, której nie ma.</param>
        public DALEntityNotRegisteredException(string entityName)
            : base(EVRIVIKUtility.FormatString( DALResource.EntityNotRegistered, entityName))
        {
            m_EntityName = entityName;
        }

        protected DALEntityNotRegisteredException() : base() { }

        public DALEntityNotRegisteredException(
        System.Runtime.Serialization.SerializationInfo information,
        System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        {
            // Reads the EntityName key written by GetObjectData. SerializationInfo.GetString
            // throws SerializationException when the key is absent, so data written without it
            // cannot be deserialized into this type.
            m_EntityName = information.GetString("EntityName");
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(information, context);
            // The key must stay "EntityName" to match what the serialization constructor reads.
            information.AddValue("EntityName", EntityName);
        }

    }
    #endregion

    #region DALResourceNotInstalledException

    /// <summary>
    /// Wyjątek informujący, że zasób nie jest zainstalowany.
    /// </summary>
    [Serializable]
    public class DALResourceNotInstalledException : DALException
    {
        /// <summary>
        /// Resource name reported by the exception; its serialization key is "ResourceName", which
        /// matches the property rather than the field's spelling.
        /// </summary>
        private string resourceName;

        /// <summary>
        /// Tworzy nową instancję wyjątku.
        /// </summary>
        /// <param name="resourceName">Nazwa zasobu</param>
        public DALResourceNotInstalledException(string resourceName)
            : base(DALResource.ResourceNotInstalled, resourceName)
        {
            // The name has already gone into DALResource.ResourceNotInstalled as a format argument
            // in the base call. Keeping it here exposes it through ResourceName and lets it
            // survive serialization.
            this.resourceName = resourceName;
        }

        protected DALResourceNotInstalledException() : base() { }

        public DALResourceNotInstalledException(
        System.Runtime.Serialization.SerializationInfo information,
        System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        {
            // The key must match the "ResourceName" value added in GetObjectData; a missing key
            // throws SerializationException.
            resourceName = information.GetString("ResourceName");
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("ResourceName", ResourceName);
        }

        /// <summary>
        /// Nazwa zasobu
        /// </summary>
        public string ResourceName
        {
            get { return resourceName; }
        }
    }
    #endregion

    #region DALEntityNotInstalledException
    /// <summary>
    /// Wyjątek informujący, że encja danych (tabela) nie jest zainstalowana.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable]
    public class DALEntityNotInstalledException : DALException
    {
        /// <summary>
        /// Keeps the whole DataTable, not only its name. GetObjectData serializes it as an object
        /// under "Dt", so the table travels with the exception.
        /// </summary>
        private DataTable m_DataTable;

        /// <summary>
        /// Tabela, którą trzeba zainstalować
        /// </summary>
        public DataTable Dt
        {
            get { return m_DataTable; }
        }

        /// <summary>
        /// Internal constructor that takes a ready message. DALEntityAlreadyInstalledException uses
        /// it to store the same table under a different message.
        /// </summary>
        internal DALEntityNotInstalledException(DataTable dt, string msg)
            : base(msg) { m_DataTable = dt; }
        
        /// <summary>
        /// Tworzy nową instancję wyjątku.
        /// </summary>
        /// <param name="dt">Tabela do zainstalowania.</param>
        public DALEntityNotInstalledException(DataTable dt)
            : base(EVRIVIKUtility.FormatString(DALResource.TableIsNotInstalled, dt.TableName))
        {
            // dt.TableName is read in the base call before this line runs, so a null dt throws
            // NullReferenceException and this exception is never built.
            m_DataTable = dt;
        }
    
        protected DALEntityNotInstalledException() : base() { }

        public DALEntityNotInstalledException(
        System.Runtime.Serialization.SerializationInfo information,
        System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        {
            // Restores the table by casting the "Dt" value; the key must match the one
            // GetObjectData writes.
            m_DataTable = (DataTable)information.GetValue("Dt", typeof(DataTable));
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("Dt", Dt);
        }
    }
    #endregion

    #region DALEntityAlreadyInstalledException
    /// <summary>
    /// Wyjątek informujący, że encja danych (tabela) jest już zainstalowana.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable]
    public class DALEntityAlreadyInstalledException : DALEntityNotInstalledException
    {
        /// <summary>
        /// Tworzy nową instancję wyjątku.
        /// </summary>
        /// <param name="dt">Tabela, która jest już zainstalowana</param>
        public DALEntityAlreadyInstalledException(DataTable dt)
            : base(dt, EVRIVIKUtility.FormatString(DALResource.TableIsAlreadyInstalled, dt.TableName))
        { }

        /// <summary>
        /// Because this class derives from DALEntityNotInstalledException, a catch for that type
        /// also catches this one; put a catch clause for this type first to tell the two apart.
        /// </summary>
        protected DALEntityAlreadyInstalledException() : base() { }

        public DALEntityAlreadyInstalledException(
        System.Runtime.Serialization.SerializationInfo information,
        System.Runtime.Serialization.StreamingContext context)
            : base(information, context){ }
    }
    #endregion

    #region DALPluginConfigurationCanceledException

    /// <summary>
    /// Derives from DALPluginNotConfiguredException, so catching that type also catches a cancelled
    /// configuration, and the Plugin property and the false ManageExceptionInDAL come with it.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable()]
    public class DALPluginConfigurationCanceledException : 
        DALPluginNotConfiguredException
    {
        protected DALPluginConfigurationCanceledException() : base() { }

        /// <summary>
        /// Supplies the fixed resource message to the base's (message, plugin) constructor, so only
        /// the plugin varies between instances.
        /// </summary>
        public DALPluginConfigurationCanceledException(IDALPlugin plugin) : base(DALResource.DALPluginConfigurationCanceledException
            , plugin) { }

        public DALPluginConfigurationCanceledException(System.Runtime.Serialization.SerializationInfo information, 
            System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }
    }

    #endregion

    #region DALPluginNotConfiguredException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable]
    public class DALPluginNotConfiguredException : DALException
    {
        /// <summary>
        /// Plugin reported by the exception. GetObjectData writes the object itself under "Plugin",
        /// so serializing the exception requires the plugin instance to be serializable as well; a
        /// null plugin is written as null.
        /// </summary>
        private IDALPlugin m_Plugin;

        public IDALPlugin Plugin
        {
            get { return m_Plugin; }
        }

        public DALPluginNotConfiguredException(string message, IDALPlugin plugin)
            : base(message)
        {
            m_Plugin = plugin;
        }

        protected DALPluginNotConfiguredException(): base() { }

        public DALPluginNotConfiguredException(
        System.Runtime.Serialization.SerializationInfo information,
        System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        {
            // Casts the "Plugin" value back to IDALPlugin; a plugin stored as null comes back as
            // null.
            m_Plugin = (IDALPlugin)information.GetValue("Plugin", typeof(IDALPlugin));
        }
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
        {

            base.GetObjectData(information, context);
            information.AddValue("Plugin", Plugin);
        }

        /// <summary>
        /// Overrides the base value of true with false; DALPluginConfigurationCanceledException
        /// does not override it again, so it reports false too.
        /// </summary>
        public override bool ManageExceptionInDAL
        {
            get
            {
                return false;
            }
        }
    }

    #endregion

    #region DALPluginNotRegisteredException

    /// <summary>
    /// Wyjątek informujący, że nie rozszerzenie jest zarejestrowane dla danego modelu danych.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable]
    public class DALPluginNotRegisteredException : DALException
    {
        /// <summary>
        /// Tworzy nową instancję wyjątku.
        /// </summary>
        /// <param name="pluginName">Nazwa rozszerzenia, które nie jest zarejestrowane</param>
        public DALPluginNotRegisteredException(string pluginName)
            : base(EVRIVIKUtility.FormatString( DALResource.PluginNotRegistered, pluginName)) { }


        /// <summary>
        /// Protected parameterless form; the plugin name passed to the public constructor only
        /// shapes the message and is not stored.
        /// </summary>
        protected DALPluginNotRegisteredException() : base() { }

        public DALPluginNotRegisteredException(
        System.Runtime.Serialization.SerializationInfo information,
        System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }

    }
    #endregion

    /// <summary>
    /// Wyjątek pojawia się wtedy gdy aplikacja ma już zainstalowanych pluginów, które w extendedProperties 
    /// tabel pozostałych pluginow mają informację o plugienie codes. Pojawi się zatem gdy codes
    /// nie będzie zainstalowany.
    /// </summary>
    [Serializable]
    public class MissingTableExtendedPropertiesException : DALException
    {

        /// <summary>
        /// The table name only appears in the formatted message; this class stores no property for
        /// it.
        /// </summary>
        public MissingTableExtendedPropertiesException(string dataTableName)
            : base(EVRIVIKUtility.FormatString(DALResource.MissingTableExtendedProperties, dataTableName)) { }


        protected MissingTableExtendedPropertiesException() : base() { }

        public MissingTableExtendedPropertiesException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            :base(information, context){ }
    }
    #region DALIncorrectTableExtendedPropertiesException
    /// <summary>
    /// Zgłaszany jeżeli występuje niekompletna/niepoprawna informacja o rozszerzeniu, z
    /// którego pochodzi
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable]
    public class DALIncorrectTableExtendedPropertiesException : DALException
    {
        /// <summary>
        /// Name of the table whose extended properties were found incomplete or wrong. Unlike most
        /// names on the exceptions here, it is settable after construction.
        /// </summary>
        private string m_TableName;

        /// <summary>
        /// Public constant whose value equals its own name; it is exposed for callers and is not
        /// read inside this class.
        /// </summary>
        public const string OwnerFullName = "OwnerFullName";
        
        private string[] m_PropertyNames;

        /// <summary>
        /// The property names are joined with " ," for the message, so ("Orders", "A", "B") gives
        /// "A ,B" as the second format argument, and with no names the joined text is empty. The
        /// array reference itself is stored as passed.
        /// </summary>
        public DALIncorrectTableExtendedPropertiesException(string dataTableName, params string[] propertyNames)
            : base(EVRIVIKUtility.FormatString( DALResource.IncorrectTableExtendedProperties, 
            dataTableName, string.Join(" ,", propertyNames))) 
        {
            m_TableName = dataTableName;
            m_PropertyNames = propertyNames;
        }

        public string TableName
        {
            get { return m_TableName; }
            set { m_TableName = value; }
        }

        /// <summary>
        /// Returns and accepts the stored array reference directly. The message was built once in
        /// the constructor, so replacing or editing the array later does not change it.
        /// </summary>
        public string[] PropertyNames
        {
            get { return m_PropertyNames; }
            set { m_PropertyNames = value; }
        }

        protected DALIncorrectTableExtendedPropertiesException() : base() { }

        public DALIncorrectTableExtendedPropertiesException(System.Runtime.Serialization.SerializationInfo information,
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        {
            TableName = information.GetString("TableName");

            // The value is read as object and cast with as, so anything that is not a string[]
            // gives a null PropertyNames instead of an exception.
            object prop = information.GetValue("PropertyNames", typeof(object));

            PropertyNames = prop as string[];

        }


        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(information, context);

            // Both keys must match the names read back in the serialization constructor.
            information.AddValue("TableName", TableName);
            information.AddValue("PropertyNames", PropertyNames);
        }
    }
    #endregion

    /// <summary>
    /// Holds string constants for lock-related names: resource, type, owner, timeout, count,
    /// result, number and limit. Each value equals its own identifier, and the class has no
    /// instance state.
    /// </summary>
    public class DALLocksParams 
    {
        public const string ResourceName = "ResourceName";
        public const string LockType = "LockType";
        public const string LockOwner = "LockOwner";
        public const string LockTimeOut = "LockTimeOut";
        public const string LocksCount = "LocksCount";
        public const string LockResult = "LockResult";
        public const string LockNumber = "LockNumber";
        public const string LocksLimit = "LocksLimit";
    }


    #region DALPluginNotInitializedException

    /// <summary>
    /// Informuje, że wykorzystana metoda lub właściwość obiektu, który implementuje IDALPlugin 
    /// nie została ustawiona przez użytkownika i wykorzystanie jej może doprowadzić do wyjątku braku referencji.
    /// </summary>
    [Serializable]
    public class DALPluginNotInitializedException : DALException
    {
        /// <summary>
        /// Tworzy nową instancję DALPluginNotInitializedException
        /// </summary>
        /// <param name="pluginName">Nazwa wtyczki, która nie została zainicjalizowana</param>
        public DALPluginNotInitializedException(string pluginName)
            : base(EVRIVIKUtility.FormatString(DALResource.PluginNotInitialized,  pluginName))
        {
            // Only this constructor marks the exception as not traceable; instances from the
            // protected or serialization constructors do not set Traceable here.
            Traceable = false;
        }

        protected DALPluginNotInitializedException() : base() { }

        public DALPluginNotInitializedException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }
    #endregion

    #region SensitiveDALPluginException

    /// <summary>
    /// Wyjątek oznaczony atrybutem Traceable = false po propagacji
    /// nie jest analizowany na drzewie wyjątków jako wyjątek. 
    /// </summary>
    [Serializable()]
    public class SensitiveDALPluginException : DALException
    {
        /// <summary>
        /// Both names go into a fixed format with two slots: {0} takes the plugin name and {1} the
        /// name of the missing conversion resource.
        /// </summary>
        public SensitiveDALPluginException(string pluginName, string upgradeScriptResName)
            : base(EVRIVIKUtility.FormatString("Plugin {0} nie dostarcza zasobu konwersji {1}",
                   pluginName, upgradeScriptResName))
        {
            Traceable = false;
        }

        protected SensitiveDALPluginException() : base() { }

        public SensitiveDALPluginException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }
    #endregion

    #region DALPluginInitializationErrorException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable]
    public class DALPluginInitializationErrorException : DALException
    {
        public DALPluginInitializationErrorException(string pluginName)
            : base(EVRIVIKUtility.FormatString( DALResource.DALPluginInitializationError,pluginName))
        {
            // Follows the same pattern as DALPluginNotInitializedException: the message carries
            // the plugin name, and Traceable is cleared in this constructor only.
            Traceable = false;
        }

        protected DALPluginInitializationErrorException(): base() { }

        public DALPluginInitializationErrorException(System.Runtime.Serialization.SerializationInfo information,
                                                     System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }
    }
    #endregion

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable]
    public partial class DALPluginParameterIncorrectException : DALException
    {
        /// <summary>
        /// Parameter name reported by the exception; it is restored from the "ParamName" key when
        /// the exception is deserialized.
        /// </summary>
        private string m_ParamName;

        /// <summary>
        /// Per-session holder for the handler list, so each server session keeps its own
        /// subscribers.
        /// </summary>
        private class CSessionData
        {

            /// <summary>
            /// Starts empty in every newly created holder; the CreatedEvent accessors add to and
            /// remove from this list.
            /// </summary>
            public List<ExceptionCreatedEventHandler> CreatedHandlers = new List<ExceptionCreatedEventHandler>();
        }


        /// <summary>
        /// Looks up the holder in FCommonServer.CurrentSession under this type's name, and creates
        /// and stores one on first access. Later calls within the same session therefore return the
        /// same instance. It reads CurrentSession without checking it, and createdHandlers only
        /// reaches it after testing CurrentSessionOpened.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                // The key is the class name, "DALPluginParameterIncorrectException", so every
                // lookup for this type within one session uses the same entry.
                string key = typeof(DALPluginParameterIncorrectException).Name;

                CSessionData result =
                     FCommonServer.CurrentSession.GetData<CSessionData>(key);

                // A null result means no holder has been stored for this session yet, so one is
                // created.
                if (result == null)
                {
                    result = new CSessionData();
                    // Storing the new holder before returning makes handlers added through it last
                    // for the rest of the session.
                    FCommonServer.CurrentSession[key] = result;
                }

                return result;
            }
        }
        

        public string ParamName
        {
            get { return m_ParamName; }
        }

        /// <summary>
        /// paramName serves both as the format argument for the resource message and as the stored
        /// ParamName. It is assigned before Created runs, so handlers already see ParamName. Only
        /// this constructor raises the notification; the protected and serialization constructors
        /// do not.
        /// </summary>
        public DALPluginParameterIncorrectException(string paramName)
            : base(DALResource.IncorrectParameter, paramName)
        {
            m_ParamName = paramName;
            // Handlers run synchronously inside the constructor, so if a handler throws, that
            // exception leaves the new expression and this exception object is never returned.
            Created(this);
        }
        protected DALPluginParameterIncorrectException() : base() { }

        public DALPluginParameterIncorrectException(System.Runtime.Serialization.SerializationInfo information, 
            System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        {
            // Reads the key written by GetObjectData; a missing "ParamName" key throws
            // SerializationException.
            m_ParamName = information.GetString("ParamName");
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("ParamName", ParamName);
        }

        // wzorzec singleton na wszystkie sesje - bo np. Sesja uruchomiona od pluginów stoi nad Sesjami uruchamianymi w obrębie pluginów - które czasem przechodzą
        #region SINGLETON

        private static List<ExceptionCreatedEventHandler> createdHandlers {
            // With an open session this returns the session's own list. Otherwise it returns a
            // fresh empty list on each call, so subscriptions made while no session is open are
            // kept nowhere, and Created then calls no handlers.
            get {
                if (FCommonServer.CurrentSessionOpened)
                    return SessionData.CreatedHandlers  ;              
                else return new List<ExceptionCreatedEventHandler>();
            }
            // The assignment only happens while a session is open; otherwise the value is dropped.
            set 
            {
                if (FCommonServer.CurrentSessionOpened)
                     SessionData.CreatedHandlers = value;
            }
        }

        /// <summary>
        /// Wydarzenie powstania wyjątku
        /// </summary>
        internal static event ExceptionCreatedEventHandler CreatedEvent
        {

            // Contains compares delegates by method and target, so subscribing the same method on
            // the same object twice keeps one entry, and that handler is called once per creation.
            add
            {
                if (!createdHandlers.Contains(value))
                    createdHandlers.Add(value);
            }

            // Removing a handler that was never added does nothing.
            remove
            {
                if (createdHandlers.Contains(value))
                    createdHandlers.Remove(value);
            }
        }

        /// <summary>
        /// Calls every handler in the current list in subscription order, passing the new
        /// exception. Handlers must not subscribe or unsubscribe while being called, because
        /// changing a List&lt;T&gt; during foreach throws InvalidOperationException.
        /// </summary>
        private static void Created(DALPluginParameterIncorrectException ex)
        {

            foreach (ExceptionCreatedEventHandler handler in createdHandlers)
            {
                // A new SessionArgs is built for each call from CurrentSession.SessionId. With no
                // open session the list is empty, so this never runs and CurrentSession is not
                // touched.
                handler(ex, new SessionArgs(FCommonServer.CurrentSession.SessionId));
            }
        }

        #endregion

        /// <summary>
        /// Handler signature: the exception just constructed, and arguments that carry the current
        /// session id.
        /// </summary>
        public delegate void ExceptionCreatedEventHandler(DALPluginParameterIncorrectException ex, SessionArgs e);
    }
  
    #region class DALSQLServerConnectionFailure
    [Serializable]
    public class DALSQLServerConnectionFailure : DALException
    {
        /// <summary>
        /// Takes no details; the message comes only from DALResource.SQLServerConnectionFailure.
        /// </summary>
        public DALSQLServerConnectionFailure()
            : base(DALResource.SQLServerConnectionFailure)
        { }

        public DALSQLServerConnectionFailure(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(information, context);

        }

    }
    #endregion

    #region class DALCreateDBException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable()]
    public class DALCreateDBException : DALException
    {
        /// <summary>
        /// Wraps the underlying failure without adding a message of its own.
        /// </summary>
        public DALCreateDBException(Exception e) : base(e) { }

        protected DALCreateDBException() : base() { }

        public DALCreateDBException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }
    }
    #endregion

    #region class DALDeadLockException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable()]
    public class DALDeadLockException : DALException
    {
        /// <summary>
        /// Offers a formatted-message form and a wrapping form, so a deadlock can be raised
        /// directly or from a caught exception.
        /// </summary>
        public DALDeadLockException(string s, params object[] p) : base(s, p) { }

        public DALDeadLockException(Exception e) : base(e) { }

        protected DALDeadLockException() : base() { }

        public DALDeadLockException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }
    }
    #endregion

    #region Wyjątki wewnętrzne
    #region class DALInitializationException

    /// <summary>
    /// Internal, so code outside this assembly cannot name this type and can only catch it as a
    /// DALException.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable()]
    internal class DALFInitializationException : DALException
    {
        /// <summary>
        /// Private, so not even a subclass can build an instance without a message through this
        /// constructor.
        /// </summary>
        private DALFInitializationException() : base() { }

        public DALFInitializationException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }

        internal DALFInitializationException(Exception exc, string msg) : base(exc, msg) { }

        internal DALFInitializationException(string message) : base(message) { }
    }
    #endregion

    #region class DALReqestIsInvalidException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable()]
    internal class CDALReqestIsInvalidException : DALException
    {
        private CDALReqestIsInvalidException() : base() { }

        public CDALReqestIsInvalidException(System.Runtime.Serialization.SerializationInfo information, 
            System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }

        /// <summary>
        /// Internal format constructor; the message and its arguments go to the base unchanged.
        /// </summary>
        internal CDALReqestIsInvalidException(string message, params object[] p) : base(message, p) { }
    }
    #endregion

    #region class DALExecuteAttemptLimitException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [Serializable]
    public class DALExecuteAttemptLimitException : DALException
    {
        /// <summary>
        /// Internal, and carries no data beyond the resource message
        /// DALResource.EX_ExecuteAttemptLimit.
        /// </summary>
        internal DALExecuteAttemptLimitException()
            : base(DALResource.EX_ExecuteAttemptLimit)
        { }

        public DALExecuteAttemptLimitException(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        {
        }
    }
    #endregion

    #region class DALColumnNotSetInConditionNoSubCondsException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable()]
    public class DALColumnNotSetInConditionNoSubCondsException : DALException
    {
        
        private DALColumnNotSetInConditionNoSubCondsException() : base() { }

        public DALColumnNotSetInConditionNoSubCondsException(System.Runtime.Serialization.SerializationInfo information, 
            System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }

        /// <summary>
        /// Fills {0} with dtName and {1} with dsName through String.Format, then hands the finished
        /// text to the single-string base constructor rather than the format-and-arguments one.
        /// </summary>
        internal DALColumnNotSetInConditionNoSubCondsException(string dtName, string dsName)
            : base(String.Format(DALResource.EX_ColumnNotSetInConditionNoSubConds, dtName, dsName))
        { }


    }
    #endregion

    #endregion

    #region class ObjectSaveWarning
    /// <summary>
    /// Abstract base for warnings raised while saving objects; all its constructors are protected,
    /// so it is only used through subclasses.
    /// </summary>
    [Serializable()]
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    public abstract class ObjectSaveWarning : EVRIVIKWarning
    {
        protected ObjectSaveWarning() : base() { }


        protected ObjectSaveWarning(SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            :
            base(information, context)
        { }

        protected ObjectSaveWarning(string msg) : base(msg) { }

        protected ObjectSaveWarning(string msg, params object[] p) : base(msg, p) { }

        /// <summary>
        /// The base warning constructor takes the message first and the inner exception second, so
        /// the arguments swap places here.
        /// </summary>
        protected ObjectSaveWarning(Exception o, string msg) : base(msg, o) { }

        /// <summary>
        /// Uses the inner exception's own Message, so o must not be null; a null o throws
        /// NullReferenceException before the base constructor runs.
        /// </summary>
        protected ObjectSaveWarning(Exception o) : base(o.Message, o) { }

    }
    #endregion

    #region class DeleteBlockedByModuleException

    /// <summary>
    /// Wyjątek zgłaszany podczas usuwania obiektu w sytuacji istnienia innych 
    /// obiektów na które wskazuje on z poziomu innego modułu
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable()]
    public class DeleteBlockedByModuleException : DALException
    {
        /// <summary>
        /// The module code defaults to an empty string and the row id to -1 until the internal
        /// constructor sets them.
        /// </summary>
        private string m_moduleCode = string.Empty;

        private int m_rowId = -1;

        public string ModuleCode { get { return m_moduleCode; } }

        public int RowId { get { return m_rowId; } }


        /// <summary>
        /// Internal. The parameters share the field names, so this. is needed to assign the fields
        /// rather than the parameters themselves.
        /// </summary>
        internal DeleteBlockedByModuleException(string msg, string m_moduleCode, int m_rowId)
            : base(msg)
        {
            this.m_moduleCode = m_moduleCode;
            this.m_rowId = m_rowId;
        }

        public DeleteBlockedByModuleException(SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }

        public override void GetObjectData(SerializationInfo info,
            System.Runtime.Serialization.StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }
    }
    #endregion

    #region class CannotDeleteWithCommonDataException

    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")] 
    [Serializable()]
    public class CannotDeleteWithCommonDataException : DALException
    {
        /// <summary>
        /// A null or empty objName is replaced by the word "obiektu" as the format argument. So
        /// null and "" give the same message, while a name such as "Invoice" appears in the message
        /// itself.
        /// </summary>
        public CannotDeleteWithCommonDataException(string objName)
            : base(DALResource.CannotDeleteWithCommonDataException, String.IsNullOrEmpty(objName) ? "obiektu" : objName)
        {
        }

        public CannotDeleteWithCommonDataException(SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
            : base(information, context)
        { }
    }
    #endregion

    /// <summary>
    /// Serializable, with only a format-string constructor and a serialization constructor; it
    /// carries no fields of its own.
    /// </summary>
    [Serializable()]
    public class DALLockNotExistedException : DALException
    {
        /// <summary>
        /// Public format constructor; apart from deserialization it is the only way to build this
        /// exception.
        /// </summary>
        public DALLockNotExistedException(string s, params object[] p)
            : base(s, p)
        { }

        public DALLockNotExistedException(
        System.Runtime.Serialization.SerializationInfo information,
        System.Runtime.Serialization.StreamingContext context)
            : base(information, context) { }
    }
}
