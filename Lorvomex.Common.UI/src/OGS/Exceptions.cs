/*
 * Defines the exception and warning types raised by the OGS layer: a general OGSException and
 * OGSWarning built on the EVRIVIK base types, and a set of menu-specific exceptions built on
 * OGSMenuException. Each menu exception pairs the offending node with one fixed resource key from
 * FOGSResource, so the thrower supplies only the node and the type itself chooses the message.
 * Every type is marked serializable and keeps a (SerializationInfo, StreamingContext) constructor
 * that only forwards to its base. All constructors that take a message or node are internal, so
 * only code in this assembly can raise these types.
 */
using System;
using Lorvomex.Common.Defs;
using System.Runtime.Serialization;

namespace Lorvomex.Common.UI.OGS
{
	#region Exceptions

	[Serializable()]
	public class OGSException : EVRIVIKException
	{
		// ------------------------------------------------------------------------
		// C'Tors
		// ------------------------------------------------------------------------
		#region Constructors

		protected OGSException() : base() { }

		/// <summary>
		/// Passes the message and its format arguments unchanged to the EVRIVIKException
		/// constructor, which decides how they are combined into the final text.
		/// </summary>
		internal OGSException(string message, params object[] p) : base(message, p) { }

		/// <summary>
		/// Deserialization constructor needed by a [Serializable] exception: the runtime calls it
		/// to rebuild the object from the stored SerializationInfo, and since this class adds no
		/// fields it only forwards to the base.
		/// </summary>
		public OGSException(SerializationInfo information, StreamingContext context) : base(information, context) { }

		#endregion
		// ------------------------------------------------------------------------
	} // CLASS
	// ===============================================

	[Serializable()]
	public class OGSWarning : EVRIVIKWarning
	{
		// ------------------------------------------------------------------------
		// C'Tors
		// ------------------------------------------------------------------------
		#region Constructors

		protected OGSWarning() : base() { }

		internal OGSWarning(string warningMsg, params object[] p)
		{

		}

		/// <summary>
		/// Same forwarding deserialization constructor as on OGSException, here to EVRIVIKWarning.
		/// </summary>
		public OGSWarning(SerializationInfo information, StreamingContext context) : base(information, context) { }
		#endregion
		// ------------------------------------------------------------------------
	} // CLASS

	/// <summary>
	/// Raised for a menu item node tied to the EX_MENU_ITEM_NOT_SHARED message; the key is fixed by
	/// the type, so catching this type is enough to know which message was used.
	/// </summary>
	[Serializable()]
	public class OGSMenuItemAccessDeniedException : OGSMenuException
	{
		// ------------------------------------------------------------------------
		// C'Tors
		// ------------------------------------------------------------------------
		#region Constructors

		protected OGSMenuItemAccessDeniedException() : base() { }

		/// <summary>
		/// The node is handed to OGSMenuException together with the resource key, and the base
		/// turns both into the exception's content.
		/// </summary>
		internal OGSMenuItemAccessDeniedException(XNode rawNode)
			: base(rawNode, FOGSResource.EX_MENU_ITEM_NOT_SHARED) { }

		/// <summary>
		/// Forwards deserialization to OGSMenuException.
		/// </summary>
		public OGSMenuItemAccessDeniedException(SerializationInfo information, StreamingContext context) : base(information, context) { }

		#endregion
		// ------------------------------------------------------------------------
	} // CLASS
	// ===============================================

	[Serializable()]
	public class OGSMenuItemSyncInvokeFailedException : OGSMenuException
	{
		// ------------------------------------------------------------------------
		// C'Tors
		// ------------------------------------------------------------------------
		#region Constructors

		protected OGSMenuItemSyncInvokeFailedException() : base() { }

