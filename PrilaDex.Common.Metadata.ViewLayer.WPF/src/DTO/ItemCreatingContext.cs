using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.DTO
{
	/// <summary>
	/// Contains common properties for item processing ("RefreshData" and "Refresh" methods).
	/// For performance optimization it contains some additional information.
	/// </summary>
	internal class ItemCreatingContext
	{
		/// <summary>
		/// Original data from collection source.
		/// </summary>
		public object data { get; }

		/// <summary>
		/// UI Data variable.
		/// </summary>
		public XData xUIData { get; }

		/// <summary>
		/// Property changed event handler for notifications.
		/// </summary>
		public System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler { get; }

		/// <summary>
		/// Value from available property of control.
		/// </summary>
		public bool? isEditMode { get; }

		/// <summary>
		/// isEditMode defaults to true; null is allowed where the control exposes no edit state.
		/// </summary>
		public ItemCreatingContext(object data, XData xUIData, System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler, bool? isEditMode = true)
		{
			this.data = data;
			this.xUIData = xUIData;
			this.propertyChangedEventHandler = propertyChangedEventHandler;
			this.isEditMode = isEditMode;
		}
	}
}
