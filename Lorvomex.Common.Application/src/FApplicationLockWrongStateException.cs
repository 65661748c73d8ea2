/*
 * Raised when a state-change lock on the application cannot be taken because the current state is
 * not acceptable. It carries the current ApplicationState and the array of accepted states.
 * GetObjectData writes them under CurrentState and RequiredState, and the serialization
 * constructor reads them back under the same keys.
 */
using System;

#region Lorvomex.Usings

using System.Runtime.Serialization;
using System.Security.Permissions;

#endregion

namespace Lorvomex.Common.Application
{
    [Serializable()]
    public class FApplicationLockWrongStateException : FApplicationGeneralException
    {
        ApplicationState currentState;
        ApplicationState[] requiredState;

        private FApplicationLockWrongStateException() : base() { }

        public FApplicationLockWrongStateException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            currentState = (ApplicationState)information.GetValue("CurrentState", typeof(ApplicationState));
            // The array is cast back from its stored object form, and GetValue throws if the key
            // is absent.
            requiredState = (ApplicationState[])information.GetValue("RequiredState", typeof(ApplicationState[]));
        }
        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("CurrentState", CurrentState);
            information.AddValue("RequiredState", RequiredState);
        }
        /// <summary>
        /// The message is a fixed text. requiredState keeps the params array as passed, so calling
        /// with no states stores an empty array.
        /// </summary>
        internal FApplicationLockWrongStateException(ApplicationState currentState, params ApplicationState[] requiredState)
            : base("Uzyskiwanie blokady zmiany stanu aplikacji nie jest możliwe ponieważ aktualny stan aplikacji jest nieodpowiedni")
        {
            this.currentState = currentState;
            this.requiredState = requiredState;
        }

        public ApplicationState CurrentState { get { return currentState; } }
        public ApplicationState[] RequiredState { get { return requiredState; } }
    }
}