		/// <summary>
		/// Pairs the node with EX_MENU_SYNC_INVOKE_FAILED; no inner exception is taken here, so any
		/// underlying error from the failed call is not carried along by this constructor.
		/// </summary>
		internal OGSMenuItemSyncInvokeFailedException(XNode rawNode)
			: base(rawNode, FOGSResource.EX_MENU_SYNC_INVOKE_FAILED) { }

		public OGSMenuItemSyncInvokeFailedException(SerializationInfo information, StreamingContext context) : base(information, context) { }

		#endregion
		// ------------------------------------------------------------------------
	} // CLASS
	// ===============================================

	[Serializable()]
	public class OGSMenuItemObjectInvalidException : OGSMenuException
	{
		// ------------------------------------------------------------------------
		// C'Tors
		// ------------------------------------------------------------------------
		#region Constructors

		protected OGSMenuItemObjectInvalidException() : base() { }

		/// <summary>
		/// Same pattern with EX_MENU_ITEM_INSTANCE_INVALID; adding another menu failure only needs
		/// a new subclass with its own key passed this way.
		/// </summary>
		internal OGSMenuItemObjectInvalidException(XNode rawItem)
			: base(rawItem, FOGSResource.EX_MENU_ITEM_INSTANCE_INVALID) { }

		public OGSMenuItemObjectInvalidException(SerializationInfo information, StreamingContext context) : base(information, context) { }

		#endregion
		// ------------------------------------------------------------------------
	} // CLASS
	// ===============================================

	[Serializable()]
	public class OGSMenuMapImplementationException : OGSMenuException
	{
		// ------------------------------------------------------------------------
		// C'Tors
		// ------------------------------------------------------------------------
		#region Constructors

		protected OGSMenuMapImplementationException() : base() { }

		/// <summary>
		/// Pairs the node with EX_MENU_MAP_IMPL_MISMATCH.
		/// </summary>
		internal OGSMenuMapImplementationException(XNode item)
			: base(item, FOGSResource.EX_MENU_MAP_IMPL_MISMATCH) { }

		public OGSMenuMapImplementationException(SerializationInfo information, StreamingContext context) : base(information, context) { }

		#endregion
		// ------------------------------------------------------------------------
	} // CLASS
	// ===============================================

	[Serializable()]
	public class OGSMenuElementIDMissingException : OGSMenuException
	{
		// ------------------------------------------------------------------------
		// C'Tors
		// ------------------------------------------------------------------------
		#region Constructors

		protected OGSMenuElementIDMissingException() : base() { }

		/// <summary>
		/// Pairs the node with EX_MENU_ELEMENT_ID_MISSING; the node itself is passed in place of
		/// the missing ID.
		/// </summary>
		internal OGSMenuElementIDMissingException(XNode item)
			: base(item, FOGSResource.EX_MENU_ELEMENT_ID_MISSING) { }

		public OGSMenuElementIDMissingException(SerializationInfo information, StreamingContext context) : base(information, context) { }

		#endregion
		// ------------------------------------------------------------------------
	} // CLASS
	// ===============================================

	[Serializable()]
	public class OGSMenuTitleResourceMissingException : OGSMenuException
	{
		// ------------------------------------------------------------------------
		// C'Tors
		// ------------------------------------------------------------------------
		#region Constructors

		protected OGSMenuTitleResourceMissingException() : base() { }

		/// <summary>
		/// Uses EX_MENU_ELEMENT_RES_MISSING as its key, the one menu type here whose key name does
		/// not follow its class name.
		/// </summary>
		internal OGSMenuTitleResourceMissingException(XNode item)
			: base(item, FOGSResource.EX_MENU_ELEMENT_RES_MISSING) { }

		/// <summary>
		/// Forwards deserialization like every other type here; a new subclass needs the same
		/// constructor to be deserialized.
		/// </summary>
		public OGSMenuTitleResourceMissingException(SerializationInfo information, StreamingContext context) : base(information, context) { }
		#endregion
		// ------------------------------------------------------------------------
	} // CLASS
	#endregion
} // NAMESPACE
