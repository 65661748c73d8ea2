/*
 * Defines the exceptions and the warning raised by replication scope code. Every class derives
 * from one of two abstract bases: ReplicationException, which forwards a resource message and its
 * arguments to EVRIVIKException, or ReplicationWarning, which forwards them to EVRIVIKWarning.
 * Each concrete class picks its message text from ReplicationScopeResource or DALResource. The
 * classes that carry extra data (an IResult or a database name) keep it in a private field. They
 * write that field in GetObjectData and read it back in the SerializationInfo constructor, so the
 * value survives serialization. Most constructors are internal or private, so ordinary instances
 * come from this assembly, and the public SerializationInfo constructors serve deserialization.
 */
namespace Lorvomex.Common.DAL
{
    using System;
    using System.Data;
    using System.Data.Common;
    using Lorvomex.Common.Application;
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.DAL;

    using System.Runtime.Serialization;

    #region Utils

    /// <summary>
    /// Exception that is thrown when replication fails with general error.
    /// </summary>
    [Serializable()]
    public abstract class ReplicationException : EVRIVIKException
    {
        /// <summary>
        /// Takes no message, so the text falls back to whatever EVRIVIKException's parameterless
        /// constructor provides; ReplicationCloseScopeException's protected constructor reaches it
        /// implicitly.
        /// </summary>
        protected ReplicationException()
            : base()
        {
        }

        /// <summary>
        /// The params values go straight to the EVRIVIKException base. Subclasses pass either a
        /// resource format with arguments or a resource text plus a preformatted detail.
        /// </summary>
        protected ReplicationException( string message, params object[] p )
            : base( message, p )
        {
        }

