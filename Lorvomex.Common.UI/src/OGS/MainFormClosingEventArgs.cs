/*
 * Extends form-closing event data with a free-text user info string for the main screen's closing
 * handlers.
 */
using System.Windows.Forms;

namespace Lorvomex.Common.UI.OGS
{
	/// <summary>
	/// Stellt die Daten für die <see cref="MainScreen.FormClosing"/>-Ereignisbehandlungsroutine dar.
	/// </summary>
	public class MainFormClosingEventArgs: System.Windows.Forms.FormClosingEventArgs
	{
		private string userInfo;

		public MainFormClosingEventArgs(CloseReason closeReason, bool cancel)
			:base(closeReason, cancel)
		{ }

		/// <summary>
		/// Copies only the close reason and cancel flag from an existing argument object; UserInfo
		/// starts null.
		/// </summary>
		public MainFormClosingEventArgs(FormClosingEventArgs baseArgs)
			:this(baseArgs.CloseReason, baseArgs.Cancel)
		{ }

		public string UserInfo
		{
			get { return userInfo; }
			set { userInfo = value; }
		}
	}
}
