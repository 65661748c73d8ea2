/*
 * Exception type for import and export failures, with the protected constructor supporting
 * serialized exception data.
 */
using System.Runtime.Serialization;

namespace Lorvomex.Common.Defs
{
	public class ImportExportException : EVRIVIKException
	{
		internal ImportExportException()
		{
		}

		public ImportExportException(string msg)
			: base(msg)
		{
		}

		protected ImportExportException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
