// Stand-in for DevExpress: DevExpress.Data.Async.Helpers, the read-only proxy a grid in instant-feedback mode
// hands out for a row loaded on another thread; OriginalRow is the row object itself.
namespace DevExpress.Data.Async.Helpers
{
	public class ReadonlyThreadSafeProxyForObjectFromAnotherThread
	{
		public ReadonlyThreadSafeProxyForObjectFromAnotherThread(object originalRow, object[] content)
		{
			OriginalRow = originalRow;
			Content = content;
		}

		public object OriginalRow { get; }

		/// <summary>The row's values as read on the loading thread.</summary>
		public object[] Content { get; }
	}
}
