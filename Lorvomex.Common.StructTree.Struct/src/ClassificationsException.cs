/*
 * Defines four serializable exceptions about classification definitions and elements, each
 * building its message from a resource text and the integer ids of the objects involved. Code
 * inside the assembly raises them through the internal constructors, and the protected
 * constructors rebuild an instance during deserialization. None adds fields of its own, so each
 * GetObjectData override only forwards to the base.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
	[Serializable]
	public class ClasificationDefIsUsedException : ClasificationException
	{
		private ClasificationDefIsUsedException() { }

		/// <summary>
		/// IntId is read from the identifier before the base constructor runs, so a null identifier
		/// fails here and never produces a message.
		/// </summary>
		internal ClasificationDefIsUsedException(IIdentifier clasificationDefId)
			: base(ClasificationsResources.ClasificationDefIsUsed, clasificationDefId.IntId) { }

		internal ClasificationDefIsUsedException(int clasificationDefId)
			: base(ClasificationsResources.ClasificationDefIsUsed, clasificationDefId)
		{ }

		protected ClasificationDefIsUsedException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
		}
	}

	[Serializable]
	public class ClasificationsDefsAreUsedException : ClasificationException
	{
		private ClasificationsDefsAreUsedException() { }

		/// <summary>
		/// The ids are joined with commas and passed as one argument, so ids 3 and 7 become the
		/// single value "3,7". An empty collection gives an empty string.
		/// </summary>
		internal ClasificationsDefsAreUsedException(System.Collections.Generic.ICollection<IIdentifier> clasificationsDefsIds)
			: base(ClasificationsResources.ClasificationsDefsAreUsed, string.Join(",", clasificationsDefsIds.Select(c => c.IntId)
				)) { }

		protected ClasificationsDefsAreUsedException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
		}
	}

	[Serializable]
	public class ClasificationHasDimensionException : ClasificationException
	{
		private ClasificationHasDimensionException() { }

		/// <summary>
		/// Unlike the first two types, the message is formatted here with FormatString before it
		/// reaches the base, with the classification id first and the dimension id second.
		/// </summary>
		internal ClasificationHasDimensionException(IIdentifier clasificationId, IIdentifier dimId)
			: base(ClasificationsResources.ClasificationHasDimensionExceptionText.FormatString(clasificationId.IntId, dimId.IntId)) { }

		protected ClasificationHasDimensionException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
		}
	}

	[Serializable]
	public class ClasificationElementNotFoundException : ClasificationException
	{
		private ClasificationElementNotFoundException() { }

		/// <summary>
		/// The element id is passed first and the classification id second, the reverse of this
		/// constructor's parameter order, so the resource text must expect them in that order.
		/// </summary>
		internal ClasificationElementNotFoundException(IIdentifier clasificationId, IIdentifier elId)
			: base(ClasificationsResources.ClasificationElementNotFoundExceptionText.FormatString(elId.IntId, clasificationId.IntId)) { }

		protected ClasificationElementNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
		}
	}
}
