using System;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Events
{
	/// <summary>
	/// Reports whether a collection refresh was blocked by another control.
	/// </summary>
	internal class CollectionRefreshBlockedEventArgs : EventArgs
	{
		/// <summary>
		/// Determines if the <see cref="SM.IGrid.RefreshData()"/> was blocked by the other control or not.
		/// </summary>
		public bool IsRefreshBlocked { get; private set; }

		public CollectionRefreshBlockedEventArgs(bool isRefreshBlocked)
		{
			this.IsRefreshBlocked = isRefreshBlocked;
		}
	}
}
