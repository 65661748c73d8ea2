using System;

namespace PrilaDex.Administration.Interfaces.Services
{
	/// <summary>
	/// Returns null when the dialog is closed without a result.
	/// </summary>
	public interface IAttachmentsConfigUIService
	{
        /// <summary>
        /// Opens Config dialog window
        /// </summary>
        Nullable<Boolean> OpenConfigWindow();
    }
}
