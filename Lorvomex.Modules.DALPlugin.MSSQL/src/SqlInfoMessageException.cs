using System;
using System.Runtime.Serialization;
using System.Data.SqlClient;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
    /// <summary>
    /// The exception that is thrown when kernel encouters SqlInfoMessage information.
    /// </summary>
    [Serializable]
    class SqlInfoMessageException : Exception
    {
        private SqlInfoMessageEventArgs m_SqlInfo;
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Lorvomex.Modules.DALPlugin.MSSQL.SqlInfoMessageException"></see> class.
		/// </summary>
		protected SqlInfoMessageException() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Lorvomex.Modules.DALPlugin.MSSQL.SqlInfoMessageException"></see> class.
        /// </summary>
        /// <param name="sqlInfo">Computed information.</param>
    	public SqlInfoMessageException(SqlInfoMessageEventArgs sqlInfo) : base(sqlInfo.Message)
        {
			// Source comes from the info message rather than defaulting to the code that threw.
			Source = sqlInfo.Source;
			// A null sqlInfo fails in the base call, before this point.
			m_SqlInfo = sqlInfo;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Lorvomex.Modules.DALPlugin.MSSQL.SqlInfoMessageException"></see> 
        /// class with serialized data.
        /// </summary>
        /// <param name="information">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        public SqlInfoMessageException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            // The key must match the one written in GetObjectData; if either is renamed alone, the
            // stored event args are not found when the exception is deserialized.
            m_SqlInfo = (SqlInfoMessageEventArgs) information.GetValue("m_SqlInfo", typeof(SqlInfoMessageEventArgs));
        }
        /// <summary>
        /// When overridden in a derived class, 
        /// sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> with 
        /// information about the exception.
        /// </summary>
        /// <param name="information">The <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> 
        /// that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"></see> 
        /// that contains contextual information about the source or destination.</param>
        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            // The base call stores the message, the source and the other standard exception state;
            // without it, those are lost after a round trip.
            base.GetObjectData(information, context);
            // Uses the same key that the serialization constructor reads back.
            information.AddValue("m_SqlInfo", m_SqlInfo);
        }
        
        private SqlInfoMessageEventArgs SqlInfo
        {
            get 
            { 
                return m_SqlInfo;
            }
        }
    }
}
