namespace Lorvomex.Common.Defs.Tracing
{
	/// <summary>
	/// Represents the base class responsible for consuming tracing information produced by a <see cref="EVRIVIKTraceSource"/>.
	/// </summary>
	public abstract class EVRIVIKTraceListener
	{
		#region Private fields

		private string name;

		#endregion

		#region Abstract/virtual methods

		/// <summary>
		/// Primary method called to consume trace information.
		/// </summary>
		/// <param name="tic">Cached trace event data.</param>
		public abstract void TraceEvent(EVRIVIKTraceInfoCache tic);

		#endregion

		private object _lock = new object();

		#region Constructors and instance initializers/finalizers

		/// <summary>
		/// Initializes new instance of the tracing listener using given name.
		/// </summary>
		/// <param name="traceListenerName">The name to be used when identifing this listener.</param>
		public EVRIVIKTraceListener(string traceListenerName)
		{
			// The name is stored exactly as given; null or empty values are accepted.
			this.name = traceListenerName;
        }

		#endregion

		#region Protected methods

		/// <summary>
		/// Formats data extracting from <see cref="EVRIVIKTraceInfoCache"/> instance to the form of XML code.
		/// This method may be used by all descending classes that operate on the text data.
		/// </summary>
		/// <param name="extraData">Additional data describing the event.</param>
		/// <returns><paramref name="extraData"/> serialized into an XML string.</returns>
		protected string FormatXMLExtraInfo(params object[] extraData)
		{
			// Because of params, passing an event's ExtraData array forwards its elements
			// directly, not a one-element array wrapping it.
			return EVRIVIKUtility.StoreXMLElement(extraData, "ExtraData", false);
		}
		#endregion


	}
}
