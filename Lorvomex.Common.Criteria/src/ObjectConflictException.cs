using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Definicja wyjatku <see cref="ObjectConflictException">ObjectConflictException</see>, ktory opisuje konflikt zapisu obiektu.
    /// </summary>
	[Serializable]
	public class ObjectConflictException: ConflictsException
    {
		/// <summary>
		/// Type and path are captured from ObjectWriteScope at construction, so the exception must
		/// be created inside the scope of the object being saved.
		/// </summary>
		private Type                   m_ObjectType;
		private string				   m_ObjectPath;
		private IList<IIdentifier>     m_Identifiers;
		private ConflictStatus         m_ConflictStatus;
		private IIdentifier            m_ConflictId;
		private IIdentifier            m_ObjectId;
        private IIdentifier            m_CriterionId;
		private List<string>		   m_ConflictedFields;

        /// <summary>
        /// Protected constructor.
        /// </summary>
		protected ObjectConflictException ()
        {
		}

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="savedObject">Zapisywany obiekt.</param>
        /// <param name="identifiers">Zbior identyfikatorow zwiazanych z konfliktem.</param>
        /// <param name="conflictStatus">Status konfliktu.</param>
		public ObjectConflictException (IIdentifiable savedObject, IList<IIdentifier> identifiers, ConflictStatus conflictStatus): this (savedObject.Id, identifiers, null, conflictStatus)
		{
		}

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="savedObject">Zapisywany obiekt.</param>
        /// <param name="identifiers">Zbior identyfikatorow zwiazanych z konfliktem.</param>
        /// <param name="fields">Lista nazw pol, na ktorych wystapily konflikty.</param>
        /// <param name="conflictStatus">Status konfliktu.</param>
		public ObjectConflictException (IIdentifiable savedObject, IList<IIdentifier> identifiers, IList<string> fields, ConflictStatus conflictStatus): this (savedObject.Id, identifiers, fields, conflictStatus)
		{
			// Runs after the chained constructor has already read the scope, so a mismatch is
			// reported only once the fields are filled; the thrower gets a plain
			// ConflictsException instead.
			if (savedObject.GetType () != ObjectWriteScope.CurrentObjectType)
				throw new ConflictsException ("Aktualny ObjectWriteScope niezgodny z typem zapisywanego obiektu");
		}

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="savedObject">Zapisywany obiekt.</param>
        /// <param name="criterion">Kryterium, ktore wykrylo konflikt.</param>
        /// <param name="identifiers">Zbior identyfikatorow zwiazanych z konfliktem.</param>
		public ObjectConflictException (IIdentifiable savedObject, CCriterion criterion, IList<IIdentifier> identifiers): this (savedObject, identifiers, ConflictStatus.Any)
		{
			// The criterion must describe the same type the current scope is writing, otherwise
			// the stored CriterionId would be looked up against the wrong type.
			if (criterion.ObjectType != ObjectWriteScope.CurrentObjectType)
				throw new ConflictsException ("Aktualny ObjectWriteScope niezgodny z typem obiektu kryterium");
			m_CriterionId = criterion.Id;
            // Overrides the Any status set by the chained constructor: only an ApprovedDuplicate
            // action yields Decided, every other action yields UnDecided.
            m_ConflictStatus = criterion.Action == WriteAction.ApprovedDuplicate ? ConflictStatus.Decided : ConflictStatus.UnDecided;
		}
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="savedObjectId">Identyfikator zapisywanego obiektu.</param>
        /// <param name="identifiers">Zbior identyfikatorow zwiazanych z konfliktem.</param>
        /// <param name="fields">Lista nazw pol, na ktorych wystapily konflikty.</param>
        /// <param name="conflictStatus">Status konfliktu.</param>
        internal ObjectConflictException(IIdentifier savedObjectId, IList<IIdentifier> identifiers, IList<string> fields, ConflictStatus conflictStatus) : base("Konflikt obiektu {0}", ObjectWriteScope.CurrentObjectPath)
		{
			// Stored as a new CIdentifier so later changes to the caller's identifier do not alter
			// the exception.
			m_ObjectId = new CIdentifier (savedObjectId);
			m_ObjectType = ObjectWriteScope.CurrentObjectType;
			m_ObjectPath = ObjectWriteScope.CurrentObjectPath;
			m_ConflictStatus = conflictStatus;
			// Going through the setter copies the list, so the caller can reuse or clear its own
			// list afterwards.
			Identifiers = identifiers;
			ConflictedFields = fields;
		}

		/// <summary>
		/// Konstruktor dla serializacji wyjatku.
		/// </summary>
		/// <param name="information">Obiekt informacji serializacji.</param>
		/// <param name="context">Obiekt informacji kontekstowych serializacji.</param>
		public ObjectConflictException (SerializationInfo information, StreamingContext context): base (information, context)
		{
			// Keys here must match those written in GetObjectData; m_CriterionId and m_ConflictId
			// are not written there, so both are null after deserialization.
			m_ObjectId = (CIdentifier)information.GetValue ("m_ObjectId", typeof(CIdentifier));
			m_ObjectType = (Type)information.GetValue ("m_ObjectType", typeof (Type));
			m_ObjectPath = information.GetString ("m_ObjectPath");
			m_ConflictStatus = (ConflictStatus)information.GetValue ("m_ConflictStatus", typeof(ConflictStatus));
			// The cast to List holds because the setter always stores a List copy before
			// serialization.
			Identifiers = (List<IIdentifier>)information.GetValue ("Identifiers", typeof(List<IIdentifier>));
			ConflictedFields = (List<string>)information.GetValue ("ConflictedFields", typeof(List<string>));
		}

		/// <summary>
		/// Wirtualna metoda serializacji.
		/// </summary>
		/// <param name="information">Obiekt informacji serializacji.</param>
		/// <param name="context">Obiekt informacji kontekstowych serializacji.</param>
		public override void GetObjectData (SerializationInfo information, StreamingContext context)
		{
			base.GetObjectData (information, context);
			information.AddValue ("m_ObjectId", m_ObjectId);
			information.AddValue ("m_ObjectType", m_ObjectType);
			information.AddValue ("m_ObjectPath", m_ObjectPath);
			information.AddValue ("m_ConflictStatus", m_ConflictStatus);
			information.AddValue ("Identifiers", Identifiers);
			information.AddValue ("ConflictedFields", ConflictedFields);
		}

        /// <summary>
        /// <see cref="Exception.Message">Message</see> rozszerzony o identyfikator obiektu i identyfikator konfliktu.
        /// </summary>
		public override string Message {
			get {
				// ConflictedGuid is Guid.Empty when there are no identifiers, so the message still
				// formats with an empty list.
				return EVRIVIKUtility.FormatString("{0}, ObjectId={1}, ConflictedGuid={2}", base.Message, ObjectId, ConflictedGuid);
			}
		}

        /// <summary>
        /// Typ obiektu, z ktorym skojarzony jest ObjectId.
        /// </summary>
		public Type ObjectType {
			get { return m_ObjectType; }
		}

        /// <summary>
        /// Sciezka obiektu z aktualnego ObjectWriteScope.
        /// </summary>
		public string ObjectPath {
			get { return m_ObjectPath; }
		}

        /// <summary>
        /// Zbior identyfikatorow zwiazanych z konfliktem lub null.
        /// </summary>
		public IList<IIdentifier> Identifiers {
			get { return m_Identifiers; }
			set {
				// Null clears the list; any other value is copied, so the getter never returns the
				// caller's own instance.
				m_Identifiers = null;
				if (value != null) m_Identifiers = new List<IIdentifier> (value);
			}
		}

        /// <summary>
        /// Status konfliktu.
        /// </summary>
		public ConflictStatus ConflictStatus {
			get { return m_ConflictStatus; }
		}

        /// <summary>
        /// Jesli Identifiers.Count &gt; 0, to jest to m_Identifiers[0].GuidId, w przeciwnym razie Guid.Empty.
        /// </summary>
		public Guid ConflictedGuid {
			get {
				// Only the first identifier counts; for example three identifiers give the GuidId
				// of the one at index 0.
				return (m_Identifiers != null && m_Identifiers.Count > 0)?m_Identifiers [0].GuidId:Guid.Empty;
			}
		}

        /// <summary>
        /// Identyfikator zarejestrowanego konfliktu. Domyslnie null.
        /// </summary>
		public IIdentifier ConflictId {
			get { return m_ConflictId; }
			// Setting null will not leave the field null unless CIdentifier accepts null, so
			// ConflictRegistered depends on that constructor.
			set { m_ConflictId = new CIdentifier (value); }
		}

        /// <summary>
        /// Czy konflikt zostal zarejestrowany (ConflictId rozny od null).
        /// </summary>
		public bool ConflictRegistered {
			get { return m_ConflictId != null; }
		}

        /// <summary>
        /// Identyfikator zapisywanego obiektu.
        /// </summary>
		public IIdentifier ObjectId {
			get { return m_ObjectId; }
			set { m_ObjectId = new CIdentifier (value); }
		}

        /// <summary>
        /// Identyfikator kryterium.
        /// </summary>
		public IIdentifier CriterionId {
			get { return m_CriterionId; }
		}

        /// <summary>
        /// Nazwy pol, na ktorych wystapily konflikty, lub null.
        /// </summary>
		public IList<string> ConflictedFields {
			get { return m_ConflictedFields; }
			set {
				m_ConflictedFields = null;
				if (value != null) m_ConflictedFields = new List<string> (value);
			}
		}

        /// <summary>
        /// Pola konfliktowe rozdzielane przecinkiem lub null.
        /// </summary>
		public string ConflictedFieldsAsString
		{
			get
			{
                // Null means no field list was given, which differs from an empty list that yields
                // an empty string.
                if (m_ConflictedFields == null)
                    return null;
				StringBuilder builder = new StringBuilder ();
				foreach (string @field in m_ConflictedFields)
				{
					// Comma goes between names only, e.g. fields A and B give "A,B" with no
					// trailing separator.
					if (builder.Length > 0) builder.Append (",");
					builder.Append (@field);
				}
				return builder.ToString ();
			}
		}
	}
}
