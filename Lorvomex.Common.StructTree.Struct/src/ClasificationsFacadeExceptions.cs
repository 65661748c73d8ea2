// Exceptions and warnings of classifications, dimensions and scalars that the facades raise (FClasifications, FDimensions, FScalars), written from their callers; texts from ClasificationsResources.
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
	/// <summary>
	/// Argument error of the classification facades. It takes a ready message and hands it to the
	/// single-message constructor of ClasificationException, so no format arguments are attached.
	/// Its parameterless constructor is protected, which leaves the message constructor as the one
	/// public way to build it.
	/// </summary>
	[Serializable]
	public class ClasificationArgumentException : ClasificationException
	{
		protected ClasificationArgumentException() { }

		public ClasificationArgumentException(string message) : base(message) { }

		protected ClasificationArgumentException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// The definition identifier is passed to the base as the single format argument of
	/// ClasificationDefNotFoundExceptionText. The protected parameterless and serialization
	/// constructors let derived types and deserialization build it without an identifier.
	/// </summary>
	[Serializable]
	public class ClasificationDefNotFoundException : ClasificationException
	{
		protected ClasificationDefNotFoundException() { }

		public ClasificationDefNotFoundException(IIdentifier clasificationDefId)
			: base(ClasificationsResources.ClasificationDefNotFoundExceptionText, clasificationDefId) { }

		protected ClasificationDefNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Warning twin of ClasificationDefNotFoundException, with the same resource text and the same
	/// single argument. It derives from EVRIVIKWarning rather than from ClasificationException, so
	/// a catch on the ClasificationBaseException branch does not see it.
	/// </summary>
	[Serializable]
	public class ClasificationDefNotFoundWarning : EVRIVIKWarning
	{
		protected ClasificationDefNotFoundWarning() { }

		public ClasificationDefNotFoundWarning(IIdentifier clasificationDefId)
			: base(ClasificationsResources.ClasificationDefNotFoundExceptionText, clasificationDefId) { }

		protected ClasificationDefNotFoundWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Same shape as the not-found error, but uses ClasificationDefNotReadedExceptionText with the
	/// definition identifier as its one format argument.
	/// </summary>
	[Serializable]
	public class ClasificationDefNotReadedException : ClasificationException
	{
		protected ClasificationDefNotReadedException() { }

		public ClasificationDefNotReadedException(IIdentifier clasificationDefId)
			: base(ClasificationsResources.ClasificationDefNotReadedExceptionText, clasificationDefId) { }

		protected ClasificationDefNotReadedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// The classification identifier is the only format argument of
	/// ClasificationNotFoundExceptionText.
	/// </summary>
	[Serializable]
	public class ClasificationNotFoundException : ClasificationException
	{
		protected ClasificationNotFoundException() { }

		public ClasificationNotFoundException(IIdentifier clasificationId)
			: base(ClasificationsResources.ClasificationNotFoundExceptionText, clasificationId) { }

		protected ClasificationNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Warning form of ClasificationNotFoundException. It shares that exception's resource text and
	/// argument but sits under EVRIVIKWarning.
	/// </summary>
	[Serializable]
	public class ClasificationNotFoundWarning : EVRIVIKWarning
	{
		protected ClasificationNotFoundWarning() { }

		public ClasificationNotFoundWarning(IIdentifier clasificationId)
			: base(ClasificationsResources.ClasificationNotFoundExceptionText, clasificationId) { }

		protected ClasificationNotFoundWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Built from a definition identifier and the NoClasificationsByDefIdWarning text. No exception
	/// type in this group shares that text.
	/// </summary>
	[Serializable]
	public class NoClasificationsByDefIdWarning : EVRIVIKWarning
	{
		protected NoClasificationsByDefIdWarning() { }

		public NoClasificationsByDefIdWarning(IIdentifier clasificationDefId)
			: base(ClasificationsResources.NoClasificationsByDefIdWarning, clasificationDefId) { }

		protected NoClasificationsByDefIdWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// It has a public parameterless constructor in place of the protected one the other types
	/// carry. The resource text goes through the single-message base constructor with no format
	/// arguments.
	/// </summary>
	[Serializable]
	public class ClasificationEKNotExistsException : ClasificationException
	{
		public ClasificationEKNotExistsException()
			: base(ClasificationsResources.ClasificationEKNotExistsException) { }

		protected ClasificationEKNotExistsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Unlike the identifier-based errors, its argument is a plain table-name string formatted into
	/// ClasificationTableNotFoundException.
	/// </summary>
	[Serializable]
	public class ClasificationTableNotFoundException : ClasificationException
	{
		protected ClasificationTableNotFoundException() { }

		public ClasificationTableNotFoundException(string tableName)
			: base(ClasificationsResources.ClasificationTableNotFoundException, tableName) { }

		protected ClasificationTableNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// The argument is the classification identifier, not a table or column name.
	/// </summary>
	[Serializable]
	public class ClasificationTableElmentIdColumnNotFoundException : ClasificationException
	{
		protected ClasificationTableElmentIdColumnNotFoundException() { }

		public ClasificationTableElmentIdColumnNotFoundException(IIdentifier clasificationId)
			: base(ClasificationsResources.ClasificationTableElmentIdColumnNotFoundException, clasificationId) { }

		protected ClasificationTableElmentIdColumnNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// The argument is the TypeTable string, passed as the one format argument.
	/// </summary>
	[Serializable]
	public class ClasifiedTableNotRegisteredException : ClasificationException
	{
		protected ClasifiedTableNotRegisteredException() { }

		public ClasifiedTableNotRegisteredException(string typeTable)
			: base(ClasificationsResources.ClasifiedTableNotRegisteredException, typeTable) { }

		protected ClasifiedTableNotRegisteredException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// This type and ClasificationDefHandlerAlreadyRegisteredException use the same
	/// EX_HANDLER_ALREADY_REGISTERED text with no arguments. Only the exception type tells a clash
	/// on a classification handler from one on a definition handler.
	/// </summary>
	[Serializable]
	public class ClasificationHandlerAlreadyRegisteredException : ClasificationException
	{
		public ClasificationHandlerAlreadyRegisteredException()
			: base(ClasificationsResources.EX_HANDLER_ALREADY_REGISTERED) { }

		protected ClasificationHandlerAlreadyRegisteredException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// It shares EX_HANDLER_NOT_REGISTERED with ClasificationDefHandlerNotRegisteredWarning.
	/// Neither carries an identifier, so only the type tells them apart.
	/// </summary>
	[Serializable]
	public class ClasificationHandlerNotRegisteredWarning : EVRIVIKWarning
	{
		public ClasificationHandlerNotRegisteredWarning()
			: base(ClasificationsResources.EX_HANDLER_NOT_REGISTERED) { }

		protected ClasificationHandlerNotRegisteredWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class ClasificationDefHandlerAlreadyRegisteredException : ClasificationException
	{
		public ClasificationDefHandlerAlreadyRegisteredException()
			: base(ClasificationsResources.EX_HANDLER_ALREADY_REGISTERED) { }

		protected ClasificationDefHandlerAlreadyRegisteredException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class ClasificationDefHandlerNotRegisteredWarning : EVRIVIKWarning
	{
		public ClasificationDefHandlerNotRegisteredWarning()
			: base(ClasificationsResources.EX_HANDLER_NOT_REGISTERED) { }

		protected ClasificationDefHandlerNotRegisteredWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// The message is built here with EVRIVIKUtility.FormatString before it reaches
	/// DimensionException. The identifier therefore goes to the base twice: once as its first
	/// argument and once inside the finished text.
	/// </summary>
	[Serializable]
	public class DimensionNotFoundException : DimensionException
	{
		protected DimensionNotFoundException() { }

		public DimensionNotFoundException(IIdentifier id)
			: base(id, EVRIVIKUtility.FormatString(ClasificationsResources.DimensionNotFound, id)) { }

		protected DimensionNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Formats DimensionIsUsed with the identifier here, the same way DimensionNotFoundException
	/// does, and passes the identifier alongside the text.
	/// </summary>
	[Serializable]
	public class DimensionIsUsedException : DimensionException
	{
		protected DimensionIsUsedException() { }

		public DimensionIsUsedException(IIdentifier id)
			: base(id, EVRIVIKUtility.FormatString(ClasificationsResources.DimensionIsUsed, id)) { }

		protected DimensionIsUsedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Unlike the not-found and is-used errors, the handler text is passed unformatted. The
	/// identifier travels only as the first constructor argument.
	/// </summary>
	[Serializable]
	public class DimensionHandlerAlreadyRegisteredException : DimensionException
	{
		protected DimensionHandlerAlreadyRegisteredException() { }

		public DimensionHandlerAlreadyRegisteredException(IIdentifier id)
			: base(id, ClasificationsResources.EX_HANDLER_ALREADY_REGISTERED) { }

		protected DimensionHandlerAlreadyRegisteredException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Derives from DimensionWarning and passes the identifier with the unformatted
	/// EX_HANDLER_NOT_REGISTERED text.
	/// </summary>
	[Serializable]
	public class DimensionHandlerNotRegisteredWarning : DimensionWarning
	{
		protected DimensionHandlerNotRegisteredWarning() { }

		public DimensionHandlerNotRegisteredWarning(IIdentifier id)
			: base(id, ClasificationsResources.EX_HANDLER_NOT_REGISTERED) { }

		protected DimensionHandlerNotRegisteredWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// groupId is passed twice: first as the leading constructor argument of
	/// ScalarsGroupIdException, then as the format argument of the resource text.
	/// </summary>
	[Serializable]
	public class ScalarGroupIdNotFoundException : ScalarsGroupIdException
	{
		protected ScalarGroupIdNotFoundException() { }

		public ScalarGroupIdNotFoundException(IIdentifier groupId)
			: base(groupId, ClasificationsResources.ScalarGroupIdNotFoundException, groupId) { }

		protected ScalarGroupIdNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Warning twin of ScalarGroupIdNotFoundException that reuses the exception's resource text.
	/// ScalarsGroupWarning is called here with an identifier and below with a name string.
	/// </summary>
	[Serializable]
	public class ScalarGroupIdNotFoundWarning : ScalarsGroupWarning
	{
		protected ScalarGroupIdNotFoundWarning() { }

		public ScalarGroupIdNotFoundWarning(IIdentifier groupId)
			: base(groupId, ClasificationsResources.ScalarGroupIdNotFoundException, groupId) { }

		protected ScalarGroupIdNotFoundWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// The name-based variant derives from ScalarsGroupNameException. groupName is both the leading
	/// argument and the format argument.
	/// </summary>
	[Serializable]
	public class ScalarGroupNameNotFoundException : ScalarsGroupNameException
	{
		protected ScalarGroupNameNotFoundException() { }

		public ScalarGroupNameNotFoundException(string groupName)
			: base(groupName, ClasificationsResources.ScalarGroupNameNotFoundException, groupName) { }

		protected ScalarGroupNameNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Reuses ScalarGroupNameNotFoundException text for the warning form, passing groupName in both
	/// positions.
	/// </summary>
	[Serializable]
	public class ScalarGroupNameNotFoundWarning : ScalarsGroupWarning
	{
		protected ScalarGroupNameNotFoundWarning() { }

		public ScalarGroupNameNotFoundWarning(string groupName)
			: base(groupName, ClasificationsResources.ScalarGroupNameNotFoundException, groupName) { }

		protected ScalarGroupNameNotFoundWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Leading arguments are groupId then scalarId, but the format arguments follow as scalarId
	/// then groupId. The text receives the scalar first, so keep this order in step with the
	/// ScalarNotFoundException resource.
	/// </summary>
	[Serializable]
	public class ScalarNotFoundException : ScalarsGroupIdException
	{
		protected ScalarNotFoundException() { }

		public ScalarNotFoundException(IIdentifier groupId, IIdentifier scalarId)
			: base(groupId, scalarId, ClasificationsResources.ScalarNotFoundException, scalarId, groupId) { }

		protected ScalarNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Takes the group identifier alone, both as leading argument and as the one format argument.
	/// </summary>
	[Serializable]
	public class ScalarsNotFoundException : ScalarsGroupIdException
	{
		protected ScalarsNotFoundException() { }

		public ScalarsNotFoundException(IIdentifier groupId)
			: base(groupId, ClasificationsResources.ScalarsNotFoundException, groupId) { }

		protected ScalarsNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// ScalarsException's only message constructor takes params object[]. Called with the text
	/// alone, it receives an empty argument array.
	/// </summary>
	[Serializable]
	public class ScalarEmptyIdentifierListException : ScalarsException
	{
		public ScalarEmptyIdentifierListException()
			: base(ClasificationsResources.ScalarEmptyIdentifierListException) { }

		protected ScalarEmptyIdentifierListException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Same pattern as ScalarEmptyIdentifierListException: a public parameterless constructor and a
	/// resource text with an empty params array.
	/// </summary>
	[Serializable]
	public class ScalarIdentifierKindNoneException : ScalarsException
	{
		public ScalarIdentifierKindNoneException()
			: base(ClasificationsResources.ScalarIdentifierKindNoneException) { }

		protected ScalarIdentifierKindNoneException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
