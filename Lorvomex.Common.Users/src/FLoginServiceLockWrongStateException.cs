/*
 * Exception raised when a lock on a user's login state cannot be taken because that state differs
 * from the one the lock needs; it carries both flags, and those flags survive serialization. The
 * internal constructor records them, GetObjectData writes them under fixed keys, and the protected
 * constructor reads them back under the same keys.
 */
using System;
using Lorvomex.Common.Defs;
using System.Runtime.Serialization;

namespace Lorvomex.Common.Users
{
    [Serializable]
    public class FLoginServiceLockWrongStateException : EVRIVIKException
    {
        #region private members
        bool currentState;
        bool requiredState;  
        #endregion

        #region constructors
        private FLoginServiceLockWrongStateException()
        { }

        /// <summary>
        /// Only code in this assembly can raise it; the fixed Polish message says the current login
        /// state is unsuitable for the lock.
        /// </summary>
        internal FLoginServiceLockWrongStateException(bool currentState, bool requiredState)
            : base("Uzyskiwanie blokady zmiany stanu zalogowania użytkownika nie jest możliwe ponieważ aktualny stan zalogowania jest nieodpowiedni")
        {
            this.currentState = currentState;
            this.requiredState = requiredState;
        }

        /// <summary>
        /// Konstruktor używany przez remoting'a
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected FLoginServiceLockWrongStateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // These keys must match the ones written in GetObjectData, or deserialization fails.
            this.requiredState = info.GetBoolean("RequiredState");
            this.currentState = info.GetBoolean("CurrentState");
        }
        #endregion constructors

        #region GetObjectData implementation

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            // The base data goes first, so the message and the rest of the base state travel with
            // the two flags.
            base.GetObjectData(information, context);
            information.AddValue("CurrentState", currentState);
            information.AddValue("RequiredState", requiredState);
        }

        #endregion

        #region public properties
        public bool CurrentState
        {
            get
            {
                return this.currentState;
            }
        }

        public bool RequiredState
        {
            get
            {
                return this.requiredState;
            }
        } 
        #endregion
    }
}
