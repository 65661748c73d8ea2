using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Definicja ostrzezenia <see cref="ObjectSaveConflictWarning">ObjectSaveConflictWarning</see>, ktore opisuje konflikt wykryty przy zapisie obiektu.
    /// </summary>
	[Serializable]
	public class ObjectSaveConflictWarning: ObjectSaveWarning
    {
        /// <summary>
        /// Holds the exception the warning was built from; both are serialized together under the
        /// key ConflictException.
        /// </summary>
        private ObjectConflictException conflictException;
        private CCriterion criterion;

        /// <summary>
        /// <see cref="Lorvomex.Common.Criteria.ObjectConflictException">Wyjatek</see> konfliktu przekazany do konstruktora.
        /// </summary>
        public ObjectConflictException ConflictException { get { return conflictException; } }

        /// <summary>
        /// Kryterium konfliktu. W razie potrzeby pobierane na podstawie CriterionId wyjatku konfliktu.
        /// </summary>
        public CCriterion Criterion
        {
            get
            {
                // Lazy lookup only when no criterion is cached and the exception carries a
                // CriterionId; the result is cached in the field.
                if (criterion == null && conflictException != null && conflictException.CriterionId != null)
                {
                    string name;
                    IResult result = FCriteria.GetRegisteredObjectName(conflictException.ObjectType, out name);
                    // Without a registered name for the object type the criterion cannot be
                    // fetched and null is returned.
                    if (result != null && result.Success && name != null)
                        EVRIVIKUtility.Verify(FCriteria.GetCriterion(name, conflictException.CriterionId, out criterion), false);
                }
                return criterion;
            }
            internal set
            {
                // Null is ignored so that deserializing a missing criterion does not wipe a value
                // already cached.
                if (value != null) criterion = value;
            }
        }

        /// <summary>
        /// Konstruktor protected.
        /// </summary>
        protected ObjectSaveConflictWarning()
		{
		}

        /// <summary>
        /// Konstruktor serializacyjny.
        /// </summary>
        public ObjectSaveConflictWarning(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            conflictException = (ObjectConflictException)information.GetValue("ConflictException", typeof(ObjectConflictException));
            // Assigned through the setter, which skips a null value read from the stream.
            Criterion = (CCriterion)information.GetValue("Criterion", typeof(CCriterion));
        }

        /// <summary>
        /// Wirtualna metoda serializacyjna.
        /// </summary>
		public override void GetObjectData (SerializationInfo information, StreamingContext context)
		{
			base.GetObjectData (information, context);
			information.AddValue ("ConflictException", ConflictException);
			// Reading Criterion here may trigger the lookup, so the serialized form carries the
			// resolved criterion when one can be found.
			information.AddValue ("Criterion", Criterion);
		}

        /// <summary>
        /// Konstruktor definiuje ostrzezenie ObjectSaveConflictWarning na podstawie wyjatku konfliktu.
        /// </summary>
        /// <param name="conflictException">Odpowiednio wyselekcjonowany wyjatek konfliktowy</param>
		internal ObjectSaveConflictWarning (ObjectConflictException conflictException): base(conflictException)
		{
            this.conflictException = conflictException;
            // Conflict warnings are marked not traceable.
            Traceable = false;
		}

        /// <summary>
        /// Konstruktor chroniony.
        /// </summary>
        /// <param name="msg">Wiadomosc konstrukcji <see cref="ObjectSaveWarning">ObjectSaveWarning</see>.</param>
        /// <param name="p">Argumenty formatowania wiadomosci <see cref="ObjectSaveWarning">ObjectSaveWarning</see>.</param>
		protected ObjectSaveConflictWarning (string msg, params object[] p): base (msg, p)
		{
		}
	}
}
