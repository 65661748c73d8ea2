/*
 * Creates a file trace listener in a temp folder and calls Flush before anything has been written;
 * the test passes if Flush and Dispose do not throw.
 */
using System.IO;
using Lorvomex.Common.Defs.Tracing;
using Xunit;

namespace Backend.Tests.Defs
{
	public class EVRIVIKStreamTraceListenerTests
	{
		[Fact]
		public void FileListenerFlushesBeforeAnyEvent()
		{
			string dir = Path.Combine(Path.GetTempPath(), "trace-flush-test");
			Directory.CreateDirectory(dir);
			EVRIVIKFileTraceListener listener = new EVRIVIKFileTraceListener("flush-test", Path.Combine(dir, "flush.log"), FileMode.Create);

			listener.Flush();
			listener.Dispose();
		}
	}
}
