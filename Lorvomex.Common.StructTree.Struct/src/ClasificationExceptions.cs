// Base exceptions of the classification and scalar facades (the classes of ClassificationsException.cs, Dimensions.cs and ScalarsGroupException.cs derive from them), written from their callers.
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
	/// <summary>
	/// Błąd klasyfikacji (definicje klasyfikacji, klasyfikacje, wymiary).
	/// </summary>
	[Serializable]
	public class ClasificationBaseException : EVRIVIKException
	{
		protected ClasificationBaseException() { }

		public ClasificationBaseException(string message) : base(message) { }

		public ClasificationBaseException(string message, params object[] p) : base(message, p) { }

		protected ClasificationBaseException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Błąd klasyfikacji z treścią formatowaną argumentami.
	/// </summary>
	[Serializable]
	public class ClasificationException : ClasificationBaseException
	{
		protected ClasificationException() { }

		public ClasificationException(string message) : base(message) { }

		public ClasificationException(string message, params object[] p) : base(message, p) { }

		protected ClasificationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Błąd skalarów i grup skalarów.
	/// </summary>
	[Serializable]
	public abstract class ScalarsException : EVRIVIKException
	{
		protected ScalarsException() { }

		protected ScalarsException(string message, params object[] p) : base(message, p) { }

		protected ScalarsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Ostrzeżenie dotyczące skalarów i grup skalarów.
	/// </summary>
	[Serializable]
	public abstract class ScalarsWarning : EVRIVIKWarning
	{
		protected ScalarsWarning() { }

		protected ScalarsWarning(string message, params object[] p) : base(message, p) { }

		protected ScalarsWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
