// Exceptions and warnings of the dictionary facades (FDicts, FAttachments), written from their callers; texts from FDictsResources where the code gives none.
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Dictionaries;

namespace Lorvomex.Common.StructTree.Struct
{
	/// <summary>
	/// Błąd słowników.
	/// </summary>
	[Serializable]
	public class DictsException : EVRIVIKException
	{
		/// <summary>
		/// Protected and parameterless, so only derived exceptions can create one without a
		/// message.
		/// </summary>
		protected DictsException() { }

		public DictsException(string message) : base(message) { }

		/// <summary>
		/// The message and the parameters go to the EVRIVIKException base unchanged; the not-found
		/// types use this form with a resource text and the identifier.
		/// </summary>
		public DictsException(string message, params object[] p) : base(message, p) { }

		/// <summary>
		/// The serialization constructor used by the [Serializable] exception pattern when an
		/// instance is deserialized; every type in this file declares one.
		/// </summary>
		protected DictsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class DictNotFoundException : DictsException
	{
		protected DictNotFoundException() { }

		/// <summary>
		/// The message comes from FDictsResources.DictionaryByIdNotFound, with the identifier as
		/// its parameter.
		/// </summary>
		public DictNotFoundException(IIdentifier id)
			: base(FDictsResources.DictionaryByIdNotFound, id) { }

		/// <summary>
		/// Protected so that only subclasses with their own fixed text, such as
		/// ForbiddenFormatsDictNotFoundException, can bypass the identifier-based message.
		/// </summary>
		protected DictNotFoundException(string message) : base(message) { }

		protected DictNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Derives from EVRIVIKWarning rather than DictsException, so it sits outside the
	/// DictsException hierarchy and a catch for DictsException does not cover it.
	/// </summary>
	[Serializable]
	public class DictNotFoundWarning : EVRIVIKWarning
	{
		protected DictNotFoundWarning() { }

		public DictNotFoundWarning(string message) : base(message) { }

		/// <summary>
		/// Uses the same resource text and parameter as the DictNotFoundException identifier
		/// constructor, so both report a missing dictionary alike.
		/// </summary>
		public DictNotFoundWarning(IIdentifier id)
			: base(FDictsResources.DictionaryByIdNotFound, id) { }

		protected DictNotFoundWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Usuwany słownik nie został odnaleziony.
	/// </summary>
	[Serializable]
	public class DictRemovingNotFoundWarning : DictNotFoundWarning
	{
		protected DictRemovingNotFoundWarning() { }

		/// <summary>
		/// Constructors are not inherited, so the identifier form of DictNotFoundWarning is not
		/// available here; callers supply the text themselves.
		/// </summary>
		public DictRemovingNotFoundWarning(string message) : base(message) { }

		protected DictRemovingNotFoundWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Zmiana słownika została anulowana przez obsługę zdarzenia; bez komunikatu niesie tekst domyślny.
	/// </summary>
	[Serializable]
	public class DictActionCancelledException : DictsException
	{
		/// <summary>
		/// Set only by the three-argument constructor and exposed read-only through DictId and
		/// TypeOfChange.
		/// </summary>
		private IIdentifier id;
		private DataChangeType typeOfChange;

		protected DictActionCancelledException() { }

		/// <summary>
		/// Passes a null message on, so the three-argument constructor falls back to its fixed
		/// text.
		/// </summary>
		public DictActionCancelledException(IIdentifier id, DataChangeType typeOfChange)
			: this(null, id, typeOfChange) { }

		/// <summary>
		/// For a cancellation not tied to one dictionary; DictId becomes CIdentifier.Empty rather
		/// than null.
		/// </summary>
		public DictActionCancelledException(string msg, DataChangeType typeOfChange)
			: this(msg, CIdentifier.Empty, typeOfChange) { }

		/// <summary>
		/// Null and empty both count as missing: msg "" gives the fixed text, while " " is kept as
		/// given.
		/// </summary>
		public DictActionCancelledException(string msg, IIdentifier id, DataChangeType typeOfChange)
			: base(string.IsNullOrEmpty(msg) ? "Zmiana słownika została anulowana" : msg)
		{
			this.id = id;
			this.typeOfChange = typeOfChange;
		}

		protected DictActionCancelledException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public IIdentifier DictId { get { return this.id; } }

		public DataChangeType TypeOfChange { get { return this.typeOfChange; } }
	}

	[Serializable]
	public class DictHandlerAlreadyRegisteredException : DictsException
	{
		public DictHandlerAlreadyRegisteredException()
			: base("Procedura obsługi zdarzeń słowników jest już zarejestrowana") { }

		protected DictHandlerAlreadyRegisteredException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class DictHandlerNotRegisteredWarning : EVRIVIKWarning
	{
		/// <summary>
		/// No constructor takes a message, so the text is always this fixed one.
		/// </summary>
		public DictHandlerNotRegisteredWarning()
			: base("Procedura obsługi zdarzeń słowników nie jest zarejestrowana") { }

		protected DictHandlerNotRegisteredWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class CannotCreateMainDictException : DictsException
	{
		public CannotCreateMainDictException()
			: base("Nie można utworzyć słownika głównego") { }

		protected CannotCreateMainDictException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Derives from DictNotFoundException, so a catch for that type also takes this one; it goes
	/// through the protected message constructor instead of an identifier.
	/// </summary>
	[Serializable]
	public class ForbiddenFormatsDictNotFoundException : DictNotFoundException
	{
		public ForbiddenFormatsDictNotFoundException()
			: base("Nie odnaleziono słownika zabronionych formatów załączników") { }

		protected ForbiddenFormatsDictNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Derives directly from DictsException, like CannotCreateMainDictException, with a fixed text
	/// and no parameters.
	/// </summary>
	[Serializable]
	public class CannotCreateForbiddenFormatsDictException : DictsException
	{
		public CannotCreateForbiddenFormatsDictException()
			: base("Nie można utworzyć słownika zabronionych formatów załączników") { }

		protected CannotCreateForbiddenFormatsDictException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
