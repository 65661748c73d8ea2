using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Controls a preview panel bound to one data name.
	/// </summary>
	public interface IHtmlPreviewController
	{
		/// <summary>
		/// Controller code
		/// </summary>
		string DataName { get; }

		/// <summary>
		/// Indicates whether any data has been passed to controller
		/// </summary>
		bool HasData { get; }

		/// <summary>
		/// Zoom factor
		/// </summary>
		double? ZoomFactor { get; set; }

		/// <summary>
		/// Indicates whether panel displayed in floating window mode
		/// </summary>
		bool IsFloatingWindowMode { get; set; }

		/// <summary>
		/// Indicates whether controller has user parameters form
		/// </summary>
		bool HasUserParameters { get; }

		/// <summary>
		/// Additional user parameters
		/// </summary>
		Dictionary<string, object> AdditionalParameters { get; }

		/// <summary>
		/// Indicates whether highlight effect is applied to panel
		/// </summary>
		bool IsPreviewDisplayed { get; }

		/// <summary>
		/// Panel content
		/// </summary>
		object PreviewControl { get; }

		/// <summary>
		/// Indentifier of displayed object (for example, card index item id)
		/// </summary>
		int? ObjectId { get; }

		/// <summary>
		/// Switches the preview state 
		/// </summary>
		/// <param name="show">Indicates whether to show or hide the preivew</param>
		/// <param name="isInInitialize">Prevents from loading resulting unexpectedly</param>
		void ChangeState(bool show, bool isInInitialize);

		/// <summary>
		/// Shows/hides parameters form
		/// </summary>
		/// <returns></returns>
		bool ShowUserParameters();
	}
}
