using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Definicja ostrzezenia <see cref="ChildObjectSaveConflictWarning">ChildObjectSaveConflictWarning</see>, ktore opisuje konflikt wykryty przy zapisie obiektu podrzednego.
    /// </summary>
	[Serializable]
	public class ChildObjectSaveConflictWarning: ObjectSaveWarning
    {
        /// <summary>
        /// Unlike ObjectSaveConflictWarning there is no criterion lookup here; only the exception
        /// is kept.
        /// </summary>
        private ObjectConflictException conflictException;

        /// <summary>
        /// <see cref="Lorvomex.Common.Criteria.ObjectConflictException">Wyjatek</see> konfliktu przekazany do konstruktora.
        /// </summary>
        public ObjectConflictException ConflictException { get { return conflictException; } }

        /// <summary>
        /// Konstruktor chroniony.
        /// </summary>
		protected ChildObjectSaveConflictWarning()
		{
		}

        /// <summary>
        /// Konstruktor definiuje ostrzezenie <see cref="ChildObjectSaveConflictWarning">ChildObjectSaveConflictWarning</see> na podstawie wyjatku konfliktu.
        /// </summary>
        /// <param name="conflictException">Odpowiednio wyselekcjonowany wyjatek konfliktowy</param>
		internal ChildObjectSaveConflictWarning (ObjectConflictException conflictException): base(conflictException)
		{
            // The same exception also feeds the base warning, so its message and this field
            // describe one conflict.
            this.conflictException = conflictException;
		}

        /// <summary>
        /// Konstruktor chroniony.
        /// </summary>
        /// <param name="msg">Wiadomosc konstrukcji <see cref="ObjectSaveWarning">ObjectSaveWarning</see>.</param>
        /// <param name="p">Argumenty formatowania wiadomosci <see cref="ObjectSaveWarning">ObjectSaveWarning</see>.</param>
		protected ChildObjectSaveConflictWarning(string msg, params object[] p): base(msg, p)
		{
		}

        /// <summary>
        /// Konstruktor serializacyjny.
        /// </summary>
        public ChildObjectSaveConflictWarning(SerializationInfo information, StreamingContext context) : base(information, context)
        {
            // Key must match the name used in GetObjectData below or deserialization fails to find
            // the value.
            conflictException = (ObjectConflictException)information.GetValue("ConflictException", typeof(ObjectConflictException));
        }

        /// <summary>
        /// Wirtualna metoda serializacyjna.
        /// </summary>
		public override void GetObjectData (SerializationInfo information, StreamingContext context)
		{
			base.GetObjectData (information, context);
			information.AddValue ("ConflictException", ConflictException);
		}
	}
}