        /// <summary>
        /// Because the class is abstract, this runs only as the base step of a subclass's
        /// SerializationInfo constructor, which then restores its own extra fields.
        /// </summary>
        public ReplicationException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
        }
    }

    /// <summary>
    /// Warning counterpart of ReplicationException, with the same constructor shapes but derived
    /// from EVRIVIKWarning, so it reports a non-fatal condition rather than a failure.
    /// </summary>
    [Serializable()]
    public abstract class ReplicationWarning: EVRIVIKWarning
    {
        protected ReplicationWarning()
            : base()
        {
        }

        protected ReplicationWarning( string message, params object[] p )
            : base( message, p )
        {
        }

        public ReplicationWarning( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
        }
    }

    /// <summary>
    /// Exception that is thrown when replication fails with general error.
    /// </summary>
    [Serializable()]
    public class ReplicationGenericException : ReplicationException
    {
        /// <summary>
        /// msg and p are merged by EVRIVIKUtility.FormatString first, and that single string
        /// becomes the only argument for the EX_REPLICATION_GENERIC resource text.
        /// </summary>
        internal ReplicationGenericException( String msg, params object[] p )
            : base( ReplicationScopeResource.EX_REPLICATION_GENERIC, EVRIVIKUtility.FormatString(msg, p) )
        { }

        /// <summary>
        /// Chains with the NoAdditionalErrorInfoSupplied text as msg and no arguments, so the
        /// generic message still receives a detail argument.
        /// </summary>
        internal ReplicationGenericException()
            : this( ReplicationScopeResource.NoAdditionalErrorInfoSupplied )
        { }

        public ReplicationGenericException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
        }
    }

    [Serializable()]
    public class ReplicationInternalErrorException : ReplicationException
    {
        /// <summary>
        /// Takes its text from DALResource rather than ReplicationScopeResource and passes no
        /// arguments.
        /// </summary>
        internal ReplicationInternalErrorException()
            : base( DALResource.EX_REPL_INTERNAL_ERROR ) { }

        public ReplicationInternalErrorException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
        }
    }

    [Serializable()]
    public class ReplicationCloseScopeException : ReplicationException
    {
        /// <summary>
        /// Leaves the message to the base's parameterless constructor, so a subclass can supply its
        /// own text.
        /// </summary>
        protected ReplicationCloseScopeException() { }

        /// <summary>
        /// Same formatting path as ReplicationGenericException: msg and p are preformatted and
        /// passed as the single argument of the close-scope resource text.
        /// </summary>
        internal ReplicationCloseScopeException( String msg, params object[] p )
            : base( ReplicationScopeResource.EX_REPLICATION_CLOSE_SCOPE, EVRIVIKUtility.FormatString(msg, p) )
        { }

        public ReplicationCloseScopeException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
        }
    }

    [Serializable()]
    public class ReplicationTimeNotSyncedException : ReplicationException
    {
        internal ReplicationTimeNotSyncedException()
            : base( ReplicationScopeResource.EX_REPLICATION_TIME_NOT_SYNCED )
        { }

        public ReplicationTimeNotSyncedException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
        }
    }

    [Serializable()]
    public class ReplicationNoOpenedSessionFoundException : ReplicationException
    {
        internal ReplicationNoOpenedSessionFoundException()
            : base(ReplicationScopeResource.EX_NO_OPENED_SESSION_FOUND)
        { }

        public ReplicationNoOpenedSessionFoundException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
        }
    }

    [Serializable()]
    public class ReplicationTimedOutException : ReplicationException
    {
        internal ReplicationTimedOutException()
            : base(ReplicationScopeResource.EX_REPLICATION_TIMED_OUT)
        { }

        public ReplicationTimedOutException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
        }
    }

    [Serializable()]
    public class ReplicationAlreadyInProgressException : ReplicationException
    {
        internal ReplicationAlreadyInProgressException()
            : base(ReplicationScopeResource.EX_REPLICATION_IN_PROGRESS)
        { }

        public ReplicationAlreadyInProgressException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
        }
    }

    [Serializable()]
    public class ReplicationAlreadyClosedException : ReplicationException
    {
        internal ReplicationAlreadyClosedException()
            : base(ReplicationScopeResource.EX_REPLICATION_ALREADY_CLOSED)
        { }

        public ReplicationAlreadyClosedException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
        }
    }

    [Serializable()]
    public class ReplicationSessionChangeException : ReplicationException
    {
        internal ReplicationSessionChangeException()
            : base(ReplicationScopeResource.EX_REPLICATION_SESSION_CHANGE)
        { }

        public ReplicationSessionChangeException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
        }
    }

    [Serializable()]
    public class ReplicationCanWorkOnlyWithNativeDTCException : ReplicationException
    {
        internal ReplicationCanWorkOnlyWithNativeDTCException()
            : base(ReplicationScopeResource.EX_REPLICATION_NOT_NATIVE_DTC_MODE)
        {
        }

        public ReplicationCanWorkOnlyWithNativeDTCException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
        }
    }

    [Serializable()]
    public class ReplicationUnderlyingServiceException : ReplicationException
    {
        private ReplicationUnderlyingServiceException() 
        { }

        /// <summary>
        /// The result's FinishedOperationDescription becomes the message argument. A null res gives
        /// the _unknown resource text instead, and the null is still stored in res.
        /// </summary>
        internal ReplicationUnderlyingServiceException( IResult res )
            : base( ReplicationScopeResource.EX_REPLICATION_UNDERLYING_SERVICE, (res == null) ? ReplicationScopeResource._unknown : res.FinishedOperationDescription )
        {
            this.res = res;
        }

        public ReplicationUnderlyingServiceException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
            // Reads the value that GetObjectData wrote under the "res" key; the key names in both
            // methods must stay identical.
            this.res = (CResult)information.GetValue( "res", typeof( CResult ) );
        }

        public override void GetObjectData( SerializationInfo information, StreamingContext context )
        {
            base.GetObjectData( information, context );
            // The cast requires res to be a CResult or null; null is stored as null, and any other
            // IResult implementation makes serialization throw InvalidCastException.
            information.AddValue( "res", (object)(CResult)res );
        }

        #region public properties
        public IResult Result { get { return this.res; } }
        #endregion

        #region private state
        private IResult res;
        #endregion
    }

    [Serializable()]
    public class ReplicationPluginNotInitializedException : ReplicationException
    {
        private ReplicationPluginNotInitializedException()
        { }

        /// <summary>
        /// The resource text is formatted here with database as {0} and server as {1}. The result
        /// description, or _unknown when res is null, is passed on as the remaining argument.
        /// </summary>
        internal ReplicationPluginNotInitializedException( string database, string server, IResult res )
            : base( string.Format( ReplicationScopeResource.EX_REPLICATION_PLUGIN_NOT_INITIALIZED, database, server ), 
                   (res == null) ? ReplicationScopeResource._unknown:res.FinishedOperationDescription )
        {
            this.res = res;
        }

        public ReplicationPluginNotInitializedException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
            // Mirrors GetObjectData below: the "res" entry is read back as a CResult.
            this.res = (CResult)information.GetValue( "res", typeof( CResult ) );
        }

        public override void GetObjectData( SerializationInfo information, StreamingContext context )
        {
            base.GetObjectData( information, context );
            information.AddValue( "res", (object)(CResult)res );
        }

        #region public properties
        public IResult Result { get { return this.res; } }
        #endregion

        #region private state
        private IResult res;
        #endregion
    }

    [Serializable()]
    public class ReplicationCannotAquireLockException : ReplicationException
    {
        private ReplicationCannotAquireLockException()
        { }

        /// <summary>
        /// The database name serves twice: it is the argument of the lock-acquire message, and it
        /// is kept so that callers can read it through Database.
        /// </summary>
        internal ReplicationCannotAquireLockException( string database )
            : base( ReplicationScopeResource.EX_REPLICATION_CANNOT_ACQUIRE_LOCK, database )
        {
            this.database = database;
        }

        public ReplicationCannotAquireLockException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
            // GetString reads the entry that GetObjectData stores under "database"; renaming
            // either key breaks round-tripping.
            this.database = information.GetString( "database" );
        }

        public override void GetObjectData( SerializationInfo information, StreamingContext context )
        {
            base.GetObjectData( information, context );
            information.AddValue( "database", database );
        }

        #region public properties
        public string Database { get { return this.database; } }
        #endregion

        #region private state
        private string database;
        #endregion
    }
    
    [Serializable()]
    public class ReplicationCannotReleaseLockException : ReplicationException
    {
        private ReplicationCannotReleaseLockException()
        { }

        /// <summary>
        /// Same pattern as ReplicationCannotAquireLockException, with the release-lock message
        /// text.
        /// </summary>
        internal ReplicationCannotReleaseLockException( string database )
            : base( ReplicationScopeResource.EX_REPLICATION_CANNOT_RELEASE_LOCK, database )
        {
            this.database = database;
        }

        public ReplicationCannotReleaseLockException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
            // Restores the database name saved under the same key by GetObjectData.
            this.database = information.GetString( "database" );
        }

        public override void GetObjectData( SerializationInfo information, StreamingContext context )
        {
            base.GetObjectData( information, context );
            information.AddValue( "database", database );
        }

        #region public properties
        public string Database { get { return this.database; } }
        #endregion

        #region private state
        private string database;
        #endregion
    }

    [Serializable()]
    public class ReplicationNotInProgressException : ReplicationException
    {
        internal ReplicationNotInProgressException()
            : base(ReplicationScopeResource.EX_REPLICATION_NOT_IN_PROGRESS)
        { }

        public ReplicationNotInProgressException( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
        }
    }

    [Serializable()]
    public class ReplicationGenericWarning: ReplicationWarning
    {
        /// <summary>
        /// Private, so code outside this class can create the warning only through the formatting
        /// constructor below or through deserialization.
        /// </summary>
        private ReplicationGenericWarning()
        { }

        /// <summary>
        /// The formatted msg becomes the {0} error text of the generic warning. Unlike the
        /// exceptions, this is a non-fatal EVRIVIKWarning.
        /// </summary>
        internal ReplicationGenericWarning( String msg, params object[] p )
            : base( ReplicationScopeResource.WN_REPLICATION_GENERIC, EVRIVIKUtility.FormatString(msg, p) )
        { }

        public ReplicationGenericWarning( SerializationInfo information, StreamingContext context )
            : base( information, context )
        {
        }
    }
    #endregion
}
